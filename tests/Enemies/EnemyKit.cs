using System;
using UnityEngine;

// The shared set-up for the enemy tests: scene 1 with an enemy kind placed by its host builder,
// the hero walking into its aggro trigger, striking it with a weapon, hitting it with a
// missile of a damage type, killing it, and the game saved and started again.
public static class EnemyKit
{
    // Scene 1 on fresh prefs, sounds on, with the difficulty chosen in the menu (1 easy,
    // 2 normal, 3 hard): the enemies read it when they start.
    public static Location Scene(int diff = 2)
    {
        Game.Fresh();
        // The enemies read Diff when they start, so it is set before the scene loads.
        PlayerPrefs.SetInt("Diff", diff);
        PlayerPrefs.SetInt("Sound", 1);
        Game.Load(Scenes.FirstLocation);
        Program.Run(1);
        return Location.current;
    }

    // An enemy of a kind, built by its host builder in the room at (x, y), after one frame (an
    // enemy waiting for the hero, EnemyActive, wakes in it unless its key is saved).
    public static GameObject Place(Location l, Func<Location, float, float, GameObject> build, float x = 30, float y = 1)
    {
        GameObject e = build(l, x, y);
        Register(l, e);
        // This frame lets an EnemyActive wake the enemy, unless the enemy's key is saved.
        Program.Run(1);
        return e;
    }

    // The room's save point keeps the enemy (its enemy_1 ... enemy_10): saving saves its
    // bestiary page (EnemyStats.enemySave).
    public static void Register(Location l, GameObject e)
    {
        // The enemy takes the first empty slot of the ten. With all ten filled it is left out, and
        // its kill saves no bestiary page.
        for (int i = 1; i <= 10; i++)
        {
            var slot = typeof(SavePoint).GetField("enemy_" + i);
            if (slot.GetValue(l.savePoint) as GameObject != null) continue;
            slot.SetValue(l.savePoint, e);
            return;
        }
    }

    public static EnemyStats Stats(GameObject e)
    {
        return e.GetComponent<EnemyStats>();
    }

    // The kind's controller (…Cont) and the fields that every one of them has.
    public static MonoBehaviour Cont(GameObject e)
    {
        foreach (MonoBehaviour m in e.GetComponents<MonoBehaviour>())
            if (m.GetType().GetField("agr") != null) return m;
        return null;
    }

    public static T Field<T>(GameObject e, string name)
    {
        MonoBehaviour c = Cont(e);
        return (T)c.GetType().GetField(name).GetValue(c);
    }

    public static bool Agr(GameObject e)
    {
        return Field<bool>(e, "agr");
    }

    // The hero walks towards the enemy until it aggroes (its …Agr trigger).
    public static bool WalkIn(Location l, GameObject e, float seconds = 3)
    {
        // The direction comes from x alone. The walk stops at aggro or after the given seconds.
        KeyCode key = e.transform.position.x > l.hero.transform.position.x ? KeyCode.RightArrow : KeyCode.LeftArrow;
        Input.SetKey(key, true);
        bool agr = Game.Until(() => Agr(e), seconds);
        Input.SetKey(key, false);
        Program.Run(1);
        return agr;
    }

    // The hero puts on the first catalogue weapon of a kind (Sword, Hammer, Dagger, Spear).
    public static Equipment Arm(Location l, Equipment.weapType kind)
    {
        return HeroScene.Equip(l, Array.IndexOf(Location.EquipmentKinds, kind));
    }

    // The hero stands `range` before the enemy, facing it.
    public static void Face(Location l, GameObject e, float range = 2)
    {
        Vector3 p = e.transform.position;
        bool left = l.hero.transform.position.x > p.x;
        l.hero.transform.position = new Vector3(p.x + (left ? range : -range), p.y, 0);
        l.hero.transform.rotation = Quaternion.Euler(0, left ? 180 : 0, 0);
        l.controller.RotateLeft = left;
    }

    // One swing of the hero's weapon at the enemy (key G), once the hero is free to swing; the
    // hero keeps before the enemy until the blow lands. The health that it took.
    public static float Strike(Location l, GameObject e)
    {
        HeroController c = l.controller;
        // The result is not checked, so after 3 seconds the swing goes ahead anyway.
        Game.Until(() => !c.attack && !c.cooldownAttackBool && !c.damageTaken && !c.damageTakenCD && !c.roll, 3);
        EnemyStats es = Stats(e);
        float before = es.health;
        Face(l, e);
        Program.Press(KeyCode.G);
        Game.Until(() =>
        {
            // The hero is moved back before the enemy only until the blow lands. The enemy may be
            // destroyed in the meantime.
            if (e != null && es.health == before) Face(l, e);
            return !c.attack;
        }, 3);
        return before - es.health;
    }

    // A hero's missile of that damage type (SpellDamage tagged Missile) hitting the enemy; the
    // health that it took.
    public static float Missile(Location l, GameObject e, SpellDamage.DamageType type, float damage)
    {
        EnemyStats es = Stats(e);
        float before = es.health;
        // The missile is made at the enemy's damage point, so it overlaps the enemy on its first
        // frame.
        var m = Build.Obj("TestMissile", l.roomObjects, es.DamagePosition.position.x, es.DamagePosition.position.y);
        m.tag = "Missile";
        Build.Box(m, 1, 1, true);
        var sd = Build.Add<SpellDamage>(m);
        sd.hero = l.hero;
        sd.damage = damage;
        sd.damageType = type;
        Build.FillAssets(sd);
        Program.Run(1);
        // Destroy takes effect only at the end of the frame, hence the extra frame after it.
        UnityEngine.Object.Destroy(m);
        Program.Run(1);
        return before - es.health;
    }

    // Kills the enemy with a missile more than its health, and lets its death run.
    public static void Kill(Location l, GameObject e)
    {
        // Twice the health plus 1000 always overshoots, e.g. 300 health gets a 1600 pure missile.
        Missile(l, e, SpellDamage.DamageType.Pure, Stats(e).health * 2 + 1000);
        Program.Run(2);
    }

    // The room (as HeroStats.nextRoomObjects) that the enemy's death drops its trophy into: a fight
    // zone at the hero tells it as it sets the enemy on, for the kinds that FightZone knows; the
    // others, a boss's clip that sets them on (bossesEnemyAg).
    public static void DropInto(Location l, GameObject e, GameObject room)
    {
        l.stats.nextRoomObjects = room;
        if (Array.IndexOf(new[] { "Ghoul", "Berserk", "Frostbitten", "IceCreature", "IceSpirit", "Toxic" }, e.name) >= 0)
        {
            var call = Build.Add<bossesEnemyAg>(Build.Obj("DropCall", l.roomObjects));
            call.enemy_1 = e;
            call.animAgr();
        }
        else
            Enemies.Zone(l, "DropZone", l.hero.transform.position.x, e);
        Program.Run(2);
    }

    // Saves at the save point, then starts the game again from the saved file: scene 1 anew,
    // what the case adds put back before its first frame.
    public static Location SaveAndReload(Location l, Action<Location> add = null)
    {
        // The save comes first, so the restart reads this run's saved file.
        l.savePoint.save(false);
        return WorldKit.Restart(add);
    }
}
