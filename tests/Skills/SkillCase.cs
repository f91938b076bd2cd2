using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// A skill case in the first location: the ghoul sent away, a target enemy a few steps ahead
// of the hero, and a weapon and its rune put on as the equipment panel does.
public class SkillCase
{
    public readonly Location l;
    public readonly GameObject target;

    public SkillCase()
    {
        l = Game.Location();
        // With the ghoul gone, only the target can be hurt by a cast.
        l.ghoul.SetActive(false);
        // The target's health is 10000, the figure the damage test subtracts from, so no cast
        // kills it.
        target = Enemies.Body(l, "Target", 5, 1, 10000, 0);
    }

    public SkillCase(Equipment.weapType weapon, string rune = null, int level = 3) : this()
    {
        PutOn(weapon, rune, level, true);
        Program.Run(1);
    }

    // Puts a weapon (and a rune at that level) on in the first or the second set.
    public void PutOn(Equipment.weapType weapon, string rune, int level, bool first)
    {
        Equipment w = l.equipment.Select(e => e.GetComponent<Equipment>()).First(e => e.WeaponType == weapon);
        w.attackSpeed = 4; // a quick one
        // The set is chosen before open and equip so that the weapon lands in that set.
        l.stats.equipNumberChose(first);
        w.open();
        w.equip();
        // Without a rune, only the weapon is put on.
        if (rune == null) return;
        Equipment r = Rune(rune).GetComponent<Equipment>();
        r.GetComponent<runeScript>().runeLevel = level;
        r.open();
        r.equip();
    }

    public runeScript Rune(string name)
    {
        // l.runes follows the order of RuneNames. A name not in that list gives index -1, and the
        // lookup throws.
        return l.runes[Array.IndexOf(Location.RuneNames, name)].GetComponent<runeScript>();
    }

    // Presses the skill's key and runs the cast to its end.
    public void Cast(KeyCode key)
    {
        Program.Press(key);
        // The 200-frame cap keeps a cast that never clears UseMagic from hanging the test.
        for (int i = 0; i < 200 && l.controller.UseMagic; i++) Program.Run(1);
    }

    public float health
    {
        get { return target.GetComponent<EnemyStats>().health; }
    }

    // Runs until the target has been hurt, at most that long; says whether it was.
    public bool HurtWithin(float seconds)
    {
        float full = target.GetComponent<EnemyStats>().maxHealth;
        // The frame count is seconds / Runtime.Step, e.g. 2 s at a step of 0.02 is 100 frames. The
        // loop stops at the first frame the target has lost health.
        for (int i = 0; i < seconds / Runtime.Step && health == full; i++) Program.Run(1);
        return health < full;
    }

    public static int Count(string name)
    {
        return Runtime.Objects.Count(g => g.name == name);
    }

    public static float Cost(runeScript r, int level)
    {
        // Any level other than 1 or 2 reads the third skill.
        return level == 1 ? r.Skill_1_StaminaCost : level == 2 ? r.Skill_2_StaminaCost : r.Skill_3_StaminaCost;
    }

    public static Image CooldownImage(runeScript r, int level)
    {
        return level == 1 ? r.Skill_1_CooldownImage : level == 2 ? r.Skill_2_CooldownImage : r.Skill_3_CooldownImage;
    }
}
