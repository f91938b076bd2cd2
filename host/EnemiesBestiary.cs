using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// Each kind's page in the bestiary that the death of one of its enemies opens
// (EnemyStats.bestiaryButton, a button carrying EnemyBestiary with its text, and the kind's health
// and exp) and the two trophy lines (trophyText_1, trophyText_2), kept on an inactive bestiary
// panel of the game canvas, one page a kind. They open under the keys that EnemyStats.enemySave
// saves and enemyLoad reads. The panel holds the page of every kind of the game, as the game's
// canvas does: those of the other locations' kinds stay closed until their keys are had.
public partial class Location
{
    public GameObject bestiary;
    public Dictionary<string, EnemyStats> pages = new Dictionary<string, EnemyStats>();
}

public static partial class Enemies
{
    // The kinds whose death opens their page, in every location.
    public static readonly string[] Kinds =
    {
        "Ghoul", "Toxic", "Berserk", "Archer", "Citizen", "Arachnid", "Maneater",
        "Dissected", "Reaper", "Werewolf", "Smasher", "Fencer", "WarGolem", "Exper", "Champ", "Illusion",
        "Slug", "Hornet", "LghtTotem", "LghSpirit", "SwampGuard", "FireMage", "FireGolem", "Giant", "SwampMon", "StoneGuards",
        "IceCreature", "IceSpirit", "IceDog", "IceFear", "Frostbitten", "EliteMage", "Crazy", "IceMonster", "Geldar",
        "EliteWar", "EliteExec", "Artugis", "WildHunger", "MoriatRune"
    };

    static void Bestiary(Location l, EnemyStats es, string name)
    {
        EnemyStats kind = Page(l, name, es);
        es.bestiaryButton = kind.bestiaryButton;
        es.trophyText_1 = kind.trophyText_1;
        es.trophyText_2 = kind.trophyText_2;
    }

    // The kind's page, made once: the kind's numbers (an object of its own, off, as the enemy's
    // prefab is: the enemy's own health goes down) hold its button and trophy lines, and the
    // health and exp of the first enemy of the kind built here (es; none for another location's).
    public static EnemyStats Page(Location l, string name, EnemyStats es = null)
    {
        EnemyStats kind;
        if (!l.pages.TryGetValue(name, out kind))
        {
            if (l.bestiary == null) l.bestiary = Build.Ui<Image>("Bestiary", l.canvas, false).gameObject;
            var button = Build.Ui<Button>("Bestiary" + name, l.bestiary);
            button.interactable = false;
            var page = Build.Add<EnemyBestiary>(button.gameObject);
            page.button = true;
            page.stateName = "Bestiary" + name;
            page.buttonText = Build.Text("Bestiary" + name + "Text", button.gameObject);
            page.buttonText.text = "???";
            page.stateText = page.EngStateText = name;
            var numbers = Build.Obj(name + "Numbers", button.gameObject);
            numbers.SetActive(false);
            kind = l.pages[name] = Build.Add<EnemyStats>(numbers);
            kind.bestiaryButton = button;
            kind.trophyText_1 = Trophy(l, name + "Trophy1");
            kind.trophyText_2 = Trophy(l, name + "Trophy2");
        }
        if (es == null || kind.health != 0) return kind;
        kind.health = es.health;
        kind.giveExp = es.giveExp;
        kind.health_NG_Multiplier = es.health_NG_Multiplier;
        kind.Exp_NG_Multiplier = es.Exp_NG_Multiplier;
        GameObject b = kind.bestiaryButton.gameObject;
        Build.Add<enemyHealthExp>(Build.Text("Bestiary" + name + "Health", b).gameObject).enemyPrefab = kind.gameObject;
        var exp = Build.Add<enemyHealthExp>(Build.Text("Bestiary" + name + "Exp", b).gameObject);
        exp.enemyPrefab = kind.gameObject;
        exp.health = false;
        return kind;
    }

    static Text Trophy(Location l, string name)
    {
        var t = Build.Text(name, l.bestiary);
        t.text = "???";
        var line = Build.Add<EnemyBestiary>(t.gameObject);
        line.trophy = true;
        line.stateName = name;
        line.stateText = line.EngStateText = name;
        return t;
    }
}
