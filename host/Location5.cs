using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Scene 5, the Bridge, the last location: what it holds (see host/Locations.cs). Two elite
// warriors in a fight zone; Moriat in his room, whose fight the answer to his talk starts; the
// scene of Moriat, Artagis and Leo before Artugis; Artugis and the wild hunter; three levers that
// move the final boulder, behind it the rune extractor; last the rune of Moriat, drawn out of him
// by the extractor, whose death ends the story (the talk, the cliff, the titles), saves and opens
// the boss rush. Once it is dead, Moriat's scene near the start offers New Game+. A wall ends
// the location.
public partial class Location
{
    void Location5()
    {
        length = 1200;
        // Moriat's scene after the end (moriatProlog), switched on once the rune is dead.
        var plot = Build.Add<activePlotObjects>(Build.Obj("AfterTheEnd", level));
        plot.plotName = "MoriatRune";
        plot.obj_1 = MoriatScene(60);
        plot.obj_1.SetActive(false);

        var zone = Enemies.Zone(this, "EliteZone", 120, Enemy(Enemies.EliteWar, 140), Enemy(Enemies.EliteExec, 160));
        Keep("FightZone_", zone.gameObject);

        // In New Game+ a box with a strong heal rune stands before Moriat.
        Build.Add<NGplusObj>(LootBox("HealRuneBox", "Box_5_1", level, 230, Pickup(StrongHealRune, 230, 0.5f)).gameObject).NG_Number = 1;

        // Moriat's talk after his fall; its button gives the control back.
        GameObject moriat = Enemies.Moriat(this, 300);
        GameObject after = moriat.GetComponent<MoriatCont>().afterDialogue;
        Build.Button("MoriatAfterClose", after, () => { after.SetActive(false); canv.ControlObject.SetActive(true); controller.contOn(true); });

        ArtagisScene(400);
        SaveAt(455);
        Boss(Enemies.Artugis, 560);
        SaveAt(662);
        Boss(Enemies.WildHunger, 760);

        HelpTrigger("HelpLevers", 875, "Рычаги сдвинут валун", "The levers move the boulder");
        FinalBoulder(940, 890, 905, 920);
        // The rune extractor, in a box: the item that Moriat's talks look for.
        LootBox("ExtractorBox", "Box_5_2", level, 970, Pickup(Extractor, 970, 0.5f));

        RuneExtractor();
        SaveAt(990);
        MoriatRuneRoom(Boss(Enemies.MoriatRune, 1100));
    }

    // A dialogue of a scene; its button ends it and plays the scene's next step.
    GameObject SceneDialogue(string name, string ru, string en, Action next)
    {
        var d = Build.Ui<Image>(name, canvas, false).gameObject;
        Translated(Build.Text(name + "Text", d), ru, en);
        Build.Button(name + "Next", d, () => { d.SetActive(false); next(); });
        return d;
    }

    // Moriat's scene (moriatProlog): the hero is stopped, Moriat shows himself, the hero runs up
    // and they talk; Moriat runs off and the hero menu's New Game+ opens. Its plot is not kept:
    // the scene (and the offer) comes back at each start after the end.
    public GameObject MoriatScene(float x)
    {
        var t = Build.Obj("MoriatScene", roomObjects, x, 1);
        Build.Box(t, 40, 4, true);
        var m = Build.Add<moriatProlog>(t);
        Build.Add<PlotObject>(t).plotName = "MoriatScene";
        m.hero = hero;
        m.moriat = Build.Obj("MoriatAtTheEnd", roomObjects, x + 10, 1);
        Build.Add<Animator>(m.moriat);
        m.camPos = Build.Obj("MoriatCamPos", t, x - 8, 3).transform;
        m.dialogue_1 = SceneDialogue("MoriatDialogue1", "Ты опоздал.", "You are late.", () => { m.moriatRotLeft(); m.Mor_1_End(); });
        m.dialogue_2 = SceneDialogue("MoriatDialogue2", "Он ушёл.", "He is gone.", () =>
        {
            canv.ControlObject.SetActive(true);
            controller.contOn(true);
            m.camHero();
        });
        m.nonNGbutton = nonNgButton;
        m.NGbutton = ngButton;
        return t;
    }

    // The scene of Moriat, Artagis and Leo (morArtLeo): the hero runs up, they talk, Artagis
    // strikes and goes, the hero runs on and Moriat runs off. Each answer plays the next step.
    public morArtLeo ArtagisScene(float x)
    {
        var t = Build.Obj("ArtagisScene", roomObjects, x, 1);
        Build.Box(t, 20, 4, true);
        Build.Add<Animator>(t).enabled = false;
        var a = Build.Add<morArtLeo>(t);
        Plot(t, "ArtagisScene");
        a.hero = hero;
        a.moriat = Build.Obj("MoriatWithArtagis", roomObjects, x + 4, 1);
        a.Artagis = Build.Obj("Artagis", roomObjects, x + 6, 1);
        a.camPos = Build.Obj("ArtagisCamPos", t, x + 2, 3).transform;
        a.dialogue_1 = SceneDialogue("ArtagisDialogue1", "Артагис!", "Artagis!", () => { a.artagisRotLeft(); a.DIALOG_2(); });
        a.dialogue_2 = SceneDialogue("ArtagisDialogue2", "Стой.", "Stop.", () => { a.PUNCH(); a.TP(); a.DIALOG_3(); });
        a.dialogue_3 = SceneDialogue("ArtagisDialogue3", "Беги.", "Run.", () => { a.RUN_2(); a.END(); });
        a.dialogue_4 = Dialogue("ArtagisDialogue4", "Он ушёл.", "He is gone.");
        return a;
    }

    // The final boulder across the way (FinalBoulder, its plot kept) and its three levers: two
    // struck with the weapon, the last one walked into. Its clip rolls it out of the way once the
    // third lever is pulled (its animator on).
    void FinalBoulder(float x, params float[] levers)
    {
        GameObject b = Build.Obj("FinalBoulder", level, x, 10);
        var stone = Build.Box(b, 2, 24);
        var clip = Build.Add<EnemyClip>(b);
        clip.animator = Build.Add<Animator>(b);
        clip.animator.enabled = false;
        clip.hitbox = stone;
        Build.Add<FinalBoulder>(b);
        Plot(b, "FinalBoulder");
        for (int i = 0; i < levers.Length; i++)
        {
            var lever = Piece<LeverScript>("Lever_5_" + (i + 1), level, levers[i]);
            lever.leverName = lever.name;
            lever.wall = Build.Obj(lever.name + "Wall", level, levers[i], 1);
            Build.Add<Animator>(lever.wall).enabled = false;
            lever.finalBould = b;
            lever.enterActive = i == levers.Length - 1;
            lever.cycleTime = 0.12f;
            Keep("lever_", lever.gameObject);
        }
    }

    // The rune extractor: the hero's clip that MoriatAgr.START plays ("Extractor") shoots its
    // missile (runeEXTshot), which flies on until it meets Moriat and draws his rune out.
    void RuneExtractor()
    {
        var m = Build.Prefab("RuneExtractorMissile");
        Build.Box(m, 1, 0.5f, true);
        Build.Add<Rigidbody2D>(m).bodyType = RigidbodyType2D.Kinematic;
        Build.Add<ObjectMove>(m).speedX = 30;
        var missile = Build.Add<runeExtractorMissile>(m);
        missile.destrEffect = Build.Prefab("RuneExtractorBurst");
        Build.Add<EffectClip>(missile.destrEffect).length = 0.5f;
        Build.FillAssets(missile);
        var gone = Build.Add<ObjDestroy>(m);
        gone.timeToDestroy = 2;
        gone.TimerOn = true;
        controller.runeExtractorMissile = m;
        controller.runeExtractorMissileSpawn = Build.Obj("RuneExtractorSpawn", hero, 1, 1.2f).transform;
        var clip = Build.Add<EnemyClip>(hero);
        clip.animator = hero.GetComponent<Animator>();
        clip.state = "Extractor";
        clip.events = new[] { "runeEXTshot" };
        clip.at = new[] { 0.5f };
    }

    // The rune's room: Moriat stands in it (his body meets the extractor's missile); his talk
    // there, with the rune extractor (the same item as in his own room), is answered by using it
    // (MoriatAgr.START). After the rune's death each step of the end goes on at the answer: the
    // talk to the cliff (TOCLIFF), the cliff to the titles (MorRotLeft, Titles), the last notice
    // to the main menu.
    void MoriatRuneRoom(GameObject rune)
    {
        var m = rune.GetComponent<MoriatRuneCont>();
        m.Moriat.tag = "Enemy";
        Build.Box(m.Moriat, 1.5f, 2);
        MoriatAgr agr = Runtime.Objects.Select(g => g.GetComponent<MoriatAgr>()).First(a => a != null && a.MoriatRune == rune);
        agr.extractorScript = items[Extractor];
        GameObject talk = agr.dialogueWithExt;
        Build.Button("MoriatExtract", talk, () => { talk.SetActive(false); agr.START(); });
        Build.Button("ToCliff", m.dialogue, () => { m.dialogue.SetActive(false); m.TOCLIFF(); });
        Build.Button("ToTitles", m.cliffDialog, () => { m.cliffDialog.SetActive(false); m.MorRotLeft(); m.Titles(); });
        Build.Button("ToMainMenu", m.confirm, () => canv.loadScen(Scenes.Menu));
    }
}
