using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The shared set-up of the boss tests: scene 1 (EnemyKit.Scene) with a boss in its arena, built
// by its host builder at X, the hero at the arena's door; the fight started, the hero hurt by
// what a clip of the boss does, typed shots at the boss, its death, and the game saved and
// started again with the arena built anew.
public class Fight
{
    public const float X = 300;
    public readonly Func<Location, float, bool, GameObject> build;
    public Location l;
    public GameObject boss, arena;
    public EnemyStats stats;

    public Fight(Func<Location, float, bool, GameObject> build, bool newGamePlus = false)
    {
        this.build = build;
        l = EnemyKit.Scene();
        if (newGamePlus) PlayerPrefs.SetInt("NG+", 1);
        Place();
        l.hero.transform.position = arena.transform.position;
        l.stats.maxExp = 100000;
        Program.Run(1);
    }

    void Place()
    {
        boss = build(l, X, false);
        arena = boss.transform.parent.gameObject;
        stats = boss.GetComponent<EnemyStats>();
    }

    // Ground for a case far along the room (where the arenas have theirs).
    public static void Floor(Location l)
    {
        var floor = Build.Obj("TestFloor", l.roomObjects, X, -1);
        floor.tag = "Ground";
        Build.Box(floor, 200, 2);
    }

    public T Cont<T>()
    {
        return boss.GetComponent<T>();
    }

    public static GameObject Find(string name)
    {
        return Runtime.Objects.First(g => g.name == name);
    }

    public string Music
    {
        get { return l.cam.GetComponent<AudioSource>().clip.name; }
    }

    public bool Anim(string name)
    {
        return boss.GetComponent<Animator>().GetBool(name);
    }

    // The hero walks in until the boss's agr trigger starts the fight.
    public void Begin()
    {
        Assert.True(EnemyKit.WalkIn(l, boss));
    }

    // The fight started as its trigger or its talk would (AGR).
    public MonoBehaviour Agr()
    {
        MonoBehaviour c = EnemyKit.Cont(boss);
        c.GetType().GetMethod("AGR").Invoke(c, null);
        return c;
    }

    // The hero walks in until the talk before the fight shows, and its last button starts the fight.
    public void Talk()
    {
        var dialogue = Find(boss.name + "Dialogue");
        Input.SetKey(KeyCode.RightArrow, true);
        Assert.True(Game.Until(() => dialogue.activeSelf, 3));
        Input.SetKey(KeyCode.RightArrow, false);
        Assert.True(Program.Click(boss.name + "Fight"));
    }

    // The hero stands `range` in front of the boss.
    public void Front(float range)
    {
        Vector3 p = boss.transform.position + boss.transform.right * range;
        l.hero.transform.position = new Vector3(p.x, 1, 0);
    }

    // What the boss's clip does now (an animation event, a blow's collider on) hurts the hero
    // standing `range` in front of it: the health lost.
    public float Hurt(float range, Action clip)
    {
        Game.Until(() => !l.controller.damageTaken && !l.controller.damageTakenCD, 3);
        Front(range);
        float health = l.stats.health;
        clip();
        Game.Until(() => l.stats.health < health, 0.3f);
        return health - l.stats.health;
    }

    // The hero's blows at `target` with the weapon put on, each once `reach` has brought it
    // within the hero's reach, until `done` holds: how many it took (at most `most`).
    public int Blows(GameObject target, Action reach, Func<bool> done, int most)
    {
        HeroController hero = l.controller;
        int blows = 0;
        while (!done() && blows < most)
        {
            reach();
            EnemyKit.Face(l, target);
            Program.Press(KeyCode.G);
            blows++;
            Game.Until(() => done() || !hero.attack && !hero.cooldownAttackBool && !hero.damageTakenCD, 3);
        }
        return blows;
    }

    // A shot of that damage type: the health that it took.
    public float Shot(SpellDamage.DamageType type, float damage = 100)
    {
        return EnemyKit.Missile(l, boss, type, damage);
    }

    // Shots until it dies (a boss on the move may be past a shot).
    public void Kill()
    {
        for (int i = 0; i < 10 && stats.health > 0; i++) EnemyKit.Kill(l, boss);
        Assert.True(stats.health <= 0);
    }

    // The boss died (dead, not BRdead): its kill, its exp (the hero was hurt: once), its plot
    // object marked, the ways on open.
    public void Dead(MonoBehaviour cont)
    {
        Assert.True(Anim("Dead"));
        Assert.Equal(1, l.stats.kills);
        Assert.Equal(stats.giveExp, l.stats.exp);
        Assert.True(arena.GetComponent<PlotObject>().isTrue);
        Assert.True(Way(cont));
    }

    public static bool Way(MonoBehaviour cont)
    {
        return EnemyKit.Field<GameObject>(cont.gameObject, "trans_1").activeSelf && EnemyKit.Field<GameObject>(cont.gameObject, "trans_2").activeSelf;
    }

    // Saved at the save point (the arena among its plot objects) and loaded again: the arena,
    // built anew, is off; the way stays open.
    public void SavedDead()
    {
        l.savePoint.plot_1 = arena;
        l = EnemyKit.SaveAndReload(l);
        Place();
        Program.Run(1);
        Assert.False(arena.activeSelf);
        Assert.True(Way(EnemyKit.Cont(boss)));
        Assert.Empty(Runtime.errors);
    }
}
