/*
 * Runs each boss's fight through a Fight helper built from that boss's Enemies entry. Each test
 * takes the boss's controller with Cont, starts the fight with Begin (Illusion and Artugis use
 * Talk instead), then waits a fixed number of seconds with Program.Wait or polls with Game.Until
 * before checking what the start turned on. Every test then asserts that Hurt, given a number and
 * one of the boss's attacks, returns more than zero. It then calls Kill and checks the death with
 * Dead, and all but MoriatRune end with SavedDead. Each check reads state that only the preceding
 * wait lets appear, so the calls must stay in this order.
 */
using UnityEngine;
using Xunit;

// Each boss's fight in its arena, from its start to its death saved.
public class BossTests
{
    [Fact]
    public void SwampMon()
    {
        var f = new Fight(Enemies.SwampMon);
        var s = f.Cont<SwampMonCont>();
        f.Begin();
        // Checked straight after Begin, before any wait: both transition objects must still be off
        // while the stones' animator already runs.
        Assert.False(s.trans_1.activeSelf || s.trans_2.activeSelf);
        Assert.True(s.stones.GetComponent<Animator>().enabled);
        Program.Wait(1.4f);
        Assert.True(s.healthBarObj.activeSelf);
        Assert.Equal("SwampMonMusic", f.Music);
        // Hurt accepts the attack either as a controller method group, as here, or as a lambda
        // that switches a hitbox collider on, as in Champ.
        Assert.True(f.Hurt(3, s.attack_2_dmgSplash) > 0);
        f.Kill();
        f.Dead(s);
        Assert.True(s.stones.GetComponent<Animator>().GetBool("Open"));
        f.SavedDead();
    }

    [Fact]
    public void Champ()
    {
        var f = new Fight(Enemies.Champ);
        var c = f.Cont<ChampCont>();
        f.Begin();
        Assert.True(f.Anim("Start"));
        Program.Wait(1.25f);
        Assert.True(c.cooldown && c.healthBarObj.activeSelf && f.boss.GetComponent<CapsuleCollider2D>().enabled);
        // The axe is looked up by name inside the lambda, so it is found when Hurt runs the
        // lambda, not when the test is built.
        Assert.True(f.Hurt(2, () => Fight.Find("ChampAxe").GetComponent<Collider2D>().enabled = true) > 0);
        f.Kill();
        f.Dead(c);
        Assert.True(c.lattice.GetComponent<Animator>().GetBool("Open"));
        Program.Wait(1.5f);
        // The 1.5-second wait comes first, so the equipment is checked only after the lattice has
        // been told to open.
        Assert.True(f.l.equipment[1].GetComponent<Equipment>().isOpen);
        f.SavedDead();
    }

    [Fact]
    public void Illusion()
    {
        var f = new Fight(Enemies.Illusion);
        var i = f.Cont<IllusionCont>();
        f.Talk();
        Assert.True(i.agr && !i.trans_1.activeSelf);
        Program.Wait(1.1f);
        Assert.Equal(1, i.stage);
        Assert.True(i.fireMissileSpawner.activeSelf && i.cast);
        Assert.True(f.Hurt(0, () => i.castObj.GetComponent<PlotObject>().TRUE()) > 0);
        // Illusion is killed three times, with 1.1 seconds after each kill, before Dead is
        // checked; the loop variable itself is unused.
        for (int stage = 1; stage <= 3; stage++)
        {
            f.Kill();
            Program.Wait(1.1f);
        }
        f.Dead(i);
        Assert.True(i.Lattice.GetComponent<Animator>().GetBool("Open"));
        f.SavedDead();
    }

    [Fact]
    public void StoneGuards()
    {
        var f = new Fight(Enemies.StoneGuards);
        var g = f.Cont<StoneGuardsCont>();
        f.Begin();
        Assert.True(g.stones.activeSelf && g.GolemMage.GetComponent<Animator>().GetBool("Start"));
        Program.Wait(1.45f);
        Assert.True(g.cooldown && g.healthBarObj.activeSelf);
        Assert.True(f.Hurt(2, () => Fight.Find("StoneGuardsFist").GetComponent<Collider2D>().enabled = true) > 0);
        f.Kill();
        f.Dead(g);
        Assert.True(g.GolemMage.GetComponent<Animator>().GetBool("Dead"));
        f.SavedDead();
    }

    [Fact]
    public void Geldar()
    {
        var f = new Fight(Enemies.Geldar);
        var g = f.Cont<GeldarCont>();
        f.Begin();
        Assert.True(f.Anim("Start") && g.stones.activeSelf);
        // Instead of a fixed wait, Until polls for cooldown for at most 2.5 seconds, and the test
        // fails if cooldown never becomes true.
        Assert.True(Game.Until(() => g.cooldown, 2.5f));
        Assert.True(g.healthBarObj_1.activeSelf);
        Assert.Equal("GeldarMusic", f.Music);
        Assert.True(f.Hurt(3, g.SPIKE) > 0);
        for (int stage = 1; stage <= 3; stage++)
        {
            // Before each of the three kills, Until allows up to 3 seconds for f.Anim("Dead") to
            // read false, so no Kill is issued while that state still holds.
            Assert.True(Game.Until(() => !f.Anim("Dead"), 3));
            f.Kill();
        }
        f.Dead(g);
        f.SavedDead();
    }

    [Fact]
    public void IceMonster()
    {
        var f = new Fight(Enemies.IceMonster);
        var m = f.Cont<IceMonsterCont>();
        f.Begin();
        Assert.True(m.iceStone.GetComponent<Animator>().enabled);
        Program.Wait(2.8f);
        Assert.True(m.healthBarObj.activeSelf);
        Assert.Equal("IceMonsterMusic", f.Music);
        Assert.True(f.Hurt(8, m.SPIKESPAWN_1) > 0);
        f.Kill();
        f.Dead(m);
        // DEADSLAM is called by hand after Dead, and only after that call is the wall's animator
        // expected to be enabled.
        m.DEADSLAM();
        Assert.True(m.wall.GetComponent<Animator>().enabled);
        f.SavedDead();
    }

    [Fact]
    public void Crazy()
    {
        var f = new Fight(Enemies.Crazy);
        var c = f.Cont<CrazyCont>();
        f.Begin();
        Assert.True(c.cooldown && c.healthBarObj.activeSelf);
        Assert.True(f.Hurt(1, c.INST_LGHTRUNE) > 0);
        f.Kill();
        f.Dead(c);
        f.SavedDead();
    }

    [Fact]
    public void Artugis()
    {
        var f = new Fight(Enemies.Artugis);
        var a = f.Cont<ArtugisCont>();
        f.Talk();
        Assert.True(a.agr && a.cooldown && a.healthBarObj.activeSelf);
        Assert.True(f.Hurt(4, a.LASER_1) > 0);
        f.Kill();
        f.Dead(a);
        f.SavedDead();
    }

    [Fact]
    public void WildHunger()
    {
        var f = new Fight(Enemies.WildHunger);
        var w = f.Cont<WildHungerCont>();
        f.Begin();
        Assert.True(w.cooldown && w.healthBarObj.activeSelf && w.stones.activeSelf);
        Assert.Equal("WildHungerMusic", f.Music);
        Assert.True(f.Hurt(4, w.AT_2_SHOT) > 0);
        f.Kill();
        f.Dead(w);
        f.SavedDead();
    }

    [Fact]
    public void Maneater()
    {
        var f = new Fight(Enemies.Maneater);
        var m = f.Cont<ManeaterCont>();
        f.Begin();
        Program.Wait(2.05f);
        Assert.True(f.boss.GetComponent<Animator>().enabled && f.boss.GetComponent<CapsuleCollider2D>().enabled);
        Assert.True(m.cooldown && m.healthBarObj.activeSelf);
        Assert.True(f.Hurt(2, () => m.hitBox_1.GetComponent<Collider2D>().enabled = true) > 0);
        f.Kill();
        // Fight.Way(m) must be false right after Kill; the 2.3-second wait then comes before Dead
        // is checked.
        Assert.False(Fight.Way(m));
        Program.Wait(2.3f);
        f.Dead(m);
        Assert.True(m.stones.GetComponent<Animator>().GetBool("Destr"));
        f.SavedDead();
    }

    // The last boss: woken once the extractor has hit Moriat (MoriatAgr), its death plays the
    // ending, whose titles save the game and open the boss rush.
    [Fact]
    public void MoriatRune()
    {
        var f = new Fight(Enemies.MoriatRune);
        var m = f.Cont<MoriatRuneCont>();
        var agr = Fight.Find("MoriatAgr").GetComponent<MoriatAgr>();
        // This fight has no Begin or Talk: setting ext is the only start, followed by a 4.8-second
        // wait before agr and the health bar are checked.
        agr.ext = true;
        Program.Wait(4.8f);
        Assert.True(m.agr && m.healthBarObj.activeSelf);
        Assert.Equal("MoriatRuneMusic", f.Music);
        Assert.True(f.Hurt(3, m.LASER_SHOT) > 0);
        // plot_1 is set before Kill, so the kill and the ending steps after it already see the
        // arena on the save point.
        f.l.savePoint.plot_1 = f.arena;
        f.Kill();
        // Exactly one kill is counted, and the controller's UnDead flag is set after the final
        // blow.
        Assert.Equal(1, f.l.stats.kills);
        Assert.True(f.l.controller.UnDead);
        Program.Wait(10);
        Assert.True(m.dialogue.activeSelf);
        // TOCLIFF and then Titles are called directly, with 4.1 and 7.1 seconds after them before
        // their objects are checked.
        m.TOCLIFF();
        Program.Wait(4.1f);
        Assert.True(m.cliffDialog.activeSelf);
        m.Titles();
        Assert.Equal("menuMusic", f.Music);
        Program.Wait(7.1f);
        Assert.True(m.confirm.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("BossRush"));
        Assert.Equal(1, PlayerPrefs.GetInt("MoriatRune"));
        // Runtime.errors must stay empty across the whole run, the titles included.
        Assert.Empty(Runtime.errors);
    }
}
