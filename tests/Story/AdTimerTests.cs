using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdTimerTests
{
    [Fact]
    public void AdTimerCountsToItsTimeIsSavedAndTheServiceIsAskedWhenDue()
    {
        Game.Fresh();
        PlayerPrefs.SetInt("Prolog", 1);
        // The timer starts half a second short of due; waiting 0.52 s carries it over.
        PlayerPrefs.SetFloat("adtimer", 119.5f);
        HeroController c = StoryScene.Load().controller;
        // The range allows for the frames that loading takes.
        Assert.InRange(c.adTimer, 119.5f, 119.55f);
        Assert.False(c.adIsReady);
        Program.Wait(0.52f);
        Assert.True(c.adIsReady);
        Assert.Equal(0, c.adTimer);
        PlayerPrefs.Reload();
        Assert.Equal(1, PlayerPrefs.GetInt("adrdy"));
        Assert.Equal(0, PlayerPrefs.GetFloat("adtimer"));

        // Console output is captured to read what the ad calls print. It is restored in finally so
        // that a failing load cannot leave it redirected.
        TextWriter was = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            c = StoryScene.Load().controller;
            Program.Wait(1);
        }
        finally { Console.SetOut(was); }
        // With no service support and no ad ready, the timer stays at 0 and stays ready.
        Assert.Contains("NOTSUP", printed.ToString());
        Assert.Contains("NO" + Environment.NewLine, printed.ToString());
        Assert.True(c.adIsReady);
        Assert.Equal(0, c.adTimer);
        Assert.Equal(1, PlayerPrefs.GetInt("adrdy"));

        // Where the service has an ad ready, the start shows it and the timer begins again.
        Advertisement.supported = Advertisement.ready = true;
        c = StoryScene.Load().controller;
        Assert.Equal(1, Advertisement.shown);
        Assert.False(c.adIsReady);
        PlayerPrefs.Reload();
        Assert.Equal(0, PlayerPrefs.GetInt("adrdy"));
        Assert.InRange(PlayerPrefs.GetFloat("adtimer"), 0, 0.05f);
        Assert.Empty(Runtime.errors);
    }

    // Before the first save (no "Prolog" yet) a saved timer is not taken up: it counts from 0,
    // and what it counts is kept in the prefs each frame.
    [Fact]
    public void BeforeTheFirstSaveTheTimerCountsFromNought()
    {
        Game.Fresh(false);
        PlayerPrefs.SetFloat("adtimer", 100);
        // A stored ready flag is ignored too.
        PlayerPrefs.SetInt("adrdy", 1);
        HeroController c = StoryScene.Load().controller;
        Program.Wait(1);
        Assert.False(c.adIsReady);
        Assert.InRange(c.adTimer, 1, 1.05f);
        Assert.Equal(c.adTimer, PlayerPrefs.GetFloat("adtimer"));
    }
}
