using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// What the equipment tests share: the catalogue's pieces, the menu opened as the player does,
// the texts it shows, and the system language set for a while.
public static class EquipmentKit
{
    public static Equipment Piece(GameObject g)
    {
        return g.GetComponent<Equipment>();
    }

    public static ItemScript Item(Location l, int i)
    {
        return l.items[i].GetComponent<ItemScript>();
    }

    // Opened, then put on in set 1 or set 2 as the put-on button does.
    public static Equipment PutOn(Location l, GameObject piece, bool set1)
    {
        Equipment e = Piece(piece);
        e.open();
        // The set is chosen before equip, because equip puts the piece on in the chosen set.
        l.stats.equipNumberChose(set1);
        e.equip();
        return e;
    }

    // The menu opened with its key, once the start's menu has gone.
    public static void OpenMenu()
    {
        Program.Wait(0.3f);
        Program.Press(KeyCode.Escape);
    }

    public static string Text(string name)
    {
        GameObject g = Game.Shown(name);
        // Null when the object is not shown, so a test can assert that a text is absent.
        return g == null ? null : g.GetComponent<Text>().text;
    }

    public static Button Button(string name)
    {
        GameObject g = Game.Shown(name);
        return g == null ? null : g.GetComponent<Button>();
    }

    // The hero's stats that equipment changes.
    public static float[] Stats(Location l)
    {
        HeroStats s = l.stats;
        // Tests index this order directly: 2 is damage, 3 runes, 4 armour and 5 magic armour.
        return new[] { s.maxHealth, s.maxStamina, s.damage, s.runes, s.armor, s.mag };
    }

}
