/*
 * Checks what starting a new game from the menu stores in PlayerPrefs, and the path from the menu
 * scene into the first location. Parallel runs are switched off for the assembly, since Game.Fresh
 * points the process-wide PLAYERPREFS_FILE variable at a new file and clears shared static runtime
 * state, input and audio logs.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
    public MenuTests()
    {
        // Every MenuTests test starts on a fresh prefs file.
        Game.Fresh();
    }

    [Fact]
    public void NewGameKeepsSettingsAndClearsProgress()
    {
        var menu = new GameObject("Menu").AddComponent<Menu>();
        // Settings (Sound, Music, BossRush, Rated) and progress keys (level, exp, sceneNumber) are
        // seeded before a new game on difficulty 3.
        PlayerPrefs.SetInt("Sound", 0);
        PlayerPrefs.SetInt("Music", 1);
        PlayerPrefs.SetInt("BossRush", 1);
        PlayerPrefs.SetInt("Rated", 1);
        PlayerPrefs.SetInt("level", 7);
        PlayerPrefs.SetFloat("exp", 420);
        PlayerPrefs.SetInt("sceneNumber", 2);

        menu.choseDiff(3);
        menu.NEWGAME();

        // Reloading reads the file back, so the checks see what NEWGAME stored: difficulty set,
        // settings kept and progress keys deleted.
        PlayerPrefs.Reload();
        Assert.Equal(3, PlayerPrefs.GetInt("Diff"));
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.Equal(1, PlayerPrefs.GetInt("Music"));
        Assert.Equal(1, PlayerPrefs.GetInt("BossRush"));
        Assert.True(PlayerPrefs.HasKey("Rated"));
        Assert.False(PlayerPrefs.HasKey("level"));
        Assert.False(PlayerPrefs.HasKey("exp"));
        Assert.False(PlayerPrefs.HasKey("sceneNumber"));
    }
}

public class HostTests
{
    [Fact]
    public void StartsAtTheMenuAndContinuesIntoTheFirstLocation()
    {
        Game.Fresh();
        Game.Load(Scenes.Menu);
        Program.Press(KeyCode.H); // the menu has no hero whose equipment set switches
        // Clicking Normal stores difficulty 2, and Continue reaches the first location within 0.5
        // s, where half a second of walking moves the hero more than 3 units while on the ground.
        Assert.True(Program.Click("Normal"));
        Assert.True(Program.Click("Continue"));
        Program.Wait(0.5f);
        Assert.Equal(Scenes.FirstLocation, Runtime.sceneIndex);
        Assert.Equal(2, PlayerPrefs.GetInt("Diff"));

        Location l = Location.current;
        float x = l.hero.transform.position.x;
        Program.Hold(KeyCode.RightArrow, 0.5f);
        Assert.True(l.hero.transform.position.x > x + 3);
        Assert.True(l.controller.OnGround);
        Assert.Empty(Runtime.errors);
    }
}
