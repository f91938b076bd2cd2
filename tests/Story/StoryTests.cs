/*
 * Plays the story pieces of the first location through StoryScene: the prologue, the first fight
 * from a new game, help, dialogue, skill and rating triggers, plot objects, random tips and
 * cutscenes. Time is advanced with Program.Wait, Program.Hold and Game.Until. Methods that
 * animation events would call are called directly, in the order the scene runs them. Many cases
 * save with savePoint.save(false), load again and check that the piece stays done, which the
 * PlotObject's isTrue shows. Time.timeScale 0 means a message that pauses the game is open, and 1
 * means the game runs again.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PrologueTests
{
    [Fact]
    public void FirstStartPlaysThePrologueUntilItIsSaved()
    {
        // Fresh(false) gives a start with nothing saved, so the prologue runs.
        Game.Fresh(false);
        Location l = StoryScene.Load();
        Prolog p = l.prolog;
        Animator anim = l.hero.GetComponent<Animator>();
        // During the prologue, control, the on-screen controls and the camera's music are off. The
        // black back, background and fog are shown, and every button and box_13 is hidden.
        Assert.False(l.controller.ControlOn);
        Assert.False(l.canv.ControlObject.activeSelf);
        Assert.False(l.cam.GetComponent<AudioSource>().enabled);
        Assert.True(p.prologBlackBack.activeSelf && p.background.activeSelf && p.blockFog.activeSelf);
        Assert.False(p.jumpArrow.activeSelf || p.rollButton.activeSelf || p.attackButton.activeSelf
            || p.heroMenuButton.activeSelf || p.mapButton.activeSelf || p.switchButton.activeSelf || p.box_13.activeSelf);
        Assert.True(anim.GetBool("Prolog"));
        // The animator's Prolog flag is cleared within the first second.
        Program.Wait(1);
        Assert.False(anim.GetBool("Prolog"));
        // Dialog_1 appears between 8.1 and 8.3 s after the load.
        Program.Wait(7.1f);
        Assert.False(p.Dialog_1.activeSelf);
        Program.Wait(0.2f);
        Assert.True(p.Dialog_1.activeSelf);
        // ROTHERO is an animation-event method: the hero faces right (transform.right.x > 0) for
        // about 0.7 s, then turns left, and ROTHERO_2 turns him right again.
        p.ROTHERO();
        Program.Wait(0.7f);
        Assert.True(l.hero.transform.right.x > 0);
        Program.Wait(0.1f);
        Assert.True(l.hero.transform.right.x < 0);
        p.ROTHERO_2();
        Assert.True(l.hero.transform.right.x > 0);

        // Closing the dialog hands control back. The save then records the prologue as done, which
        // the reload below depends on.
        Assert.True(Program.Click("Dialog1Close"));
        Assert.True(l.controller.ControlOn && l.canv.ControlObject.activeSelf);
        l.savePoint.save(false);

        l = StoryScene.Load();
        p = l.prolog;
        // After the save, the reload skips the prologue: within 8.5 s the control, the controls
        // and the camera's music are on, Dialog_1 and the black back stay hidden, and box_13 and
        // the jump arrow show.
        Program.Wait(8.5f);
        Assert.True(l.controller.ControlOn && l.canv.ControlObject.activeSelf && l.cam.GetComponent<AudioSource>().enabled);
        Assert.False(p.Dialog_1.activeSelf || p.prologBlackBack.activeSelf);
        Assert.True(p.box_13.activeSelf && p.jumpArrow.activeSelf);
        Assert.Empty(Runtime.errors);
    }

    [Fact]
    public void InNewGamePlusThePrologueKeepsTheControlsAndSkipsTheHelp()
    {
        Game.Fresh(false);
        // In NG+ 2 the prologue still takes control, but the jump arrow, attack and menu buttons
        // stay shown and the fog and box_13 stay hidden.
        PlayerPrefs.SetInt("NG+", 2);
        Location l = StoryScene.Load();
        Prolog p = l.prolog;
        Assert.False(l.controller.ControlOn);
        Assert.False(p.blockFog.activeSelf || p.box_13.activeSelf);
        Assert.True(p.jumpArrow.activeSelf && p.attackButton.activeSelf && p.heroMenuButton.activeSelf);
        // The four help triggers start inactive and already marked done.
        foreach (GameObject help in new[] { p.helpTrg_1, p.helpTrg_2, p.helpTrg_4, p.helpTrg_5 })
            Assert.True(!help.activeSelf && help.GetComponent<PlotObject>().isTrue);
        Program.Wait(8.3f);
        Assert.True(p.Dialog_1.activeSelf);

        // Saving writes the HelpMove and HelpMenu keys, so those helps stay skipped in later
        // loads.
        l.savePoint.save(false);
        Assert.True(PlayerPrefs.HasKey("HelpMove") && PlayerPrefs.HasKey("HelpMenu"));
        Assert.Empty(Runtime.errors);
    }
}

public class NewGameTests
{
    // A new game from the menu: the prologue's dialogue, the sword taken and put on, then west
    // along the help that it shows into the first fight, where the first ghoul runs in from the
    // east and, after the dialogue's button, fights. The shut lattice keeps the hero in; the
    // fight ends with its three enemies dead, on the ground, and the lattice open.
    [Fact]
    public void ANewGameWalksIntoTheFirstFightAndWinsIt()
    {
        Game.Fresh(false);
        Game.Load(Scenes.Menu);
        Program.Run(1);
        Assert.True(Program.Click("NewGame"));
        Assert.True(Program.Click("Continue"));
        // Game.Until polls for at most 10 s until Dialog1 is shown.
        Assert.True(Game.Until(() => Game.Shown("Dialog1") != null, 10));
        Location l = Location.current;
        FirstFightZone z = l.firstFight;
        Assert.True(Program.Click("Dialog1Close"));
        Game.TakeSword();
        Assert.True(Game.Until(() => Game.Shown("SwordHelpMessage") != null, 1));
        Assert.True(Program.Click("SwordHelpMessageOk"));
        Program.Press(KeyCode.Escape);
        // Puts the sword on through the menu's weapons screen, then continues the game.
        foreach (string button in new[] { "Weapons", "Sword1", "PutOn1", "Continue" }) Assert.True(Program.Click(button));
        foreach (string help in new[] { "HelpMove", "HelpJump", "HelpRoll", "HelpMenu" })
        {
            // LeftArrow is set again on each round, so the hero keeps walking west until the next
            // help message shows, which is then clicked away.
            Input.SetKey(KeyCode.LeftArrow, true);
            Assert.True(Game.Until(() => Game.Shown(help + "Message") != null, 15), help);
            Assert.True(Program.Click(help + "MessageOk"));
        }
        // When the first ghoul appears, the fight scene has begun; the key is released and control
        // must already be taken from the hero.
        Assert.True(Game.Until(() => z.ghoul_1.activeSelf, 5));
        Input.SetKey(KeyCode.LeftArrow, false);
        Assert.False(l.controller.ControlOn);
        Assert.True(Game.Until(() => z.dialogue_1.activeSelf, 5));
        // The dialogue's button makes the ghoul aggressive and gives control back.
        Assert.True(Program.Click("FirstFightGo"));
        Assert.True(z.ghoul_1.GetComponent<GhoulCont>().agr && l.controller.ControlOn);
        Assert.True(z.ghoul_1.transform.position.x > l.hero.transform.position.x);
        float x = l.hero.transform.position.x;
        Program.Hold(KeyCode.RightArrow, 2);
        // Holding right for 2 s may move the hero at most 20 units east.
        Assert.InRange(l.hero.transform.position.x, x, x + 20);

        GameObject[] three = { z.ghoul_1, z.ghoul_2, z.toxic };
        for (int i = 0; i < 200 && Array.Exists(three, e => e.GetComponent<EnemyStats>().health > 0); i++)
        {
            // Targets the first active enemy still alive, or ghoul_1 when none is active yet.
            GameObject e = Array.Find(three, g => g.activeSelf && g.GetComponent<EnemyStats>().health > 0) ?? z.ghoul_1;
            KeyCode way = e.transform.position.x > l.hero.transform.position.x ? KeyCode.RightArrow : KeyCode.LeftArrow;
            Input.SetKey(way, true);
            // Walks toward the target until within 2.5 units or 1 s has passed, then releases the
            // key and attacks with G. The loop stops when all three are dead, or after 200 rounds.
            Game.Until(() => Math.Abs(e.transform.position.x - l.hero.transform.position.x) < 2.5f, 1);
            Input.SetKey(way, false);
            Program.Press(KeyCode.G);
            Program.Wait(0.3f);
        }
        // Each enemy must be dead and above y 0.
        Assert.All(three, e => Assert.True(e.GetComponent<EnemyStats>().health <= 0 && e.transform.position.y > 0));
        // The fight's end shows trans_1 and opens the lattice, whose animator flag Closed is
        // false.
        Assert.True(z.trans_1.activeSelf && !z.lattice.GetComponent<Animator>().GetBool("Closed"));
        Assert.Empty(Runtime.errors);
    }
}

public class StoryTriggerTests
{
    [Fact]
    public void HelpAndDialogueShowOnceAndStayDoneOnceSaved()
    {
        Game.Fresh();
        // Sound is on so that helpSound appears in the played log.
        PlayerPrefs.SetInt("Sound", 1);
        GameObject help = null, talk = null;
        Location l = StoryScene.Load(x =>
        {
            help = x.HelpTrigger("HelpWalk", 3, "Стрелки - ходьба", "Arrows walk");
            talk = x.DialogueTrigger("TalkGuard", 6, "Стой!", "Halt!");
        });
        // Walking 0.3 s reaches the help trigger, which hides itself, shows its message, pauses
        // the game and plays helpSound; Ok resumes the game.
        StoryScene.Walk(0.3f);
        GameObject message = help.GetComponent<helpTrigger>().messageObj;
        Assert.True(message.activeSelf && !help.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains(AudioSource.played, s => s.clip == l.controller.helpSound);
        Assert.True(Program.Click("HelpWalkMessageOk"));
        Assert.Equal(1, Time.timeScale);

        StoryScene.Walk(0.2f);
        // The dialogue trigger takes control and hides the controls, so holding right must leave x
        // unchanged to one decimal place.
        Assert.True(talk.GetComponent<dialogueTrigger>().dialogueObject.activeSelf && !talk.activeSelf);
        Assert.False(l.controller.ControlOn || l.canv.ControlObject.activeSelf);
        float x0 = l.hero.transform.position.x;
        StoryScene.Walk(0.3f);
        Assert.Equal(x0, l.hero.transform.position.x, 1);
        Assert.True(Program.Click("TalkGuardDialogueClose"));
        Assert.True(l.controller.ControlOn);

        l.savePoint.save(false);
        // The same triggers, rebuilt after the save, must start inactive and marked done.
        StoryScene.Load(x =>
        {
            help = x.HelpTrigger("HelpWalk", 3, "Стрелки - ходьба", "Arrows walk");
            talk = x.DialogueTrigger("TalkGuard", 6, "Стой!", "Halt!");
        });
        Assert.False(help.activeSelf || talk.activeSelf);
        Assert.True(help.GetComponent<PlotObject>().isTrue && talk.GetComponent<PlotObject>().isTrue);
        Assert.Empty(Runtime.errors);
    }

    // 1 kick down, 2 double jump, 3 frost resistance, 4 high jump.
    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    public void SkillLearntIsSavedAndKnownAgain(int skill)
    {
        GetSkill s = null;
        // The skill is already granted while its paused message shows, and after the save and
        // reload the trigger is off and the same skill is known again.
        Location l = StoryScene.Fresh(x => s = x.SkillTrigger("SkillPlace", 3, skill));
        StoryScene.Walk(0.3f);
        Assert.True(s.messageObj.activeSelf);
        Assert.Equal(0, Time.timeScale);
        AssertSkills(l, skill);
        Program.Click("SkillPlaceMessageOk");
        l.savePoint.save(false);

        l = StoryScene.Load(x => s = x.SkillTrigger("SkillPlace", 3, skill));
        Assert.False(s.gameObject.activeSelf);
        AssertSkills(l, skill);
        Assert.Empty(Runtime.errors);
    }

    /// <summary>
    /// Exactly the learnt skill's flag and canvas button must be set; for skill 3, both arrays must
    /// equal { false, false, true, false }.
    /// </summary>
    static void AssertSkills(Location l, int skill)
    {
        HeroController c = l.controller;
        Assert.Equal(new[] { skill == 1, skill == 2, skill == 3, skill == 4 },
            new[] { c.kickDownSkill, c.DoubleJumpSkill, c.FrostResistanceSkill, c.HighJumpSkill });
        Assert.Equal(new[] { skill == 1, skill == 2, skill == 3, skill == 4 },
            new[] { l.canv.KickDownSkill_Button.interactable, l.canv.DoubleJumpSkill_Button.interactable,
                l.canv.FrostResistanceSkill_Button.interactable, l.canv.HighJumpSkill_Button.interactable });
    }

    [Fact]
    public void SwordHelpFollowsThePickUpButNotInNewGamePlus()
    {
        Game.Fresh();
        // With SwordHelp deleted, the sword help is not yet done, so taking the sword shows it
        // within 0.5 s, marks it done and pauses the game.
        PlayerPrefs.DeleteKey("SwordHelp");
        getSwordHelp h = StoryScene.Load().swordHelp;
        Game.TakeSword();
        Program.Wait(0.5f);
        Assert.True(h.message.activeSelf && !h.gameObject.activeSelf && h.GetComponent<PlotObject>().isTrue);
        Assert.Equal(0, Time.timeScale);

        Game.Fresh();
        PlayerPrefs.DeleteKey("SwordHelp");
        // In NG+ 2 the same pickup shows no help and the game keeps running.
        PlayerPrefs.SetInt("NG+", 2);
        h = StoryScene.Load().swordHelp;
        Game.TakeSword();
        Program.Wait(0.5f);
        Assert.False(h.message.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.Empty(Runtime.errors);
    }

    [Fact]
    public void RatingRequestAsksOnceAndRatingOpensTheStorePage()
    {
        ReqRate other = null;
        ReqRate r = null;
        StoryScene.Fresh(x =>
        {
            other = x.RateRequest("RateLater", 40);
            // The first request is linked to the later one. Reaching the first shows the request,
            // pauses the game, hides both triggers and writes RateFirst at once.
            r = x.RateRequest("RateFirst", 3, other.gameObject);
        });
        StoryScene.Walk(0.3f);
        Assert.True(r.request.activeSelf && !r.gameObject.activeSelf && !other.gameObject.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.True(PlayerPrefs.HasKey("RateFirst"));

        // Console output is captured, because the Rate click is seen through the OpenURL line it
        // prints; the click also sets Rated to 1 and resumes the game.
        TextWriter was = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try { Program.Click("Rate"); }
        finally { Console.SetOut(was); }
        Assert.Contains("OpenURL https://store.example/apps/details?id=com.gamesstudio.game", printed.ToString());
        Assert.Equal(1, PlayerPrefs.GetInt("Rated"));
        Assert.Equal(1, Time.timeScale);
        Assert.Empty(Runtime.errors);
    }

    [Theory]
    [InlineData("RateFirst")]
    [InlineData("Rated")]
    [InlineData("NG+")]
    public void RatingRequestIsNotMadeAgain(string key)
    {
        Game.Fresh();
        // Any of RateFirst, Rated or NG+ in the prefs keeps the request trigger off from the first
        // frame.
        PlayerPrefs.SetInt(key, 2);
        ReqRate r = null;
        StoryScene.Load(x => r = x.RateRequest("RateFirst", 3));
        Assert.False(r.gameObject.activeSelf);
    }

    /// <summary>
    /// shown null means both objects keep their starting state, the Bridge active and the Ferry
    /// inactive, because the saved plot is present while the object acts only on its absence.
    /// </summary>
    [Theory]
    [InlineData(false, false, true, true)]
    [InlineData(false, true, true, false)]
    [InlineData(true, false, false, true)]
    [InlineData(true, false, true, null)]
    public void PlotObjectsFollowTheSavedPlot(bool ifPlotIsNotHas, bool offObjects, bool saved, bool? shown)
    {
        Game.Fresh();
        if (saved) PlayerPrefs.SetInt("BridgeBuilt", 1);
        GameObject first = null, last = null;
        StoryScene.Load(x =>
        {
            var a = Build.Add<activePlotObjects>(Build.Obj("BridgePlot", x.roomObjects));
            a.plotName = "BridgeBuilt";
            a.IfPlotIsNotHas = ifPlotIsNotHas;
            a.offObjects = offObjects;
            a.obj_1 = first = Build.Obj("Bridge", x.roomObjects);
            a.obj_10 = last = Build.Obj("Ferry", x.roomObjects);
            last.SetActive(false);
        });
        // Only obj_1 and obj_10 are filled, so the first and last slots are the ones checked.
        Assert.Equal(shown ?? true, first.activeSelf);
        Assert.Equal(shown ?? false, last.activeSelf);
        Assert.Empty(Runtime.errors);
    }

    [Fact]
    public void RandomHelpShowsOneOfItsFirstHelps()
    {
        // 30 RandomHelp objects, each with 4 tips built inactive and numberOfHelps 3. Each must
        // show exactly one tip, and across all 30 only the first three may show.
        var helps = new GameObject[30][];
        StoryScene.Fresh(x =>
        {
            for (int i = 0; i < helps.Length; i++)
            {
                var r = Build.Add<RandomHelp>(Build.Obj("Tips" + i, x.canvas));
                r.numberOfHelps = 3;
                r.helps = helps[i] = new GameObject[4];
                for (int j = 0; j < 4; j++) r.helps[j] = Build.Ui<Image>("Tip" + j, r.gameObject, false).gameObject;
            }
        });
        var seen = new bool[4];
        foreach (GameObject[] h in helps)
        {
            Assert.Single(Array.FindAll(h, o => o.activeSelf));
            seen[Array.FindIndex(h, o => o.activeSelf)] = true;
        }
        Assert.Equal(new[] { true, true, true, false }, seen);
    }
}

public class CutsceneTests
{
    // Moriat's scene at the end: the hero is stopped, the camera looks on, the hero runs up,
    // they talk; then Moriat runs off and New Game+ is offered.
    [Fact]
    public void MoriatsSceneEndsByOfferingNewGamePlus()
    {
        moriatProlog m = null;
        Location l = StoryScene.Fresh(x =>
        {
            // The ghoul is switched off for the cutscene; the scene object takes control at once
            // and marks its PlotObject done.
            x.ghoul.SetActive(false);
            m = x.MoriatScene(20).GetComponent<moriatProlog>();
        });
        Assert.False(l.controller.ControlOn);
        Assert.True(m.GetComponent<PlotObject>().isTrue);
        Program.Wait(1);
        // After 1 s the camera stops following the hero, and its follow object is at x 12.
        Assert.False(l.controller.camFollow);
        Assert.Equal(12, l.controller.camFollowObject.transform.position.x, 1);
        // By 3.6 s the hero's DialogueRun is set, and by 4.6 s he stands between x 4 and 4.7 with
        // dialogue_1 shown.
        Program.Wait(2.6f);
        Assert.True(l.hero.GetComponent<Animator>().GetBool("DialogueRun"));
        Program.Wait(1);
        Assert.InRange(l.hero.transform.position.x, 4, 4.7f);
        Assert.True(m.dialogue_1.activeSelf);

        // The animation events are called in order: within 1.7 s Moriat runs past x 85 and is
        // switched off, and the New Game+ button with dialogue_2 replaces nonNGbutton.
        m.moriatRotLeft();
        m.Mor_1_End();
        Program.Wait(1.7f);
        Assert.True(m.moriat.transform.position.x > 85);
        Assert.False(m.moriat.activeSelf || m.nonNGbutton.activeSelf);
        Assert.True(m.NGbutton.activeSelf && m.dialogue_2.activeSelf);
        // camHero gives the camera back to the hero.
        m.camHero();
        Assert.True(l.controller.camFollow);
        Assert.Empty(Runtime.errors);
    }

    [Fact]
    public void ArtagisSceneRunsItsStepsAndCloses()
    {
        morArtLeo a = null;
        Location l = StoryScene.Fresh(x =>
        {
            x.ghoul.SetActive(false);
            a = x.ArtagisScene(10);
        });
        Animator hero = l.hero.GetComponent<Animator>(), own = a.GetComponent<Animator>();
        Assert.False(l.controller.ControlOn);
        // Within 1.8 s the hero has stopped running, stands between x 5 and 5.7, and dialogue_1 is
        // shown.
        Program.Wait(1.8f);
        Assert.True(a.dialogue_1.activeSelf);
        Assert.False(hero.GetBool("DialogueRun"));
        Assert.InRange(l.hero.transform.position.x, 5, 5.7f);

        // Calls the scene's animation events in order. Punch and TP are set on its animator, and
        // dialogues 2 and 3 show.
        a.artagisRotLeft();
        a.DIALOG_2();
        a.PUNCH();
        a.TP();
        a.DIALOG_3();
        Assert.True(own.enabled && own.GetBool("Punch") && own.GetBool("TP") && a.dialogue_2.activeSelf && a.dialogue_3.activeSelf);
        // RUN_2 carries the hero to between x 25 and 25.7 within 1.5 s.
        a.RUN_2();
        Program.Wait(1.5f);
        Assert.InRange(l.hero.transform.position.x, 25, 25.7f);
        // Within 2.1 s, END shows dialogue_4, gives the camera back to the hero and switches the
        // scene object off, while its animator keeps Run set.
        a.END();
        Program.Wait(2.1f);
        Assert.True(a.dialogue_4.activeSelf && l.controller.camFollow && !a.gameObject.activeSelf);
        Assert.True(own.GetBool("Run"));
        Assert.Empty(Runtime.errors);
    }

    [Fact]
    public void PrologueScreenEventsMoveTheCameraAndSound()
    {
        Game.Fresh();
        PlayerPrefs.SetInt("Sound", 1);
        Location l = StoryScene.Load();
        PrologScreen s = l.prolog.background.GetComponent<PrologScreen>();
        // camScreenPos clears all three follow flags and puts the camera at camPos.
        s.camScreenPos();
        Assert.False(l.controller.camFollow || l.controller.camFollowX || l.controller.camFollowY);
        Assert.Equal(s.camPos.position, l.cam.transform.position);
        // The flash and storm clips must be logged in that order.
        s.flashSound();
        s.StormSound();
        Assert.Equal(new[] { "flash", "storm" }, AudioSource.played.FindAll(p => p.clip == s.flash || p.clip == s.storm).ConvertAll(p => p.clip.name));
        // camHeroPos turns following back on and centres the camera on centerHero at z -42.
        s.camHeroPos();
        Assert.True(l.controller.camFollow && l.controller.camFollowX && l.controller.camFollowY);
        Assert.Equal(new Vector3(l.stats.centerHero.position.x, l.stats.centerHero.position.y, -42), l.cam.transform.position);
        s.dialog_2();
        Assert.True(s.Dialog_2.activeSelf);
        Assert.Empty(Runtime.errors);
    }
}
