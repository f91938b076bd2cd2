using System;
using UnityEngine;
using UnityEngine.UI;

// The story's parts of scene 1: the bestiary opened from the hero menu (the pages of every kind,
// host/EnemiesBestiary.cs, given their Russian names), New Game+ with its button, and the item
// indicator's text. Below them, the
// builders of the story's pieces that a location (host/Location1.cs ...) or a case places: the
// prologue, dialogues and their triggers, help messages, skills to learn, the rating request,
// the help after the sword and the music after a boss. Dialogue and message texts are written in Russian with their English text beside
// (EnglishText), as the scenes have them; their buttons do what the scenes' buttons do.
public partial class Location
{
    public NewGamePlus newGamePlus;
    public GameObject ngButton, nonNgButton;

    // The Russian names of the bestiary pages of the kinds in the room.
    public static readonly string[][] RussianNames =
    {
        new[] { "Ghoul", "Упырь" }
    };

    void MakeStory()
    {
        if (bestiary == null) bestiary = Build.Ui<Image>("Bestiary", canvas, false).gameObject;
        Build.Button("BestiaryOpen", canv.heroMenuObject, () => bestiary.SetActive(true));
        Build.Button("BestiaryBack", bestiary, () => bestiary.SetActive(false));

        newGamePlus = Build.Add<NewGamePlus>(canvas);
        newGamePlus.hero = hero;
        newGamePlus.Equipment = equipment;
        newGamePlus.Runes = runes;
        newGamePlus.items = items;
        newGamePlus.EnemyButtons = new GameObject[40];
        newGamePlus.trophy_1 = new GameObject[60];
        newGamePlus.trophy_2 = new GameObject[60];
        int k = 0;
        foreach (string name in Enemies.Kinds)
        {
            EnemyStats kind = Enemies.Page(this, name);
            var page = kind.bestiaryButton.GetComponent<EnemyBestiary>();
            foreach (string[] n in RussianNames)
                if (page.EngStateText == n[0]) page.stateText = n[1];
            newGamePlus.EnemyButtons[k] = kind.bestiaryButton.gameObject;
            newGamePlus.trophy_1[k] = kind.trophyText_1.gameObject;
            newGamePlus.trophy_2[k] = kind.trophyText_2.gameObject;
            k++;
        }
        // The trophy lines beyond the kinds' (kept out of sight).
        var others = Build.Obj("OtherTrophies", bestiary);
        others.SetActive(false);
        for (int i = k; i < 60; i++)
        {
            newGamePlus.trophy_1[i] = Blank(others, "Line" + i + "Trophy1");
            newGamePlus.trophy_2[i] = Blank(others, "Line" + i + "Trophy2");
        }

        canv.itemIndicatorText = Build.Text("ItemIndicatorText", canv.itemIndicator.gameObject);
    }

    static GameObject Blank(GameObject parent, string key)
    {
        var line = Build.Add<EnemyBestiary>(Build.Text(key, parent).gameObject);
        line.stateName = key;
        line.stateText = line.EngStateText = "";
        line.trophy = true;
        line.GetComponent<Text>().text = "???";
        return line.gameObject;
    }

    // A text written in Russian, with its English text beside.
    public static Text Translated(Text t, string ru, string en)
    {
        t.text = ru;
        Build.Add<EnglishText>(t.gameObject).englishText = en;
        return t;
    }

    // A plot object: its name is saved by the save point once it is true.
    public PlotObject Plot(GameObject o, string plotName)
    {
        var p = Build.Add<PlotObject>(o);
        p.plotName = plotName;
        Keep("plot_", o);
        return p;
    }

    // A dialogue on the canvas; its button ends it and gives the control back.
    public GameObject Dialogue(string name, string ru, string en)
    {
        var d = Build.Ui<Image>(name, canvas, false).gameObject;
        Translated(Build.Text(name + "Text", d), ru, en);
        Build.Button(name + "Close", d, () => { d.SetActive(false); canv.ControlObject.SetActive(true); controller.contOn(true); });
        return d;
    }

    // A help message on the canvas; the game stands still until its button.
    public GameObject Message(string name, string ru, string en)
    {
        var m = Build.Ui<Image>(name, canvas, false).gameObject;
        Translated(Build.Text(name + "Text", m), ru, en);
        Build.Button(name + "Ok", m, () => { m.SetActive(false); canv.ControlObject.SetActive(true); canv.time(1); });
        return m;
    }

    GameObject Trigger(string name, float x, float width)
    {
        var t = Build.Obj(name, roomObjects, x, 1);
        Build.Box(t, width, 4, true);
        return t;
    }

    public GameObject HelpTrigger(string plotName, float x, string ru, string en)
    {
        var t = Trigger(plotName, x, 1);
        Build.Add<helpTrigger>(t).messageObj = Message(plotName + "Message", ru, en);
        Plot(t, plotName);
        return t;
    }

    public GameObject DialogueTrigger(string plotName, float x, string ru, string en)
    {
        var t = Trigger(plotName, x, 1);
        Build.Add<dialogueTrigger>(t).dialogueObject = Dialogue(plotName + "Dialogue", ru, en);
        Plot(t, plotName);
        return t;
    }

    // A skill learnt where the hero steps: 1 kick down, 2 double jump, 3 frost resistance, 4 high jump.
    public GetSkill SkillTrigger(string plotName, float x, int skill)
    {
        var t = Trigger(plotName, x, 1);
        var s = Build.Add<GetSkill>(t);
        s.kickDown = skill == 1;
        s.DoubleJump = skill == 2;
        s.FrostResistance = skill == 3;
        s.HighJump = skill == 4;
        s.messageObj = Message(plotName + "Message", "Новый навык", "New skill");
        Plot(t, plotName);
        return s;
    }

    // The rating request; its buttons rate the game or put the request off.
    public ReqRate RateRequest(string reqName, float x, GameObject otherReq = null)
    {
        var r = Build.Add<ReqRate>(Trigger(reqName, x, 1));
        r.reqName = reqName;
        r.otherReq = otherReq;
        var panel = r.request = Build.Ui<Image>(reqName + "Panel", canvas, false).gameObject;
        Translated(Build.Text(reqName + "Text", panel), "Оцените игру", "Rate the game");
        Action close = () => { panel.SetActive(false); canv.ControlObject.SetActive(true); canv.time(1); };
        Build.Button("Rate", panel, () => { canv.REVIEV(); close(); });
        Build.Button("Later", panel, () => close());
        return r;
    }

    // The help shown once the sword is picked up.
    public getSwordHelp SwordHelp()
    {
        var o = Build.Obj("SwordHelp", roomObjects);
        var h = Build.Add<getSwordHelp>(o);
        h.sword = sword.gameObject;
        h.Hero = hero;
        h.message = Message("SwordHelpMessage", "Нажмите G, чтобы ударить мечом", "Press G to strike with the sword");
        Plot(o, "SwordHelp");
        return h;
    }

    // The trigger that a boss's death shows: the location's music again.
    public AfterBossMusic AfterBossMusic(float x)
    {
        var m = Build.Add<AfterBossMusic>(Trigger("AfterBossMusic", x, 2));
        m.cam = cam.GetComponent<AudioSource>();
        m.LocMusic = new AudioClip("afterBossMusic");
        return m;
    }

    // The prologue at the first start, with the on-screen control buttons it hides, the fog that blocks
    // the way, a box, four help triggers on the way that a new player walks (west from the start,
    // through the second room) and the first dialogue. The prologue's screen plays its clip while it
    // shows: the camera on the storm, the flash and the storm's sounds, a line of its own, the camera
    // back on the hero (PrologScreen's events).
    public Prolog Prologue()
    {
        var p = Build.Add<Prolog>(Build.Obj("Prolog", roomObjects));
        p.hero = hero;
        p.prologBlackBack = Build.Ui<Image>("PrologBlackBack", canvas, false).gameObject;
        p.background = Build.Ui<Image>("PrologBackground", canvas, false).gameObject;
        var screen = Build.Add<PrologScreen>(p.background);
        screen.hero = hero;
        screen.camPos = Build.Obj("PrologScreenCamPos", roomObjects, 0, 20).transform;
        screen.flash = new AudioClip("flash");
        screen.storm = new AudioClip("storm");
        var line = screen.Dialog_2 = Build.Ui<Image>("Dialog2", canvas, false).gameObject;
        Translated(Build.Text("Dialog2Text", line), "Гроза.", "A storm.");
        Build.Button("Dialog2Close", line, () => line.SetActive(false));
        var clip = Build.Add<EnemyClip>(p.background);
        clip.animator = Build.Add<Animator>(p.background);
        clip.events = new[] { "camScreenPos", "flashSound", "StormSound", "dialog_2", "camHeroPos" };
        clip.at = new[] { 0, 1.5f, 2.5f, 4, 7.5f };
        p.blockFog = Build.Obj("BlockFog", roomObjects, -20, 1);
        p.blockFog.SetActive(false);
        p.jumpArrow = Build.Ui<Image>("JumpArrow", canv.ControlObject).gameObject;
        p.rollButton = Build.Ui<Image>("RollButton", canv.ControlObject).gameObject;
        p.attackButton = Build.Ui<Image>("AttackButton", canv.ControlObject).gameObject;
        p.heroMenuButton = Build.Ui<Image>("HeroMenuButton", canv.ControlObject).gameObject;
        p.mapButton = Build.Ui<Image>("MapButton", canv.ControlObject).gameObject;
        p.switchButton = Build.Ui<Image>("SwitchButton", canv.ControlObject).gameObject;
        p.box_13 = Build.Obj("Box13", roomObjects, 15, 1);
        p.helpTrg_1 = HelpTrigger("HelpMove", -2, "Стрелки - ходьба", "Arrows walk");
        p.helpTrg_2 = HelpTrigger("HelpJump", -30, "Пробел - прыжок", "Space jumps");
        p.helpTrg_4 = HelpTrigger("HelpRoll", -192, "Shift - перекат", "Shift rolls");
        p.helpTrg_5 = HelpTrigger("HelpMenu", -210, "Esc - меню героя", "Esc opens the hero menu");
        p.Dialog_1 = Dialogue("Dialog1", "Где я?", "Where am I?");
        return p;
    }
}
