/*
 * Runs the boss rush scene two ways. A full run starts from the menu and checks each of the eleven
 * arenas in turn, then the end screen, the stored time and the record. A theory skips the fights:
 * it sets the run's minutes and seconds and calls the hand-off to the end directly, then reads
 * back the PlayerPrefs keys and the two texts. Arena reads the public boss_n fields by reflection,
 * and Beat waits for each fight to start before it shoots down every stage.
 */
using UnityEngine;
using Xunit;

// The boss rush: the menu's button starts it, each beaten boss hands the hero on to the next
// (BossRushScr.TRANS), the last one to the end, where the run's time and the record show.
public class BossRushTests
{
    /// <summary>
    /// A field name that does not exist makes GetField return null, so GetValue then throws; n is
    /// only valid from 1 to 11.
    /// </summary>
    static GameObject Arena(BossRushScr br, int n)
    {
        return (GameObject)typeof(BossRushScr).GetField("boss_" + n).GetValue(br);
    }

    // A boss of the rush beaten once its fight has started (BR_AGR) and it can be hit:
    // its stages, as its animator and the hero would go through them, then BRdead.
    static void Beat(Location l, GameObject boss)
    {
        var c = EnemyKit.Cont(boss);
        // If the fight has not started within 2 s, the test fails here rather than at a later
        // shot.
        Assert.True(Game.Until(() => EnemyKit.Agr(boss) && boss.GetComponent<Collider2D>().enabled, 2));
        if (c is GeldarCont g)
        {
            // Geldar's first two stages are each shot down once their bar shows; the Kill at the
            // end of Beat ends the third stage.
            foreach (GameObject bar in new[] { g.healthBarObj_1, g.healthBarObj_2 })
            {
                Assert.True(Game.Until(() => bar.activeSelf, 3));
                EnemyKit.Kill(l, boss);
            }
            Assert.True(Game.Until(() => g.healthBarObj_3.activeSelf, 3));
        }
        if (c is IllusionCont)
        {
            // The illusion's stages start 1.1 s after the previous death, so it is shot twice
            // after a wait, then waited for once more before the final Kill.
            for (int stage = 1; stage < 3; stage++)
            {
                Program.Wait(1.1f);
                EnemyKit.Kill(l, boss);
            }
            Program.Wait(1.1f);
        }
        EnemyKit.Kill(l, boss);
    }

    [Fact]
    public void RunFromTheMenuThroughTheElevenBossesToTheEnd()
    {
        Game.Fresh();
        // The key is set after Fresh and before the menu loads, so the menu scene starts with it
        // in place.
        PlayerPrefs.SetInt("BossRush", 1);
        Game.Load(Scenes.Menu);
        Program.Run(1);
        Assert.True(Program.Click("BossRush"));
        Program.Run(1);
        Assert.Equal(Scenes.BossRush, Runtime.sceneIndex);
        Location l = Location.current;
        BossRushScr br = l.bossRush;
        Assert.True(l.controller.kickDownSkill && l.controller.HighJumpSkill);

        Input.SetKey(KeyCode.RightArrow, true);
        // The hero walks right until the start trigger's collider turns off, and only then is the
        // key released.
        Assert.True(Game.Until(() => !br.GetComponent<BoxCollider2D>().enabled, 2));
        Input.SetKey(KeyCode.RightArrow, false);
        for (int n = 1; n <= 11; n++)
        {
            GameObject arena = Arena(br, n), boss = arena.GetComponent<LinkToObjects>().Obj_1;
            Assert.True(Game.Until(() => arena.activeSelf, 1));
            // Each arena turns on and the previous one turns off, which shows that the hand-off
            // swapped them.
            Assert.True(n == 1 || !Arena(br, n - 1).activeSelf);
            Program.Run(2);
            // The hero must be within 3 units of the arena's Obj_2, where the hand-off placed him.
            Assert.True(Vector3.Distance(l.hero.transform.position, arena.GetComponent<LinkToObjects>().Obj_2.transform.position) < 3);
            Beat(l, boss);
            Assert.True(boss.GetComponent<Animator>().GetBool("Dead"), boss.name);
        }
        Assert.True(Game.Until(() => br.EndObj.activeSelf, 1));
        Assert.False(Arena(br, 11).activeSelf);
        // The rush counts no kill, unlike Fight.Dead, which expects exactly one.
        Assert.Equal(0, l.stats.kills);
        Assert.Equal(5, l.items[0].GetComponent<ItemScript>().number);
        Assert.Equal(PlayerPrefs.GetInt("BRsec"), br.seconds);
        // For example, a run of 0 min 12 s gives 0 * 60 + 12 = 12, which passes.
        Assert.True(br.minutes * 60 + br.seconds >= 11);
        // With two digits each, 2 min 5 s reads "02 : 05".
        Assert.Equal(br.minutes.ToString("00") + " : " + br.seconds.ToString("00"), br.timeText.text);
        Assert.Equal(br.timeText.text, br.recordText.text);
        Assert.Equal(br.seconds, PlayerPrefs.GetInt("BRsecRec"));

        var end = Fight.Find("BossRushEnd");
        Input.SetKey(KeyCode.RightArrow, true);
        Assert.True(Game.Until(() => end.activeSelf, 3));
        Input.SetKey(KeyCode.RightArrow, false);
        // The end object pauses the game and hides the controls.
        Assert.Equal(0, Time.timeScale);
        Assert.False(l.canv.ControlObject.activeSelf);
        Assert.Empty(Runtime.errors);
    }

    // The record: the best time of the runs (minutes first, then the seconds of the same minute).
    [Theory]
    [InlineData(-1, -1, 2, 30, 2, 30)]
    [InlineData(2, 30, 3, 10, 2, 30)]
    [InlineData(2, 30, 2, 45, 2, 30)]
    [InlineData(2, 30, 2, 15, 2, 15)]
    [InlineData(2, 30, 1, 50, 1, 50)]
    public void TheRecordIsTheBestRun(int recMin, int recSec, int min, int sec, int bestMin, int bestSec)
    {
        Game.Fresh();
        // A value of -1 means no record is stored, so the run itself (2:30) becomes the record.
        // With a record of 2:30, a run of 2:45 in the same minute keeps 2:30, 2:15 replaces it,
        // and 1:50 wins on minutes even though 50 is more than 30.
        if (recMin >= 0)
        {
            PlayerPrefs.SetInt("BRmin", recMin);
            PlayerPrefs.SetInt("BRminRec", recMin);
            PlayerPrefs.SetInt("BRsecRec", recSec);
        }
        Game.Load(Scenes.BossRush);
        Program.Run(1);
        BossRushScr br = Location.current.bossRush;
        br.minutes = min;
        br.seconds = sec;
        // 12 is one past the eleven bosses, which leads to the end, where the time and the record
        // are stored.
        br.TRANS(12);
        Assert.Equal(min, PlayerPrefs.GetInt("BRmin"));
        Assert.Equal(sec, PlayerPrefs.GetInt("BRsec"));
        Assert.Equal(bestMin, PlayerPrefs.GetInt("BRminRec"));
        Assert.Equal(bestSec, PlayerPrefs.GetInt("BRsecRec"));
        Assert.Equal(bestMin.ToString("00") + " : " + bestSec.ToString("00"), br.recordText.text);
        Assert.Equal(min.ToString("00") + " : " + sec.ToString("00"), br.timeText.text);
    }
}
