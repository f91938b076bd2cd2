using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The enemy kinds Archer to Giant (and the ghoul of scene 1): each aggroes, attacks and hurts
// the hero, takes its weapon, dies for exp and a kill, and stays dead after a save.
public class FirstHalfTests
{
    // The kind in scene 1 by its host builder (Enemies.Archer...), alone (the scene's ghoul
    // sent away).
    internal static GameObject Place(Location l, string kind)
    {
        if (kind == "Ghoul") return l.ghoul;
        l.ghoul.SetActive(false);
        var build = typeof(Enemies).GetMethod(kind).CreateDelegate<Func<Location, float, float, GameObject>>();
        return EnemyKit.Place(l, build);
    }

    [Theory]
    [InlineData("Ghoul")]
    [InlineData("Archer")]
    [InlineData("Arachnid")]
    [InlineData("Berserk")]
    [InlineData("Citizen")]
    [InlineData("Dissected")]
    [InlineData("EliteExec")]
    [InlineData("EliteMage")]
    [InlineData("EliteWar")]
    [InlineData("Exper")]
    [InlineData("Fencer")]
    [InlineData("FireGolem")]
    [InlineData("FireMage")]
    [InlineData("Frostbitten")]
    [InlineData("Giant")]
    public void Fight(string kind)
    {
        Location l = EnemyKit.Scene();
        GameObject e = Place(l, kind);
        EnemyStats es = EnemyKit.Stats(e);
        l.stats.maxExp = 10000;

        Assert.True(EnemyKit.WalkIn(l, e), kind + " aggroes");
        float health = l.stats.health;
        Assert.True(Game.Until(() => l.stats.health < health, 25), kind + " hurts the hero");

        EnemyKit.Arm(l, Equipment.weapType.Sword);
        Assert.True(EnemyKit.Strike(l, e) > 0, kind + " takes the sword");

        EnemyKit.Cont(e).GetType().GetField("chanceToDrop").SetValue(EnemyKit.Cont(e), -1);
        EnemyKit.Kill(l, e);
        Assert.Equal(1, l.stats.kills);
        Assert.DoesNotContain(Runtime.Objects, g => g.GetComponent<GetEquip>() != null && g.transform.parent == l.room.transform);
        Assert.True(es.giveExp == l.stats.exp, kind + " gives " + es.giveExp + " exp, hero has " + l.stats.exp);
        Assert.True(es.bestiaryButton.interactable);

        // Started again, the save point that loads its enemies (loadEnemies) opens the page.
        l = EnemyKit.SaveAndReload(l, s =>
        {
            s.savePoint.loadEnemies = true;
            e = Place(s, kind);
        });
        Program.Run(2);
        Assert.False(e.activeSelf, kind + " stays dead");
        Assert.True(EnemyKit.Stats(e).bestiaryButton.interactable);
        Assert.Empty(Runtime.errors);
    }

    // The elite warrior's run back that ends with the hero above its reach: it waits (cooldown)
    // and starts no attack beside it.
    [Fact]
    public void EliteWarRunBackEndsInWaitingWhenTheHeroIsOutOfReach()
    {
        Location l = EnemyKit.Scene();
        GameObject e = Place(l, "EliteWar");
        var c = e.GetComponent<EliteWarCont>();
        Assert.True(EnemyKit.WalkIn(l, e));
        l.hero.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
        l.hero.transform.position = new Vector3(e.transform.position.x - 10, e.transform.position.y + 12, 0);
        c.cooldown = c.attack_1 = c.attack_2 = c.attack_3 = false;
        c.runBack = true;
        Assert.True(Game.Until(() => !c.runBack, 3));
        Assert.True(c.cooldown);
        Assert.False(c.attack_1 || c.attack_2 || c.attack_3);
        Assert.Empty(Runtime.errors);
    }
}

public class EnemyRuleTests
{
    // A hit from afar aggroes an idle enemy (EnemyStats tells its kind), a jump zone lifts those
    // that jump (EnemyJump), and its death drops a trophy by chance into the room it was told
    // of last (by a fight zone).
    [Theory]
    [InlineData("Ghoul", true)]
    [InlineData("Archer", true)]
    [InlineData("Arachnid", false)]
    [InlineData("Berserk", true)]
    [InlineData("Citizen", true)]
    [InlineData("Dissected", true)]
    [InlineData("EliteExec", true)]
    [InlineData("EliteMage", true)]
    [InlineData("EliteWar", true)]
    [InlineData("Exper", true)]
    [InlineData("Fencer", true)]
    [InlineData("FireGolem", true)]
    [InlineData("FireMage", true)]
    [InlineData("Frostbitten", true)]
    [InlineData("Giant", false)]
    public void HitAggroesJumpsAndDeathDropsIntoItsRoom(string kind, bool jumps)
    {
        Location l = EnemyKit.Scene();
        GameObject e = FirstHalfTests.Place(l, kind);
        if (kind == "Ghoul") e.transform.position = new Vector3(30, 1, 0);
        Program.Run(1);
        Assert.False(EnemyKit.Agr(e));
        EnemyKit.Missile(l, e, SpellDamage.DamageType.Pure, 1);
        Assert.True(EnemyKit.Agr(e));

        var zone = Build.Obj("JumpZone", l.roomObjects, e.transform.position.x, 1);
        Build.Box(zone, 4, 4, true);
        Build.Add<EnemyJump>(zone).jump = 30;
        Program.Run(2);
        Assert.Equal(jumps, e.GetComponent<Rigidbody2D>().velocity.y > 20);
        UnityEngine.Object.Destroy(zone);

        MonoBehaviour c = EnemyKit.Cont(e);
        c.GetType().GetField("chanceToDrop").SetValue(c, 100);
        GameObject next = SecondHalfKit.NextRoom(l);
        EnemyKit.DropInto(l, e, next);
        EnemyKit.Kill(l, e);
        GetEquip trophy = Runtime.Objects.Select(g => g.GetComponent<GetEquip>()).Single(t => t != null && t.transform.parent == next.transform);
        Assert.NotNull(trophy);
        Assert.Contains(trophy.itemScript, new[] { EnemyKit.Field<GameObject>(e, "trophyScript_1"), EnemyKit.Field<GameObject>(e, "trophyScript_2") });
        Assert.Empty(Runtime.errors);
    }

    // A berserk standing still (its controller off) for the rules that EnemyStats keeps alone.
    static GameObject Still(Location l)
    {
        GameObject e = FirstHalfTests.Place(l, "Berserk");
        EnemyKit.Cont(e).enabled = false;
        EnemyKit.Stats(e).health = 1000;
        return e;
    }

    [Fact]
    public void MissilesAndKicksHurtByTheirDamageType()
    {
        Location l = EnemyKit.Scene();
        EnemyStats es = EnemyKit.Stats(Still(l));
        es.FIRE_damage = 10;
        es.ICE_damage = 20;
        es.LIGHTNING_damage = 30;
        es.POISON_damage = 40;
        es.OTHER_damage = 50;
        es.BLOOD_damage = 60;
        es.LASER_damage = 70;
        var types = new[] { SpellDamage.DamageType.Pure, SpellDamage.DamageType.Fire, SpellDamage.DamageType.Ice, SpellDamage.DamageType.Lightning,
            SpellDamage.DamageType.Poison, SpellDamage.DamageType.Earth, SpellDamage.DamageType.Blood, SpellDamage.DamageType.Laser };
        var lost = types.Select(t => EnemyKit.Missile(l, es.gameObject, t, 10)).ToArray();
        Assert.Equal(new float[] { 10, 1, 2, 3, 4, 5, 6, 7 }, lost.Select(x => (float)Math.Round(x, 3)).ToArray());
        l.controller.kickDownDamage = 30;
        Assert.Equal(50, EnemyKit.Missile(l, es.gameObject, SpellDamage.DamageType.kickDown, 0), 3);
        Assert.Empty(Runtime.errors);
    }

    [Fact]
    public void WeaponsHurtByTheirTypeAndGhostsTakeNoBlade()
    {
        Location l = EnemyKit.Scene();
        GameObject e = Still(l);
        EnemyStats es = EnemyKit.Stats(e);
        es.SWORD_damage = 10;
        es.HAMMER_damage = 20;
        es.DAGGER_damage = 30;
        es.SPEAR_damage = 40;
        Assert.Equal(l.stats.damage, EnemyKit.Strike(l, e), 3);
        var kinds = new[] { Equipment.weapType.Sword, Equipment.weapType.Hammer, Equipment.weapType.Dagger, Equipment.weapType.Spear };
        foreach (var kind in kinds)
        {
            EnemyKit.Arm(l, kind).perkChance = -1;
            Assert.Equal(l.stats.damage / 100 * (10 + 10 * Array.IndexOf(kinds, kind)), EnemyKit.Strike(l, e), 3);
        }
        es.ghost = true;
        Assert.Equal(0, EnemyKit.Strike(l, e));
        Assert.Empty(Runtime.errors);
    }

    // The weapons' perks: the hammer stuns (the kind reels while it lasts), the dagger bleeds
    // the enemy, the spear lowers its resistances for a while; each as long as the perk lasts.
    [Fact]
    public void HammerStunsDaggerBleedsSpearBreaksArmour()
    {
        Location l = EnemyKit.Scene();
        GameObject e = Still(l);
        EnemyStats es = EnemyKit.Stats(e);
        EnemyKit.Cont(e).enabled = true;
        var anim = e.GetComponent<Animator>();
        Equipment hammer = EnemyKit.Arm(l, Equipment.weapType.Hammer);
        hammer.perkChance = 100;
        hammer.perkDuration = 3;
        EnemyKit.Strike(l, e);
        Assert.True(es.stun);
        Assert.True(anim.GetBool("DmgTaken"));
        Assert.Equal(1, anim.GetFloat("dType"));
        Assert.True(Game.Until(() => !es.stun, 4));
        Program.Run(1);
        Assert.False(anim.GetBool("DmgTaken"));

        EnemyKit.Cont(e).enabled = false;
        Equipment dagger = EnemyKit.Arm(l, Equipment.weapType.Dagger);
        dagger.perkChance = 100;
        dagger.perkDuration = 4;
        dagger.perkDamage = 50;
        float health = es.health;
        EnemyKit.Strike(l, e);
        Assert.True(es.bleeding);
        Assert.True(Game.Until(() => !es.bleeding, 5));
        Assert.True(health - es.health >= l.stats.damage * 4, "the blow and the bleeding took " + (health - es.health));

        Equipment spear = EnemyKit.Arm(l, Equipment.weapType.Spear);
        spear.perkChance = 100;
        spear.perkDuration = 4;
        spear.perkDamage = 50;
        EnemyKit.Strike(l, e);
        Assert.True(es.armorReduce);
        Assert.Equal(150, es.SWORD_damage);
        Assert.Equal(150, es.FIRE_damage);
        Assert.True(Game.Until(() => !es.armorReduce, 5));
        Assert.Equal(100, es.SWORD_damage);

        es.dontStun = true;
        EnemyKit.Arm(l, Equipment.weapType.Hammer);
        EnemyKit.Strike(l, e);
        Assert.False(es.stun);
        es.totem = true;
        EnemyKit.Arm(l, Equipment.weapType.Dagger);
        EnemyKit.Strike(l, e);
        Assert.False(es.bleeding);
        Assert.Empty(Runtime.errors);
    }

    // Easy (1) and hard (3) scale what the enemy takes, its cooldowns, how often a blow makes it
    // reel, and what its attacks do to the hero.
    [Theory]
    [InlineData(1, 130, 1.3f, 50, 7)]
    [InlineData(2, 100, 1, 50, 10)]
    [InlineData(3, 65, 0.5f, 40, 13.5f)]
    public void DifficultyScalesDamageCooldownAndReeling(int diff, float taken, float cooldown, float reel, float dust)
    {
        Location l = EnemyKit.Scene(diff);
        GameObject e = Still(l);
        var c = e.GetComponent<BerserkCont>();
        Assert.Equal(taken, EnemyKit.Missile(l, e, SpellDamage.DamageType.Fire, 100), 3);
        Assert.Equal(taken, EnemyKit.Missile(l, e, SpellDamage.DamageType.Pure, 100), 3);
        Assert.Equal(cooldown, c.MinCooldownDuration, 3);
        Assert.Equal(reel, c.dmgChance, 3);
        var d = UnityEngine.Object.Instantiate(c.attack_1_dust.GetComponent<BerserkWeaponDust>().weapDust, new Vector3(-50, 5, 0), Quaternion.identity);
        Program.Run(1);
        Assert.Equal(dust, d.GetComponent<EnemyDamage>().damage, 3);
        Assert.Empty(Runtime.errors);
    }

    // A kick down that takes a fifth of the enemy's health or more makes it reel; less does not.
    [Fact]
    public void HardKickDownMakesTheEnemyReel()
    {
        Location l = EnemyKit.Scene();
        GameObject e = FirstHalfTests.Place(l, "Berserk");
        var c = e.GetComponent<BerserkCont>();
        c.dmgChance = 100;
        var anim = e.GetComponent<Animator>();
        l.controller.kickDownDamage = 5;
        EnemyKit.Missile(l, e, SpellDamage.DamageType.kickDown, 0);
        Assert.False(anim.GetBool("DmgTaken"));
        l.controller.kickDownDamage = 15;
        Assert.Equal(35, EnemyKit.Missile(l, e, SpellDamage.DamageType.kickDown, 0), 3);
        Assert.True(anim.GetBool("DmgTaken"));
        Assert.Empty(Runtime.errors);
    }

    // An enemy waits asleep until the hero comes into the room; one killed (its own key saved)
    // sleeps on when built again, while another of its kind wakes, and so does one whose waking
    // asks no key; the ghoul of a clip wakes as its clip ends (ghoulSwitch) and fights.
    [Fact]
    public void EnemiesWakeUnlessKilledAndTheClipGhoulSwitches()
    {
        Location l = EnemyKit.Scene();
        EnemyKit.Kill(l, EnemyKit.Place(l, Enemies.Fencer));
        Assert.False(EnemyKit.Place(l, Enemies.Fencer).activeSelf);
        Assert.True(EnemyKit.Place(l, Enemies.Fencer, 36).activeSelf);
        GameObject archer = Enemies.Archer(l, 40);
        PlayerPrefs.SetInt(EnemyKit.Stats(archer).enemyKey, 1);
        Runtime.Objects.Select(g => g.GetComponent<EnemyActive>()).First(a => a != null && a.enemy == archer).noKey = true;
        Program.Run(1);
        Assert.True(archer.activeSelf);

        var clip = Build.Obj("GhoulInAnim", l.roomObjects, 20, 1);
        var sw = Build.Add<ghoulSwitch>(clip);
        sw.ghoulInAnim = clip;
        sw.ghoul_2 = l.ghoul;
        l.ghoul.SetActive(false);
        Program.Run(1);
        sw.SWITCH();
        Assert.False(clip.activeSelf);
        Assert.True(l.ghoul.activeSelf);
        Assert.True(EnemyKit.WalkIn(l, l.ghoul));
        Assert.Empty(Runtime.errors);
    }
}
