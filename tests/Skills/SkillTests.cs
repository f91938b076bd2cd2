/*
 * Drives rune skills and the pistol's built-in skills through SkillCase in the first location,
 * then checks stamina spent, the cooldown image, damage to the target and that Runtime.errors
 * stays empty. Each test builds a fresh SkillCase, which equips a weapon and an optional rune and
 * runs one frame, then presses a number key: KeyCode.Alpha1 + level - 1 maps skill levels 1 to 3
 * onto keys 1 to 3. Expected costs, images and damages are read from the runeScript fields, so the
 * tests follow the rune's own numbers. Other cases check that a skill is refused on cooldown,
 * without stamina, or with its rune on the wrong weapon or set.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SkillTests
{
    // The rune skills whose objects HeroMagic spawns; the others are the swing and its cost.
    static readonly string[] Spawning =
    {
        "FireSwordRune1", "FireSwordRune2", "FireSwordRune3", "lightningSwordRune1", "lightningSwordRune2", "lightningSwordRune3",
        "iceHammerRune1", "iceHammerRune2", "iceHammerRune3", "lightningDaggerRune1", "lightningDaggerRune2", "lightningDaggerRune3",
        "fireSpearRune2", "fireSpearRune3", "lightningSpearRune1", "lightningSpearRune2", "lightningSpearRune3"
    };

    /// <summary>
    /// Yields 48 cases, rune indices 0 to 15 into Location.RuneNames crossed with levels 1 to 3, so
    /// every rune in that range is cast at every level.
    /// </summary>
    public static TheoryData<int, int> RuneSkills()
    {
        var data = new TheoryData<int, int>();
        for (int rune = 0; rune < 16; rune++)
            for (int level = 1; level <= 3; level++) data.Add(rune, level);
        return data;
    }

    [Theory, MemberData(nameof(RuneSkills))]
    public void EachRuneSkillCastsFromItsKey(int rune, int level)
    {
        string name = Location.RuneNames[rune];
        // rune / 4 maps each run of four rune names onto one entry of Location.EquipmentKinds; for
        // example rune 6 equips EquipmentKinds[1] and rune 15 equips EquipmentKinds[3].
        var c = new SkillCase(Location.EquipmentKinds[rune / 4], name, level);
        runeScript r = c.Rune(name);

        // Cast presses the key, then runs frames while controller.UseMagic is set, for at most 200
        // frames.
        c.Cast(KeyCode.Alpha1 + level - 1);

        // The expected stamina is counted down from 100, so the cast must have spent exactly the
        // Skill_N_StaminaCost field for that level.
        Assert.Equal(100 - SkillCase.Cost(r, level), c.l.stats.stamina);
        Image cooldown = SkillCase.CooldownImage(r, level);
        Assert.True(cooldown.gameObject.activeSelf);
        // Right after the cast the image must be shown and below full, but with no more than half
        // of it gone.
        Assert.InRange(cooldown.fillAmount, 0.5f, 0.99f);
        // Only skills listed in Spawning must hurt the target; name + level builds keys such as
        // "FireSwordRune1". HurtWithin(2) runs at most 2 s of frames.
        if (Spawning.Contains(name + level)) Assert.True(c.HurtWithin(2));
        Assert.Empty(Runtime.errors);
    }

    [Fact]
    public void ThePistolCastsItsThreeSkillsWithoutARune()
    {
        var c = new SkillCase(Equipment.weapType.pistol);
        // The pistol has no rune of its own, so its costs and cooldown images are expected to be
        // those of the FireSwordRune script.
        runeScript costs = c.Rune("FireSwordRune");
        for (int level = 1; level <= 3; level++)
        {
            // Refills stamina before each level, so every cast is measured from 100 whatever the
            // last cast spent.
            c.l.stats.staminaChange(100, false, 0);
            c.Cast(KeyCode.Alpha1 + level - 1);
            Assert.Equal(100 - SkillCase.Cost(costs, level), c.l.stats.stamina);
            Assert.True(SkillCase.CooldownImage(costs, level).gameObject.activeSelf);
        }
        Assert.Empty(Runtime.errors);
    }

    [Fact]
    public void ASkillOnCooldownIsRefusedUntilItsImageHasFilledBack()
    {
        var c = new SkillCase(Equipment.weapType.Sword, "FireSwordRune", 3);
        Image image = c.Rune("FireSwordRune").Skill_1_CooldownImage;
        // The ice hammer's level-1 image is held as well, to check that the key-1 cooldown shows
        // on every rune's level-1 image and not only on the sword's.
        Image other = c.Rune("iceHammerRune").Skill_1_CooldownImage;
        c.Cast(KeyCode.Alpha1);
        float stamina = c.l.stats.stamina;
        int fireballs = SkillCase.Count("FireballSkill_1(Clone)");

        // A second press while key 1 cools down must not start magic, spend stamina or spawn
        // another FireballSkill_1 clone.
        Program.Press(KeyCode.Alpha1);
        Assert.False(c.l.controller.UseMagic);
        Assert.Equal(stamina, c.l.stats.stamina);
        Assert.Equal(fireballs, SkillCase.Count("FireballSkill_1(Clone)"));
        Assert.True(image.gameObject.activeSelf && other.gameObject.activeSelf);

        // the other keys have cooldowns of their own
        c.Cast(KeyCode.Alpha2);
        // 30 is the level-2 cost that this test expects from FireSwordRune; key 2 casts because
        // its cooldown is separate from key 1's.
        Assert.Equal(stamina - 30, c.l.stats.stamina);

        // the image empties over the cooldown (3 s), then is full again and hidden
        Program.Wait(1.5f);
        // With the cast time added, more than 1.5 s of the 3 s have passed, so the fill lies
        // between 0.1 and 0.5, and both level-1 images must drain in step.
        Assert.InRange(image.fillAmount, 0.1f, 0.5f);
        Assert.Equal(image.fillAmount, other.fillAmount);
        Program.Wait(1);
        // With 1 s more, plus the two casts, the 3 s are over, so the image is hidden and reset to
        // a full 1.
        Assert.False(image.gameObject.activeSelf);
        Assert.Equal(1, image.fillAmount);
        Program.Press(KeyCode.Alpha1);
        Assert.True(c.l.controller.UseMagic);
        Assert.Empty(Runtime.errors);
    }

    [Fact]
    public void WithNoStaminaLeftASkillIsRefusedAndStaminaLowShows()
    {
        var c = new SkillCase(Equipment.weapType.Sword, "FireSwordRune", 1);
        // Spends all 100 stamina. The press must then be refused without starting a cooldown or a
        // fireball, and exactly one StaminaLow clone warns about it.
        c.l.stats.staminaChange(-100, true, 0);
        Program.Press(KeyCode.Alpha1);
        Program.Wait(0.3f);
        Assert.False(c.l.controller.UseMagic);
        Assert.False(c.Rune("FireSwordRune").Skill_1_CooldownImage.gameObject.activeSelf);
        Assert.Equal(0, SkillCase.Count("FireballSkill_1(Clone)"));
        Assert.Equal(1, SkillCase.Count("StaminaLow(Clone)"));

        // any stamina left lets the skill go, down to none
        c.l.stats.staminaChange(5, false, 0);
        c.Cast(KeyCode.Alpha1);
        // 5 is less than the 20 that key 1 costs in
        // ASkillNeedsItsRuneAtThatLevelOnItsWeaponInTheSetInHand, yet the cast goes through and
        // stamina stops at 0 rather than going negative.
        Assert.Equal(0, c.l.stats.stamina);
        Assert.True(c.Rune("FireSwordRune").Skill_1_CooldownImage.gameObject.activeSelf);
        Assert.Empty(Runtime.errors);
    }

    [Fact]
    public void ASkillNeedsItsRuneAtThatLevelOnItsWeaponInTheSetInHand()
    {
        var c = new SkillCase();
        // The first set gets a sword with a level-3 hammer rune, and the second a sword with a
        // level-1 fire sword rune. The frame that follows lets both settle before any press.
        c.PutOn(Equipment.weapType.Sword, "iceHammerRune", 3, true);
        c.PutOn(Equipment.weapType.Sword, "FireSwordRune", 1, false);
        Program.Run(1);

        // a hammer rune on a sword
        Program.Press(KeyCode.Alpha1);
        Assert.False(c.l.controller.UseMagic);

        // the second set in hand: its rune is only at level 1
        c.l.canv.switchEquip(false);
        Program.Press(KeyCode.Alpha2);
        Program.Press(KeyCode.Alpha3);
        Assert.False(c.l.controller.UseMagic);
        Assert.Equal(100, c.l.stats.stamina);
        c.Cast(KeyCode.Alpha1);
        Assert.Equal(80, c.l.stats.stamina);
        Assert.Empty(Runtime.errors);
    }

    // Skills whose objects hit once: the object hurts an enemy by the hero's runes times the
    // skill's damage (HeroMagic), and the enemy shows what it lost.
    [Theory]
    [InlineData("fireSpearRune", 2)]
    [InlineData("iceHammerRune", 1)]
    [InlineData("lightningSpearRune", 2)]
    public void ASpawnedObjectDamagesAnEnemyByTheRunesTimesTheSkillsDamage(string rune, int level)
    {
        var c = new SkillCase(Location.EquipmentKinds[System.Array.IndexOf(Location.RuneNames, rune) / 4], rune, level);
        EnemyStats enemy = c.target.GetComponent<EnemyStats>();
        // Expected damage is stats.runes times the skill's damage field. Only levels 1 and 2 occur
        // in the data. For example, runes 2 with Skill_2_Damage 50 would give 100.
        float damage = c.l.stats.runes * (level == 1 ? c.Rune(rune).Skill_1_Damage : c.Rune(rune).Skill_2_Damage);

        c.Cast(KeyCode.Alpha1 + level - 1);
        Program.Wait(1.5f);

        // The target starts with the 10000 health that SkillCase gives it, so exactly one hit of
        // that damage must have landed.
        Assert.Equal(10000 - damage, enemy.health);
        // A floating text clone must show the loss as "-" followed by the damage rounded to an
        // int.
        Assert.Contains(Runtime.Objects, g => g.name.EndsWith("Text(Clone)") && g.GetComponent<Text>().text == "-" + Mathf.RoundToInt(damage));
        Assert.Empty(Runtime.errors);
    }
}
