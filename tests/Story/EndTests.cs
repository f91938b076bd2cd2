using System.Linq;
using UnityEngine;
using Xunit;

// The story's end in the last location: the rune of Moriat, the last piece of scene 5, dies;
// its end (the talk, the cliff, the titles) saves the game and opens the menu's boss rush.
public class EndTests
{
    [Fact]
    public void MoriatRunesDeathOpensTheBossRush()
    {
        Game.Fresh();
        // Scene 5, point 1 is the last location.
        PlayerPrefs.SetInt("sceneNumber", 5);
        PlayerPrefs.SetInt("pointNumber", 1);
        Game.Load(Scenes.Menu);
        Assert.True(Program.Click("Continue"));
        Program.Run(1);
        Location l = Location.current;
        l.stats.maxExp = 100000;
        GameObject rune = Runtime.Objects.First(g => g.GetComponent<MoriatRuneCont>() != null);
        // Up to 10 kills are tried, in case one is not enough to bring the rune to 0.
        for (int i = 0; i < 10 && EnemyKit.Stats(rune).health > 0; i++) EnemyKit.Kill(l, rune);
        // Each wait is long enough for the next stage's button to appear: 10 s, 4.1 s, then 7.1 s.
        Program.Wait(10);
        Assert.True(Program.Click("ToCliff"));
        Program.Wait(4.1f);
        Assert.True(Program.Click("ToTitles"));
        Program.Wait(7.1f);
        Assert.True(Program.Click("ToMainMenu"));
        Program.Run(1);
        Assert.True(Program.Click("BossRush"));
        Program.Run(1);
        Assert.Equal(Scenes.BossRush, Runtime.sceneIndex);
        Assert.Empty(Runtime.errors);
    }
}
