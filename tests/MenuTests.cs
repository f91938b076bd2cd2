using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
    public MenuTests()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.GetTempFileName());
        PlayerPrefs.Reload();
    }

    [Fact]
    public void NewGameKeepsSettingsAndClearsProgress()
    {
        var menu = new GameObject("Menu").AddComponent<Menu>();
        PlayerPrefs.SetInt("Sound", 0);
        PlayerPrefs.SetInt("Music", 1);
        PlayerPrefs.SetInt("BossRush", 1);
        PlayerPrefs.SetInt("Rated", 1);
        PlayerPrefs.SetInt("level", 7);
        PlayerPrefs.SetFloat("exp", 420);
        PlayerPrefs.SetInt("sceneNumber", 2);

        menu.choseDiff(3);
        menu.NEWGAME();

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
