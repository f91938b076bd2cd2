using System.Linq;
using UnityEngine;
using Xunit;

// The second half of the regular enemy kinds (Hornet to Werewolf), Moriat, and the decor that
// attacks, each placed in the room of scene 1 by its host builder.
public class SecondHalfTests
{
    // Each kind, in frames: it aggroes when the hero walks into its trigger and comes on; its
    // attack hurts the hero; the hero's sword hurts the kinds that stand within its reach;
    // killed, it gives its exp and a kill, drops a trophy (a sure chance here) into the room that
    // it was told of (by a fight zone), which falls within the hero's reach, opens its bestiary
    // page, and is saved dead: started again, it stays away and the save point that loads its
    // enemies (loadEnemies) opens its page. (The
    // seed is for the spirit, whose first attacks are left to chance: one that brings its aimed
    // one.)
    [Theory]
    [InlineData("Hornet", -20, 6, 1, false)]
    [InlineData("IceCreature", -20, 1, 1, true)]
    [InlineData("IceDog", -20, 1, 1, true)]
    [InlineData("IceFear", -6, 8, 1, false)]
    [InlineData("IceSpirit", -6, 8, 4, false)]
    [InlineData("LghSpirit", -6, 8, 1, false)]
    [InlineData("LghtTotem", -8, 1, 1, true)]
    [InlineData("Reaper", -20, 1, 1, true)]
    [InlineData("Slug", -20, 1, 1, true)]
    [InlineData("Smasher", -20, 1, 1, true)]
    [InlineData("SwampGuard", -20, 1, 1, true)]
    [InlineData("Toxic", -20, 1, 1, true)]
    [InlineData("WarGolem", -20, 1, 1, true)]
    [InlineData("Werewolf", -20, 1, 1, true)]
    public void Fight(string kind, float x, float y, int seed, bool strike)
    {
        Location l = SecondHalfKit.Room();
        GameObject e = EnemyKit.Place(l, SecondHalfKit.Builder(kind), x, y);
        // The seed is set after the kind is placed, so the draws made from walking in onward
        // follow it.
        UnityEngine.Random.InitState(seed);
        EnemyStats es = EnemyKit.Stats(e);
        Assert.True(EnemyKit.WalkIn(l, e));

        float health = l.stats.health;
        Assert.True(Game.Until(() => l.stats.health < health, 12));
        // The totem stays where it was put; every other kind must have moved from x.
        if (kind != "LghtTotem") Assert.NotEqual(x, e.transform.position.x);

        // The hero swings only once the enemy is back in its cooldown and the hero stands.
        Assert.True(SecondHalfKit.Calm(l, e));
        if (strike)
        {
            EnemyKit.Arm(l, Equipment.weapType.Sword);
            Assert.True(EnemyKit.Strike(l, e) > 0);
        }

        // A chance of 100 makes the drop certain.
        SecondHalfKit.Set(e, "chanceToDrop", 100);
        GameObject room = SecondHalfKit.NextRoom(l);
        // The drop goes into the second room, so the trophy is looked for under it, not under the
        // first room.
        EnemyKit.DropInto(l, e, room);
        float exp = l.stats.exp;
        // The result is not asserted: the kill goes ahead even if the wait runs out.
        SecondHalfKit.Calm(l, e);
        EnemyKit.Kill(l, e);
        Assert.Equal(1, l.stats.kills);
        Assert.Equal(exp + es.giveExp, l.stats.exp);
        Assert.True(e.GetComponent<Animator>().GetBool("Dead"));
        Assert.Equal(1, PlayerPrefs.GetInt(es.enemyKey));
        GetEquip trophy = Assert.Single(SecondHalfKit.Under<GetEquip>(room));
        Assert.Contains(trophy.itemScript, new[] { l.items[4], l.items[5] });
        // The trophy must fall below y = 2.5 within 2 seconds.
        Assert.True(Game.Until(() => trophy.transform.position.y < 2.5f, 2));
        Assert.True(es.bestiaryButton.interactable);

        // The enemy is tied to the save point, so that after the reload the point with loadEnemies
        // set deals with its new copy.
        l.savePoint.enemy_2 = e;
        GameObject again = null;
        l = EnemyKit.SaveAndReload(l, s =>
        {
            s.savePoint.loadEnemies = true;
            // The new copy is placed inside the callback, at the same x and y, so it exists when
            // the save point loads its enemies.
            again = EnemyKit.Place(s, SecondHalfKit.Builder(kind), x, y);
        });
        Program.Run(2);
        Assert.False(again.activeSelf);
        Assert.True(EnemyKit.Stats(again).bestiaryButton.interactable);
        Assert.Empty(Runtime.errors);
    }

    // Moriat: the hero's coming opens his dialogue, whose answer starts the fight (boss music,
    // his health bar, the lattice, the way out closed). His knives (SHOT) and the cloud's fire
    // hurt the hero. At his death the room and his bar go, the way out opens, and after a while
    // the dialogue after the fight takes the hero's control.
    [Fact]
    public void MoriatFight()
    {
        Location l = SecondHalfKit.Room();
        GameObject e = EnemyKit.Place(l, SecondHalfKit.Builder("Moriat"), -20, 1);
        var c = e.GetComponent<MoriatCont>();
        // The dialogue's answer button may not be shown yet, so the click is retried for up to a
        // second.
        Assert.True(Game.Until(() => Program.Click("MoriatFight"), 1));
        Assert.True(c.agr);
        Assert.Equal("BossMusic", l.cam.GetComponent<AudioSource>().clip.name);
        Assert.True(c.healthBarObj.activeSelf && c.lattice.GetComponent<Animator>().enabled && !c.trans.activeSelf);

        float health = l.stats.health;
        Assert.True(Game.Until(() => l.stats.health < health, 8));
        // Fire damage of 40 stands for the cloud's fire.
        Assert.True(EnemyKit.Missile(l, e, SpellDamage.DamageType.Fire, 40) > 0);

        EnemyKit.Kill(l, e);
        Assert.True(c.GetComponent<Animator>().GetBool("Dead"));
        Assert.False(c.healthBarObj.activeSelf || c.bossRoom.activeSelf);
        Assert.True(c.trans.activeSelf);
        Assert.True(Game.Until(() => c.afterDialogue.activeSelf, 2));
        Assert.False(l.controller.ControlOn);
        Assert.Empty(Runtime.errors);
    }

    // The decor that attacks: a fire snake spitting fire, a trap on its cycle shooting at the
    // hero, a blade running to and fro on its track, a spawner leaving thorns behind it; each
    // hurts the hero standing in its way.
    [Theory]
    [InlineData("FireSnake")]
    [InlineData("DamageDecor")]
    [InlineData("CycleBlade")]
    [InlineData("ThornSpawner")]
    public void DecorHurtsTheHero(string kind)
    {
        Location l = SecondHalfKit.Room();
        GameObject d = kind == "FireSnake" ? Enemies.FireSnake(l, -10, 1)
            : kind == "DamageDecor" ? Enemies.DamageDecor(l, -10, 3)
            : kind == "CycleBlade" ? Enemies.CycleBlade(l, -6, 1, 8)
            : Enemies.ThornSpawner(l, -10, 1, 10);
        float health = l.stats.health;
        Assert.True(Game.Until(() => l.stats.health < health, 6));
        if (kind == "CycleBlade")
        {
            // The condition is never met, so this only lets 6 seconds pass.
            Game.Until(() => false, 6);
            // The range is the start, -6, plus or minus 8 (the last argument), with half a unit to
            // spare at each end.
            Assert.InRange(d.transform.position.x, -14.5f, 2.5f);
        }
        // The spawner itself must be destroyed within 3 seconds.
        if (kind == "ThornSpawner") Assert.True(Game.Until(() => d == null, 3));
        Assert.Empty(Runtime.errors);
    }

    // Stunned (a hammer's blow), a kind drops what it does and stands reeling (dType 1) until
    // the stun is over; a kick down heavy enough (a fifth of its health) makes it reel (DMG,
    // dType 0) for a while, when the blow passes its chance (a sure one here).
    [Theory]
    [InlineData("Hornet", -20, 6)]
    [InlineData("IceCreature", -20, 1)]
    [InlineData("IceDog", -20, 1)]
    [InlineData("IceSpirit", -6, 8)]
    [InlineData("LghSpirit", -6, 8)]
    [InlineData("Slug", -20, 1)]
    [InlineData("Smasher", -20, 1)]
    [InlineData("SwampGuard", -20, 1)]
    [InlineData("Toxic", -20, 1)]
    [InlineData("WarGolem", -20, 1)]
    [InlineData("Werewolf", -20, 1)]
    [InlineData("Moriat", -20, 1)]
    public void StunAndReel(string kind, float x, float y)
    {
        Location l = SecondHalfKit.Room();
        GameObject e = EnemyKit.Place(l, SecondHalfKit.Builder(kind), x, y);
        // Moriat is started directly, because walking in only opens his dialogue.
        if (kind == "Moriat") e.GetComponent<MoriatCont>().AGR();
        else Assert.True(EnemyKit.WalkIn(l, e));
        Animator a = e.GetComponent<Animator>();
        EnemyKit.Stats(e).debuff(0, 0.6f, 1);
        // Two frames let the animator take the stun.
        Program.Run(2);
        Assert.True(a.GetBool("DmgTaken"));
        Assert.Equal(1, a.GetFloat("dType"));
        // The stun clears every attack flag; a kind without one of these fields counts it as
        // false.
        Assert.False(SecondHalfKit.Is(e, "cooldown") || SecondHalfKit.Is(e, "attack_1") || SecondHalfKit.Is(e, "attack_2"));
        Assert.True(Game.Until(() => !a.GetBool("DmgTaken"), 1));

        Assert.True(SecondHalfKit.Calm(l, e));
        // Every kind listed here must have a dmgChance field, because Set throws where it is
        // missing.
        SecondHalfKit.Set(e, "dmgChance", 100f);
        // A quarter of the maximum health is more than the fifth that a kick down needs.
        EnemyKit.Stats(e).kickDownDmg(EnemyKit.Stats(e).maxHealth / 4);
        Assert.True(a.GetBool("DmgTaken"));
        Assert.Equal(0, a.GetFloat("dType"));
        Assert.True(Game.Until(() => !a.GetBool("DmgTaken"), 2));

        // Killed while stunned, it lies dead: the stun no longer makes the corpse reel.
        EnemyKit.Stats(e).debuff(0, 0.6f, 1);
        EnemyKit.Kill(l, e);
        // The wait must run out: the flag stays off for the whole 1.5 seconds.
        Assert.False(Game.Until(() => a.GetBool("DmgTaken"), 1.5f));
        Assert.Empty(Runtime.errors);
    }

    // The difficulty chosen in the menu paces every kind as it starts: easy (1) draws its
    // cooldowns out by 30%, hard (3) halves them and makes it reel less often (dmgChance 80%).
    [Theory]
    [InlineData(1, 1.3f, 1)]
    [InlineData(3, 0.5f, 0.8f)]
    public void DifficultyPacesEveryKind(int diff, float cooldown, float reel)
    {
        Location l = SecondHalfKit.Room(diff);
        string[] kinds = { "Hornet", "IceCreature", "IceDog", "IceFear", "IceSpirit", "LghSpirit", "LghtTotem", "Reaper", "Slug", "Smasher", "SwampGuard", "Toxic", "WarGolem", "Werewolf", "Moriat" };
        // The kinds stand 6 apart from x = -40; the fifteenth is at 44, just inside the wall at
        // 45.
        var placed = kinds.Select((k, i) => EnemyKit.Place(l, SecondHalfKit.Builder(k), -40 + 6 * i, 1)).ToArray();
        // One frame lets every kind's start apply the difficulty.
        Program.Run(1);
        foreach (GameObject e in placed)
        {
            MonoBehaviour c = EnemyKit.Cont(e);
            // Moriat's controller names these fields in lower case.
            string min = c is MoriatCont ? "minCooldownDuration" : "MinCooldownDuration";
            string max = c is MoriatCont ? "maxCooldownDuration" : "MaxCooldownDuration";
            // The base cooldowns are 1 and 2 seconds: easy gives 1.3 and 2.6, hard gives 0.5 and
            // 1.
            Assert.Equal(1 * cooldown, EnemyKit.Field<float>(e, min), 4);
            Assert.Equal(2 * cooldown, EnemyKit.Field<float>(e, max), 4);
            // The base chance is 50, so hard gives 40 and easy leaves it at 50.
            if (c.GetType().GetField("dmgChance") != null) Assert.Equal(50 * reel, EnemyKit.Field<float>(e, "dmgChance"), 4);
        }
        Assert.Empty(Runtime.errors);
    }

    // Attack 2's missile flies to where the hero stood and, near it, bursts (its animator on,
    // its end timed), hurting the hero there; then it is gone.
    [Fact]
    public void HornetMissileBurstsWhereTheHeroWas()
    {
        Location l = SecondHalfKit.Room();
        var c = EnemyKit.Place(l, SecondHalfKit.Builder("Hornet"), -12, 6).GetComponent<HornetCon>();
        Program.Run(1);
        c.cooldown = false;
        // Setting the flags directly starts attack 2 without waiting for the kind's own choice.
        c.attack_2 = true;
        Assert.True(Game.Until(() => SecondHalfKit.Count("HornetMissile") == 1, 1));
        var m = Runtime.Objects.Single(g => g.name == "HornetMissile(Clone)").GetComponent<hornetMissile>();
        // One frame lets the missile fix its point before the hero's position is read.
        Program.Run(1);
        Vector3 target = l.stats.centerHero.position;
        Assert.Equal(target.x, m.point.position.x, 3);
        float health = l.stats.health;
        Assert.True(Game.Until(() => m.missile.GetComponent<Animator>().enabled, 2));
        // The burst must happen within 3 units of where the hero stood.
        Assert.True(Vector2.Distance(m.moveObj.transform.position, target) <= 3);
        Assert.True(m.GetComponent<ObjDestroy>().enabled);
        Assert.True(Game.Until(() => m == null, 1));
        // The damage is checked only after the missile is gone, so the burst has had its whole
        // time to land.
        Assert.True(l.stats.health < health);
        Assert.Empty(Runtime.errors);
    }

    // Attack 2 strikes the slug's weapon into the swamp that it stands in: the strike raises one
    // cloud of dust (SlugWeapDust); out of the swamp it raises none.
    [Theory]
    [InlineData(true, 1)]
    [InlineData(false, 0)]
    public void SlugRaisesDustOnlyInTheSwamp(bool swamp, int clouds)
    {
        Location l = SecondHalfKit.Room();
        var c = EnemyKit.Place(l, SecondHalfKit.Builder("Slug"), -20, 1).GetComponent<SlugCont>();
        // The swamp is switched before the first frame, so the slug starts either in it or out of
        // it.
        Runtime.Objects.Single(g => g.name == "SlugSwamp").SetActive(swamp);
        Program.Run(1);
        c.AGR();
        c.cooldown = false;
        c.attack_2 = true;
        int most = 0;
        // `most` keeps the largest count seen during the attack; the `>= 0` is always true and
        // only makes the count update on every check.
        Assert.True(Game.Until(() => (most = System.Math.Max(most, SecondHalfKit.Count("SlugDust"))) >= 0 && !c.attack_2, 3));
        Assert.Equal(clouds, most);
        Assert.Empty(Runtime.errors);
    }

    // Attack 2's icicle (INSTSPIKE, the clip's event) flies at the hero; where it strikes the
    // ground it raises a spike and the ice's burst, and is gone.
    [Fact]
    public void IceSpiritIcicleRaisesASpikeWhereItLands()
    {
        Location l = SecondHalfKit.Room();
        var c = EnemyKit.Place(l, SecondHalfKit.Builder("IceSpirit"), -6, 8).GetComponent<IceSpiritCont>();
        Program.Run(1);
        // The clip's event is called directly instead of waiting for the animation to reach it.
        c.INSTSPIKE();
        GameObject icicle = Runtime.Objects.Single(g => g.name == "IceSpiritIcicle(Clone)");
        Assert.True(Game.Until(() => icicle == null, 2));
        GameObject spike = Runtime.Objects.Single(g => g.name == "IceSpiritGroundSpike(Clone)");
        // The spike must land within 3 units of x = 0.
        Assert.InRange(spike.transform.position.x, -3, 3);
        Assert.Equal(1, SecondHalfKit.Count("IceSpiritIceEffect"));
        Assert.Empty(Runtime.errors);
    }

    // Attack 1's clip takes the reaper beside the hero, hanging there (TP_1), and back where it
    // stood (TP_2).
    [Fact]
    public void ReaperTeleportsBesideTheHeroAndBack()
    {
        Location l = SecondHalfKit.Room();
        GameObject e = EnemyKit.Place(l, SecondHalfKit.Builder("Reaper"), -20, 1);
        Program.Run(1);
        var c = e.GetComponent<ReaperCont>();
        Vector3 start = e.transform.position;
        c.TP_1();
        // The reaper may land on either side of the hero, 4 units away.
        Assert.Equal(4, Mathf.Abs(e.transform.position.x - l.hero.transform.position.x), 3);
        // The reaper hangs in the air with no gravity between TP_1 and TP_2.
        Assert.Equal(0, e.GetComponent<Rigidbody2D>().gravityScale);
        c.TP_2();
        // TP_2 puts the reaper back at exactly the position it had before TP_1.
        Assert.Equal(start, e.transform.position);
        Assert.Equal(10, e.GetComponent<Rigidbody2D>().gravityScale);
    }

    // A frozen hero (Ice) is only bitten (attack 1): the dog breathes ice only on a hero not frozen.
    [Fact]
    public void IceDogOnlyBitesAFrozenHero()
    {
        Location l = SecondHalfKit.Room();
        GameObject e = EnemyKit.Place(l, SecondHalfKit.Builder("IceDog"), -20, 1);
        Assert.True(EnemyKit.WalkIn(l, e));
        var c = e.GetComponent<iceDogCont>();
        // Three rounds, each on a hero frozen again, so one bite cannot be put down to chance.
        for (int i = 0; i < 3; i++)
        {
            l.controller.Ice();
            // The wait ends on either attack, so a breath of ice would be caught and fail the next
            // assert.
            Assert.True(Game.Until(() => c.attack_1 || e.GetComponent<Animator>().GetBool("Attack_2"), 8));
            Assert.True(c.attack_1);
            // The result is not asserted: this only waits for the bite to end.
            Game.Until(() => !c.attack_1, 3);
        }
        Assert.Empty(Runtime.errors);
    }

    // A missile carrying destrMissile is gone once it leaves the view (the DestrMissiles zone).
    [Fact]
    public void DestrMissileIsGoneOutOfView()
    {
        Location l = SecondHalfKit.Room();
        var view = Build.Obj("View", l.roomObjects, 0, 5);
        view.tag = "DestrMissiles";
        // The trigger box is 20 by 20 around (0, 5), so the view spans x from -10 to 10.
        Build.Box(view, 20, 20, true);
        var m = Build.Obj("WolfMissile", l.roomObjects, 5, 5);
        Build.Box(m, 1, 1, true);
        Build.Add<Rigidbody2D>(m).bodyType = RigidbodyType2D.Kinematic;
        // At 30 units a second, the missile starting at x = 5 leaves the view within about a sixth
        // of a second.
        Build.Add<ObjectMove>(m).speedX = 30;
        Build.Add<destrMissile>(m);
        Program.Run(5);
        // After 5 frames the missile must still be inside the view and not yet destroyed.
        Assert.True(m != null);
        Assert.True(Game.Until(() => m == null, 1));
    }
}
