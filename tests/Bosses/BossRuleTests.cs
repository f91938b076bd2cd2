using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Type = SpellDamage.DamageType;

// The rules that the boss fights rest on: stages at health thresholds, the helpers of New Game+,
// the exp of a fight without a hit, the music after it, and the fight zones.
public class BossRuleTests
{
    static Func<Location, float, bool, GameObject> Kind(string name)
    {
        return (Func<Location, float, bool, GameObject>)Delegate.CreateDelegate(
            typeof(Func<Location, float, bool, GameObject>), typeof(Enemies).GetMethod(name));
    }

    static int Helpers(string kind)
    {
        return Runtime.Objects.Count(g => g.activeInHierarchy && g.name.StartsWith(kind + "Summon") && g.name.EndsWith("(Clone)"));
    }

    // In New Game+ a boss calls a helper as its health falls to 90, 60 and 30 per cent.
    [Theory]
    [InlineData("SwampMon")]
    [InlineData("Champ")]
    [InlineData("StoneGuards")]
    [InlineData("IceMonster")]
    [InlineData("WildHunger")]
    [InlineData("Maneater")]
    [InlineData("Crazy")]
    [InlineData("Artugis")]
    [InlineData("MoriatRune")]
    public void InNewGamePlusABossCallsHelpersAtNinetySixtyAndThirtyPerCent(string kind)
    {
        var f = new Fight(Kind(kind), true);
        f.Agr();
        foreach (var (part, helpers) in new[] { (91, 0), (90, 1), (61, 1), (60, 2), (30, 3), (10, 3) })
        {
            f.stats.health = f.stats.maxHealth / 100 * part;
            Program.Run(1);
            Assert.Equal(helpers, Helpers(kind));
        }
    }

    // The champion and the maneater turn to their second stage at half their health.
    [Theory]
    [InlineData("Champ")]
    [InlineData("Maneater")]
    public void AtHalfItsHealthABossTurnsToItsSecondStage(string kind)
    {
        var f = new Fight(Kind(kind));
        f.Agr();
        foreach (float part in new[] { 0.51f, 0.5f })
        {
            Assert.True(Game.Until(() => EnemyKit.Field<bool>(f.boss, "cooldown"), 10));
            f.stats.health = f.stats.maxHealth * part;
            Program.Run(1);
            Assert.Equal(part <= 0.5f, f.Anim("Stage_2"));
        }
        Assert.True(f.stats.dontStun);
        Program.Wait(1.7f);
        if (f.boss.GetComponent<ManeaterCont>() is ManeaterCont m)
            Assert.Equal(EnemyDamage.Debuff.Burning, m.hitBox_1.GetComponent<EnemyDamage>().debuff);
        else
            Assert.True(f.Cont<ChampCont>().axeHand.activeSelf && !f.Cont<ChampCont>().axeSpine_1.activeSelf);
        Assert.Empty(Runtime.errors);
    }

    // Geldar fights three stages of a third of its health each, each begun by its animator at the
    // end of its start or of the death of a stage; the second takes more from the hammer, the
    // third is a ghost that weapons pass through.
    [Fact]
    public void GeldarsThreeStages()
    {
        var f = new Fight(Enemies.Geldar);
        var g = f.Cont<GeldarCont>();
        f.Begin();
        Assert.True(Game.Until(() => g.cooldown, 2.5f));
        Assert.Equal(800, f.stats.maxHealth);
        f.Kill();
        Assert.True(f.Anim("Dead") && !g.cooldown && !g.healthBarObj_1.activeSelf);
        Assert.Equal(0, f.l.stats.kills);
        Assert.True(Game.Until(() => g.healthBarObj_2.activeSelf, 3));
        Assert.Equal(800, f.stats.health);
        Assert.True(f.stats.currentHealthBar == g.healthBarObj_2);
        Assert.Equal(110, f.stats.HAMMER_damage);
        f.Kill();
        Assert.True(Game.Until(() => f.stats.ghost, 3));
        Assert.True(g.healthBarObj_3.activeSelf);
        Assert.Equal(150, f.Shot(Type.Ice));
        EnemyKit.Arm(f.l, Equipment.weapType.Sword);
        Assert.Equal(0, EnemyKit.Strike(f.l, f.boss));
        f.Kill();
        Assert.Equal(1, f.l.stats.kills);
        Assert.Empty(Runtime.errors);
    }

    // The illusion's stages: each death of a stage brings the next element with a third of its
    // health; four blows of the hammer (each as it has come down within reach) break its cast
    // (stagger), which starts again as the stagger ends.
    [Fact]
    public void IllusionsStagesAndItsBrokenCast()
    {
        var f = new Fight(Enemies.Illusion);
        var i = f.Cont<IllusionCont>();
        f.Talk();
        Program.Wait(1.1f);
        Assert.Equal(300, f.stats.health);
        Assert.True(i.FireObj.activeSelf && i.cast);
        EnemyKit.Arm(f.l, Equipment.weapType.Hammer);
        f.Blows(f.boss, () => f.boss.transform.position = new Vector3(Fight.X, 1.5f, 0), () => !i.cast, 8);
        Assert.False(i.cast);
        Assert.Equal(4 * 30, 300 - f.stats.health);
        Assert.True(f.Anim("DmgTaken") && !i.deadZ.activeSelf && !i.castObj.GetComponent<Animator>().GetBool("On"));
        Assert.True(Game.Until(() => i.cast, 1.1f));
        f.Kill();
        Assert.False(i.fireMissileSpawner.activeSelf);
        Program.Wait(1.1f);
        Assert.Equal(2, i.stage);
        Assert.Equal(300, f.stats.health);
        Assert.True(i.IceObj.activeSelf && !i.FireObj.activeSelf && i.iceMissileSpawner.activeSelf);
        Assert.Equal(i.IceColor_1, i.Decor[0].GetComponent<SpriteRenderer>().color);
        Assert.Empty(Runtime.errors);
    }

    // The stone guards' attack 3: the mage heals the golem, unless the hero's blows on the mage
    // come to 150 (three of the hammer) in time; the mage's hits take from the golem's health.
    [Fact]
    public void BlowsOnTheMageBreakTheGolemsHealing()
    {
        var f = new Fight(Enemies.StoneGuards);
        var g = f.Cont<StoneGuardsCont>();
        f.Begin();
        Program.Wait(1.45f);
        f.stats.health = f.stats.maxHealth * 0.6f;
        g.cooldown = false;
        g.attack_3 = true;
        Program.Wait(1.2f);
        Assert.True(f.stats.health > f.stats.maxHealth * 0.6f);
        EnemyKit.Arm(f.l, Equipment.weapType.Hammer);
        var mage = g.GolemMage.GetComponent<EnemyStats>();
        mage.health = f.stats.health;
        Assert.Equal(3, f.Blows(g.GolemMage, () => g.GolemMage.transform.position = new Vector3(Fight.X - 10, 1.5f, 0), () => g.stag, 5));
        Assert.True(g.stag && g.GolemMage.GetComponent<Animator>().GetBool("Attack_Stagger"));
        Assert.Equal(mage.health, f.stats.health);
        Assert.True(Game.Until(() => g.cooldown && !g.stag, 3));
        Assert.Empty(Runtime.errors);
    }

    // A boss beaten without a hit on the hero gives twice its exp; past it, the location's
    // music comes back (AfterBossMusic).
    [Fact]
    public void UnhurtTheHeroGetsDoubleExpAndThenTheLocationsMusic()
    {
        var f = new Fight(Enemies.Crazy);
        var c = f.Cont<CrazyCont>();
        f.Begin();
        Assert.Equal("CrazyMusic", f.Music);
        f.Kill();
        Assert.Equal(2 * f.stats.giveExp, f.l.stats.exp);
        Assert.False(f.l.cam.GetComponent<AudioSource>().enabled);
        f.l.hero.transform.position = c.afterBossMusicTrigger.transform.position;
        Program.Run(2);
        Assert.Equal("locationMusic", f.Music);
        Assert.True(f.l.cam.GetComponent<AudioSource>().enabled);
        Assert.True(c.afterBossMusicTrigger == null);
    }

    // A fight zone shuts the way when the hero comes in (its lattice holds him in) and sets its
    // enemies on; each death tells it, the last one opens it; saved, it stays open.
    [Fact]
    public void AFightZoneShutsTheWayUntilItsEnemiesAreDead()
    {
        Location l = EnemyKit.Scene();
        Fight.Floor(l);
        var slugs = new[] { Enemies.Slug(l, Fight.X + 25), Enemies.Slug(l, Fight.X + 35) };
        FightZone zone = Enemies.Zone(l, "SlugZone", Fight.X, slugs);
        Program.Run(1);
        l.hero.transform.position = new Vector3(Fight.X - 5, 1, 0);
        Program.Hold(KeyCode.RightArrow, 0.4f);
        Assert.True(zone.GetComponent<Animator>().enabled);
        Assert.False(zone.trans_1.activeSelf || zone.trans_2.activeSelf);
        Assert.All(slugs, s => Assert.True(s.GetComponent<SlugCont>().agr && s.GetComponent<SlugCont>().fightZone == zone.gameObject));
        Program.Wait(0.6f);
        Assert.Equal(4, AudioSource.played.Count(p => p.clip == zone.latticeCycle));
        Program.Hold(KeyCode.LeftArrow, 1);
        Assert.True(l.hero.transform.position.x > Fight.X - 10);
        EnemyKit.Kill(l, slugs[0]);
        Assert.False(zone.trans_1.activeSelf || zone.isTrue);
        EnemyKit.Kill(l, slugs[1]);
        Assert.True(zone.GetComponent<Animator>().GetBool("Open") && zone.trans_1.activeSelf && zone.trans_2.activeSelf);
        Program.Hold(KeyCode.LeftArrow, 1);
        Assert.True(l.hero.transform.position.x < Fight.X - 10);
        l.savePoint.FightZone_1 = zone.gameObject;
        l = EnemyKit.SaveAndReload(l);
        zone = Enemies.Zone(l, "SlugZone", Fight.X);
        Program.Run(1);
        Assert.True(zone.isTrue && !zone.gameObject.activeSelf);
        Assert.Empty(Runtime.errors);
    }

    // The first fight: a ghoul runs in and the lattice shuts; after the talk it fights; at its
    // death the lattice opens for a ghoul and a toxic one, which come in and fight; at their
    // deaths the lattice opens and the way on with it.
    [Fact]
    public void TheFirstFight()
    {
        Location l = EnemyKit.Scene();
        Fight.Floor(l);
        FirstFightZone z = Enemies.FirstFight(l, Fight.X);
        l.stats.maxExp = 100000;
        Program.Run(1);
        l.hero.transform.position = new Vector3(Fight.X - 5, 1, 0);
        Program.Hold(KeyCode.RightArrow, 0.4f);
        Assert.True(z.ghoul_1.activeSelf && !l.controller.ControlOn && !z.trans_1.activeSelf);
        Program.Wait(4.3f);
        Assert.True(z.lattice.GetComponent<Animator>().GetBool("Closed") && l.controller.camFollow);
        Assert.True(z.ghoul_1.transform.position.x > Fight.X - 2);
        Assert.True(Program.Click("FirstFightGo"));
        Assert.True(z.ghoul_1.GetComponent<GhoulCont>().agr && l.controller.ControlOn);
        EnemyKit.Kill(l, z.ghoul_1);
        Assert.False(z.lattice.GetComponent<Animator>().GetBool("Closed"));
        Assert.True(z.ghoul_2.activeSelf && z.toxic.activeSelf && !l.controller.ControlOn);
        Program.Wait(3.9f);
        Assert.True(l.controller.ControlOn && z.ghoul_2.GetComponent<GhoulCont>().agr && z.toxic.GetComponent<ToxicCont>().agr);
        EnemyKit.Kill(l, z.ghoul_2);
        EnemyKit.Kill(l, z.toxic);
        Assert.True(z.trans_1.activeSelf && z.trans_2.activeSelf && !z.lattice.GetComponent<Animator>().GetBool("Closed"));
        Program.Wait(1.4f);
        Assert.False(z.gameObject.activeSelf);
        Assert.Empty(Runtime.errors);
    }

    // A boss's clip sets the enemies beside it on (bossesEnemyAg.animAgr).
    [Fact]
    public void ABossClipSetsItsEnemiesOn()
    {
        Location l = EnemyKit.Scene();
        GameObject ghoul = Enemies.Ghoul(l, 30, 1), toxic = Enemies.Toxic(l, 40, 1);
        var ag = Build.Add<bossesEnemyAg>(Build.Obj("BossCall", l.roomObjects, 35, 1));
        ag.enemy_1 = ghoul;
        ag.enemy_2 = toxic;
        Program.Run(1);
        ag.animAgr();
        Assert.True(ghoul.GetComponent<GhoulCont>().agr && toxic.GetComponent<ToxicCont>().agr);
        Program.Run(1);
        Assert.Empty(Runtime.errors);
    }
}
