/*
 * Checks that the Sound and Music prefs are obeyed: by the menu's switches, by components that
 * play sound effects in the first location, and by the music that AfterBossMusic brings back.
 * Playback is read from the static AudioSource.played log, which a test clears before the part it
 * checks. The prefs are read back as ints, and where a test sets them before loading, they decide
 * what may be heard. Each test starts from Game.Fresh and ends by asserting that Runtime.errors is
 * empty.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SoundTests
{
    [Fact]
    public void SoundAndMusicSwitchedOffInTheMenuStayOffInTheLocationUntilSwitchedOn()
    {
        Game.Fresh();
        Game.Load(Scenes.Menu);
        Program.Run(1);
        // After one frame in the menu, its music has played.
        Assert.Contains(AudioSource.played, p => p.clip.name == "menuMusic");
        // The On buttons are clicked to switch sound and music off; SoundOff and MusicOff are
        // clicked later to switch them back on, after which both prefs read 1.
        Program.Click("SoundOn");
        Program.Click("MusicOn");
        Program.Click("Normal");
        Program.Click("Continue");
        // Clears the log so that only the location counts: jumping with Space and opening the menu
        // with Escape must then play nothing.
        AudioSource.played.Clear();
        Program.Wait(0.5f);
        Program.Press(KeyCode.Space);
        Program.Wait(1);
        Program.Press(KeyCode.Escape);
        Assert.Empty(AudioSource.played);

        Program.Click("SoundOff");
        Program.Click("MusicOff");
        Program.Press(KeyCode.Escape);
        // Switching music back on starts locationMusic, and buttonClickSound follows when Escape
        // is pressed. Assert.Equal checks this exact order and that nothing else played.
        Assert.Equal(new[] { "locationMusic", "buttonClickSound" }, AudioSource.played.Select(p => p.clip.name));
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.Equal(1, PlayerPrefs.GetInt("Music"));
        Assert.Empty(Runtime.errors);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(0)]
    public void EveryPlayerOfSoundObeysTheSoundSetting(int sound)
    {
        Game.Fresh();
        PlayerPrefs.SetInt("Sound", sound);
        // Music stays on in both cases, so only the Sound setting differs between them.
        PlayerPrefs.SetInt("Music", 1);
        playSoundEvent events = null;
        canvasSoundEvent canvasEvents = null;
        // Builds the sound players before the first frame: torch events, canvas events, a looping
        // waterfall, a falling stone, a hero step trigger and an enemy step trigger.
        Location l = StoryScene.Load(x =>
        {
            events = Build.Add<playSoundEvent>(Build.Obj("Torch", x.roomObjects));
            events.hero = x.hero;
            Build.FillAssets(events);
            canvasEvents = Build.Add<canvasSoundEvent>(Build.Obj("Curtain", x.canvas));
            canvasEvents.canvas = x.canvas;
            Build.FillAssets(canvasEvents);
            var cycle = Build.Add<SoundCycle>(Build.Obj("Waterfall", x.roomObjects));
            cycle.hero = x.hero;
            cycle.sound = new AudioClip("waterfall");
            // With cycleTime 1 and startSound set, the waterfall plays at the start and again
            // after 1 s, which the 1.1 s wait covers: hence the count of 2.
            cycle.cycleTime = 1;
            cycle.startSound = true;
            // The stone starts at 5,3 with a Rigidbody2D and a box, so it falls and lands during
            // the wait, and groundSound plays stoneLanding.
            var stone = Build.Obj("Stone", x.roomObjects, 5, 3);
            Build.Add<Rigidbody2D>(stone);
            Build.Box(stone, 1, 1);
            Build.Add<groundSound>(stone).hero = x.hero;
            stone.GetComponent<groundSound>().sound = new AudioClip("stoneLanding");
            Build.Box(Build.Obj("Step", x.roomObjects, 0, 0), 0.5f, 0.5f, true).tag = "step";
            var enemyStep = Build.Obj("EnemyStep", x.roomObjects, 0, 0);
            enemyStep.tag = "EnemyStep";
            Build.Box(enemyStep, 0.5f, 0.5f, true);
            var enemySteps = Build.Add<LinkToObjects>(enemyStep);
            enemySteps.sound_1 = new AudioClip("enemyStep");
            // All three enemy step clips are the same enemyStep clip, so any of them shows up
            // under that one name.
            enemySteps.sound_2 = enemySteps.sound_3 = enemySteps.sound_1;
        });
        events.playEvent();
        events.playEvent_2();
        events.playEvent_3();
        events.playEvent_4();
        events.playEvent_5();
        canvasEvents.play_1();
        canvasEvents.play_2();
        canvasEvents.play_3();
        l.controller.play(l.controller.helpSound);
        l.stats.play(l.controller.equipTake);
        Program.Wait(1.1f);

        // Sounds played from the camera's source are left out, so that music does not count here.
        string[] heard = AudioSource.played.Where(p => p.source != l.cam).Select(p => p.clip.name).ToArray();
        string[] all = { "sound", "sound_2", "sound_3", "sound_4", "sound_5", "clip_1", "clip_2", "clip_3", "helpSound", "equipTake", "waterfall", "stoneLanding" };
        if (sound == 1)
        {
            Assert.Subset(heard.ToHashSet(), all.ToHashSet());
            // Sound on: the waterfall must be heard twice, a step_ sound and enemyStep at least
            // once.
            Assert.Equal(2, heard.Count(n => n == "waterfall"));
            Assert.Contains(heard, n => n.StartsWith("step_"));
            Assert.Contains("enemyStep", heard);
        }
        else Assert.Empty(heard);
        Assert.Empty(Runtime.errors);
    }

    // Past the boss the location's music comes back (AfterBossMusic), unheard with the music off.
    [Fact]
    public void AfterTheBossTheLocationMusicComesBackSilentWithTheMusicOff()
    {
        Game.Fresh();
        PlayerPrefs.SetInt("Sound", 1);
        PlayerPrefs.SetInt("Music", 0);
        AfterBossMusic after = null;
        // The AfterBossMusic object stays inactive through the first frame and is switched on only
        // after the camera's source is disabled, so the walk alone decides what it does.
        Location l = StoryScene.Load(x => (after = x.AfterBossMusic(5)).gameObject.SetActive(false));
        AudioSource camMusic = l.cam.GetComponent<AudioSource>();
        camMusic.enabled = false;
        after.gameObject.SetActive(true);
        AudioSource.played.Clear();
        StoryScene.Walk(0.4f);
        // Reaching it destroys the object, so Unity's overloaded == reports it as null.
        Assert.True(after == null);
        Assert.True(camMusic.enabled);
        // The camera's source is enabled again and now holds the afterBossMusic clip, yet with
        // Music 0 that clip never shows up in the played log.
        Assert.Equal("afterBossMusic", camMusic.clip.name);
        Assert.DoesNotContain(AudioSource.played, p => p.clip == camMusic.clip);
        Assert.Empty(Runtime.errors);
    }
}
