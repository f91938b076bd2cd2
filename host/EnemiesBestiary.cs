using UnityEngine;
using UnityEngine.UI;

// Each enemy's page in the bestiary that its death opens (EnemyStats.bestiaryButton, a button
// carrying EnemyBestiary with its text, and the kind's health and exp) and the two trophy lines
// (trophyText_1, trophyText_2), kept on an inactive bestiary panel of the game canvas. They open under the keys that
// EnemyStats.enemySave saves and enemyLoad reads.
public partial class Location
{
    public GameObject bestiary;
}

public static partial class Enemies
{
    static void Bestiary(Location l, EnemyStats es, string name)
    {
        if (l.bestiary == null) l.bestiary = Build.Ui<Image>("Bestiary", l.canvas, false).gameObject;
        es.bestiaryButton = Build.Ui<Button>("Bestiary" + name, l.bestiary);
        es.bestiaryButton.interactable = false;
        var page = Build.Add<EnemyBestiary>(es.bestiaryButton.gameObject);
        page.button = true;
        page.stateName = "Bestiary" + name;
        page.buttonText = Build.Text("Bestiary" + name + "Text", es.bestiaryButton.gameObject);
        page.buttonText.text = "???";
        page.stateText = page.EngStateText = name;
        // The page's health and exp of the kind (enemyHealthExp), read from the kind's numbers (an
        // object of their own, off, as the enemy's prefab is: the enemy's own health goes down).
        var kind = Build.Obj(name + "Numbers", es.bestiaryButton.gameObject);
        kind.SetActive(false);
        var numbers = Build.Add<EnemyStats>(kind);
        numbers.health = es.health;
        numbers.giveExp = es.giveExp;
        numbers.health_NG_Multiplier = es.health_NG_Multiplier;
        numbers.Exp_NG_Multiplier = es.Exp_NG_Multiplier;
        Build.Add<enemyHealthExp>(Build.Text("Bestiary" + name + "Health", es.bestiaryButton.gameObject).gameObject).enemyPrefab = kind;
        var exp = Build.Add<enemyHealthExp>(Build.Text("Bestiary" + name + "Exp", es.bestiaryButton.gameObject).gameObject);
        exp.enemyPrefab = kind;
        exp.health = false;
        es.trophyText_1 = Trophy(l, name + "Trophy1");
        es.trophyText_2 = Trophy(l, name + "Trophy2");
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
