/*
 * Tests that drive the game as a player would and check the hero's equipment, items and runes:
 * putting pieces on and off, switching sets, using and crafting items, upgrading runes, the menu's
 * pages, the language of the texts, and saving. Each test takes a location from Game.Location(),
 * changes it through menu clicks, key presses or direct calls such as PutOn, and asserts on stats,
 * sprites, texts and which objects are active. Clicks come after OpenMenu and a tab click. Click's
 * result is asserted as whether the button could be pressed. Tests that save reload the first
 * scene and then read Location.current, whose pieces are found at the same indices as before. Most
 * tests end by asserting that Runtime.errors stayed empty.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static EquipmentKit;

public class EquipmentTests
{
    [Fact]
    public void SwordIsPickedUpOncePutOnSwitchedAwayAndKeptAfterASave()
    {
        Location l = Game.Location();
        Game.TakeSword();
        Program.Wait(0.3f);
        // The pick-up indicator names the sword a short wait after it is taken.
        Assert.Equal("Sword 1", Text("ItemIndicatorText"));
        OpenMenu();
        Program.Click("Weapons");
        Program.Click("Sword1");
        Assert.True(Program.Click("PutOn1"));
        Assert.Equal("Sword 1", Text("Weapon1"));
        Assert.Equal(HeroController.AttackType.Sword, l.controller.type);
        Assert.Same(Piece(l.equipment[0]).iconInSlot, l.canv.attackIcon.sprite);
        // Bare damage is 20, as the check after switching away shows, and the sword adds 10, so 20
        // + 10 = 30.
        Assert.Equal(30, l.stats.damage);

        // The Equip1 button switches from set 1 to set 2, and the sword is only in set 1. The hero
        // falls back to punching with the default icon and bare damage; Equip2 brings the sword
        // back.
        Assert.True(Program.Click("Equip1"));
        Assert.Equal(HeroController.AttackType.Punch, l.controller.type);
        Assert.Same(l.canv.defaultAttackIcon, l.canv.attackIcon.sprite);
        Assert.Equal(20, l.stats.damage);
        Assert.True(Program.Click("Equip2"));
        Assert.Equal(30, l.stats.damage);

        // Saved and loaded again, so the later checks use the new scene's location, m.
        l.savePoint.save(false);
        Game.Load(Scenes.FirstLocation);
        Program.Run(1);
        Location m = Location.current;
        Assert.Same(m.equipment[0], m.stats.Weapon_1);
        Assert.Equal(HeroController.AttackType.Sword, m.controller.type);
        Assert.Equal(30, m.stats.damage);
        Assert.True(Piece(m.equipment[0]).ButtonInEnquipment.interactable);
        // Unlike a piece found again through GetEquip, taking the scene's sword after the load
        // leaves damage at 30.
        Game.TakeSword();
        Assert.Equal(30, m.stats.damage);
        Assert.Empty(Runtime.errors);
    }

    /// <summary>
    /// Adds a piece's six stats to an array in the order Stats returns them: health to max health,
    /// stamina to max stamina, then damage, runes, physical armour to armour and magic armour to
    /// magic. For example, bare damage 20 plus a sword's 10 gives 30.
    /// </summary>
    static float[] Plus(float[] stats, Equipment e)
    {
        float[] piece = { e.health, e.stamina, e.damage, e.runes, e.physArmor, e.magArmor };
        return stats.Select((s, i) => s + piece[i]).ToArray();
    }

    // A piece adds its stats, keeps the share of health and stamina the hero had, gives way to
    // the next piece of its kind, and takes its stats away when it comes off.
    [Theory]
    [InlineData(0)]
    [InlineData(5)]
    [InlineData(6)]
    [InlineData(7)]
    public void PiecesAddTheirStatsAndTakeThemAway(int i)
    {
        Location l = Game.Location();
        float[] bare = Stats(l);
        // The later checks expect half of the new maximum, so 50 stands for half of the bare
        // maximum health and stamina.
        l.stats.health = 50;
        l.stats.stamina = 50;
        Equipment first = PutOn(l, l.equipment[i], true);
        Assert.Equal(Plus(bare, first), Stats(l));
        // Compared to three decimal places, since scaling health to a new maximum can leave
        // fractions.
        Assert.Equal(l.stats.maxHealth / 2, l.stats.health, 3);
        Assert.Equal(l.stats.maxStamina / 2, l.stats.stamina, 3);

        // equipment[i + 8] is the next piece of the same kind. Put on in set 1, it takes the first
        // piece's place, so only its stats are added to the bare ones.
        Equipment next = PutOn(l, l.equipment[i + 8], true);
        Assert.False(first.isEquip_1);
        Assert.Equal(Plus(bare, next), Stats(l));
        // Taking the piece off restores the bare stats, and health and stamina go back to 50, the
        // same half of the smaller maximum.
        next.unEquip();
        Assert.Equal(bare, Stats(l));
        Assert.Equal(50, l.stats.health, 3);
        Assert.Equal(50, l.stats.stamina, 3);
        Assert.Empty(Runtime.errors);
    }

    // A piece picked up again is not new: a weapon adds 1 to damage, a rune 1 to runes, the
    // first eight pieces 2 to armour and the others 2 to magic armour, for good.
    [Theory]
    [InlineData(0, 2)]
    [InlineData(-1, 3)]
    [InlineData(5, 4)]
    [InlineData(13, 5)]
    public void APieceFoundAgainRaisesAStat(int i, int stat)
    {
        Location l = Game.Location();
        // A negative index picks the first rune instead of a piece. The cases pair the sword with
        // damage (2), the rune with runes (3), equipment[5] with armour (4) and equipment[13] with
        // magic armour (5).
        GameObject piece = i < 0 ? l.runes[0] : l.equipment[i];
        // Opened first, so the piece is already owned when the pickup gives it.
        Piece(piece).open();
        float[] before = Stats(l);
        // A pickup object with a box in the room, carrying the piece and told to equip it; running
        // two seconds lets it act.
        GameObject found = Build.Obj("Found", l.roomObjects, 0, 1);
        Build.Box(found, 1, 1, true);
        var get = Build.Add<GetEquip>(found);
        get.itemScript = piece;
        get.equip = true;
        Program.Run(2);
        // Indices below 4 (damage, runes) gain 1, the armours gain 2; for stat 4, armour goes up
        // by 2.
        before[stat] += stat < 4 ? 1 : 2;
        Assert.Equal(before, Stats(l));
        Assert.False(found.activeSelf);
        Assert.Empty(Runtime.errors);
    }

    [Fact]
    public void PiecesAboveTheHerosLevelCannotBePutOn()
    {
        Location l = Game.Location();
        // equipment[8] is owned, but the hero's level is too low, so neither set's put-on button
        // works.
        Piece(l.equipment[8]).open();
        OpenMenu();
        Program.Click("Weapons");
        Program.Click("Sword2");
        Assert.False(Program.Click("PutOn1"));
        Assert.False(Program.Click("PutOn2"));
        // Escape closes the menu and the second press opens it again after the level is raised to
        // 3, which is enough for this piece.
        Program.Press(KeyCode.Escape);
        l.stats.level = 3;
        Program.Press(KeyCode.Escape);
        Program.Click("Weapons");
        Assert.True(Program.Click("PutOn1"));
        Assert.Same(l.equipment[8], l.stats.Weapon_1);
    }

    // Only the set that is worn counts; the canvas's button and key switch between them.
    [Fact]
    public void TheCanvasSwitchesBetweenTheTwoSets()
    {
        Location l = Game.Location();
        float[] bare = Stats(l);
        // Sword and helmet go to set 1, hammer and boots to set 2. Set 1 stays worn, so only its
        // stats count and the helmet's sprite shows on the head.
        Equipment sword = PutOn(l, l.equipment[0], true), helmet = PutOn(l, l.equipment[5], true);
        Equipment hammer = PutOn(l, l.equipment[1], false), boots = PutOn(l, l.equipment[7], false);
        float[] first = Plus(Plus(bare, sword), helmet), second = Plus(Plus(bare, hammer), boots);
        Assert.Equal(first, Stats(l));
        Assert.Same(helmet.head_1_helm, l.head_1.GetComponent<SpriteRenderer>().sprite);

        OpenMenu();
        // While set 1 is worn only the Equip1 button is shown, and clicking it wears set 2.
        Assert.Null(Button("Equip2"));
        Assert.True(Program.Click("Equip1"));
        Assert.False(l.stats.isEquip_1);
        Assert.Equal(second, Stats(l));
        Assert.Equal(HeroController.AttackType.Hammer, l.controller.type);
        // Set 2 has no helmet, so the head goes back to its default sprite.
        Assert.Same(helmet.head_1_default, l.head_1.GetComponent<SpriteRenderer>().sprite);
        // The slot texts of both sets stay shown whichever set is worn.
        Assert.Equal("Sword 1", Text("Weapon1"));
        Assert.Equal("Hammer 1", Text("Weapon2"));
        Assert.Null(Button("Equip1"));

        Program.Press(KeyCode.Escape);
        // With the menu closed, each press of H toggles between the two sets.
        Program.Press(KeyCode.H);
        Assert.True(l.stats.isEquip_1);
        Assert.Equal(first, Stats(l));
        Assert.Equal(HeroController.AttackType.Sword, l.controller.type);
        Program.Press(KeyCode.H);
        Assert.Equal(second, Stats(l));
        Assert.Empty(Runtime.errors);
    }

    [Fact]
    public void ARuneLightsItsOwnWeaponOnlyWhileBothAreOn()
    {
        Location l = Game.Location();
        Equipment sword = PutOn(l, l.equipment[0], true);
        Equipment fire = PutOn(l, l.runes[0], true);
        Assert.True(fire.runeMagic.activeSelf);
        Assert.True(sword.fireAttack.activeSelf);
        // A fire rune beside the sword in set 1 lights the rune and the sword's fire attack and
        // turns the slash orange.
        Assert.Equal(new Color(1, 0.52f, 0), sword.slashObj.color);

        // An ice rune put on in the same set replaces the fire rune: the fire effects go out and
        // the slash turns cyan.
        Equipment ice = PutOn(l, l.runes[1], true);
        Assert.False(fire.runeMagic.activeSelf);
        Assert.False(sword.fireAttack.activeSelf);
        Assert.True(sword.iceAttack.activeSelf);
        Assert.Equal(new Color(0, 1, 1), sword.slashObj.color);

        // The hammer replaces the sword, so the ice rune's effects go out and the slash turns
        // white. The rune stays in its slot, and putting the sword back lights it again.
        PutOn(l, l.equipment[1], true);
        Assert.False(ice.runeMagic.activeSelf);
        Assert.False(sword.iceAttack.activeSelf);
        Assert.Equal(Color.white, sword.slashObj.color);
        PutOn(l, l.equipment[0], true);
        Assert.True(ice.runeMagic.activeSelf);
        Assert.True(sword.iceAttack.activeSelf);
        Assert.Empty(Runtime.errors);
    }

    [Fact]
    public void ItemsComeOutOfTheBoxAndAreUsedUpFromTheMenu()
    {
        Location l = Game.Location();
        // The hero walks left to the box, G opens it, and walking further collects its contents.
        Program.Hold(KeyCode.LeftArrow, 0.15f);
        Program.Press(KeyCode.G);
        Program.Wait(1.5f);
        Assert.True(l.itemBox.GetComponent<BoxScript>().isOpen);
        Program.Hold(KeyCode.LeftArrow, 0.1f);
        Assert.Equal(1, Item(l, Location.HealRune).number);
        Assert.Equal(2, Item(l, Location.RuneShard).number);
        // The indicator shows the shards with their count in brackets.
        Assert.Equal("Rune shard (2)", Text("ItemIndicatorText"));

        l.stats.health = 30;
        OpenMenu();
        Program.Click("Items");
        Program.Click("HealRune");
        Assert.Equal("1/5", Text("HealRuneCount"));
        Assert.True(Program.Click("Use"));
        // A heal rune raises health from 30 to 70, that is by 40. The count reads owned/maximum,
        // and Use is refused at zero.
        Assert.Equal(70, l.stats.health);
        Assert.Equal("0/5", Text("HealRuneCount"));
        Assert.False(Program.Click("Use"));
        Program.Click("RuneShard");
        Assert.Equal("2", Text("RuneShardCount"));
        // Rune shards have no Use button.
        Assert.Null(Button("Use"));
        Assert.Empty(Runtime.errors);
    }

    // What each item does, and when it cannot be used or picked up.
    [Fact]
    public void ItemsWorkOnlyWhenTheyCan()
    {
        Location l = Game.Location();
        ItemScript heal = Item(l, Location.HealRune), antidote = Item(l, Location.Antidote), damage = Item(l, Location.DamageRune);
        heal.number = antidote.number = damage.number = 1;
        // upd refreshes the Use buttons; neither can be used yet. The antidote becomes usable only
        // after debuff poisons the hero.
        heal.upd();
        antidote.upd();
        Assert.False(heal.UseButton.interactable);
        Assert.False(antidote.UseButton.interactable);
        l.stats.debuff(2, 10, 5);
        antidote.upd();
        Assert.True(antidote.UseButton.interactable);
        // Using the antidote clears the poison, gives immunity and uses up the last one.
        antidote.USE();
        Assert.False(l.stats.poison);
        Assert.True(l.stats.Immunity);
        Assert.Equal(0, antidote.number);

        // With buffTime 1, the damage rune raises damage 20 to 30 and runes 10 to 15, and both
        // return after 1.1 seconds.
        damage.buffTime = 1;
        damage.USE();
        Assert.Equal(new[] { 30f, 15f }, new[] { l.stats.damage, l.stats.runes });
        Program.Wait(1.1f);
        Assert.Equal(new[] { 20f, 10f }, new[] { l.stats.damage, l.stats.runes });

        // With heal runes at their maximum, the pickup stays active and the full-loot sound plays.
        // The shard pickup is taken, raising shards to 3.
        heal.number = heal.maxNumber;
        GameObject full = l.Pickup(Location.HealRune, 0, 1);
        GameObject shards = l.Pickup(Location.RuneShard, 0, 1, 3);
        Program.Run(2);
        Assert.Equal(heal.maxNumber, heal.number);
        Assert.True(full.activeSelf);
        Assert.Contains(AudioSource.played, p => p.clip == l.controller.lootFullItem);
        Assert.Equal(3, Item(l, Location.RuneShard).number);
        Assert.False(shards.activeSelf);
        Assert.Empty(Runtime.errors);
    }

    // Upgrading a rune costs 1, 2, 3 shards and 2, 4, 6 powder by its level; the button is off
    // while the hero cannot pay, and after the third level the price is no longer shown.
    [Theory]
    [InlineData(0, 1, 2)]
    [InlineData(1, 2, 4)]
    [InlineData(2, 3, 6)]
    public void UpgradingARuneCostsShardsAndPowderByItsLevel(int level, int shards, int powder)
    {
        Location l = Game.Location();
        runeScript rune = l.runes[0].GetComponent<runeScript>();
        Piece(l.runes[0]).open();
        // The cases are the three rune levels. Shards are one short of the price while powder is
        // exact.
        rune.runeLevel = level;
        ItemScript shard = Item(l, Location.RuneShard), dust = Item(l, Location.RunePowder);
        shard.number = shards - 1;
        dust.number = powder;
        OpenMenu();
        Program.Click("RuneUpgrade");
        Program.Click("FireSwordRuneUpg");
        // The price text shows the cost and, in brackets, how many the hero has.
        Assert.Equal("Rune shards " + shards + " psc. (" + (shards - 1) + ")", Text("UpgShards"));
        Assert.Equal("Rune powder " + powder + " pcs. (" + powder + ")", Text("UpgPowder"));
        UpgRune page = l.upgRunes[0].GetComponent<UpgRune>();
        // Only the short material is coloured as not enough, and Upgrade cannot be pressed.
        Assert.Equal(page.notEnoughColor, page.runeShardText.color);
        Assert.Equal(page.defaultColor, page.powderText.color);
        Assert.False(Program.Click("Upgrade"));

        shard.number = shards;
        // With exact shards, the tab is clicked again before Upgrade is pressed.
        Program.Click("RuneUpgrade");
        Assert.True(Program.Click("Upgrade"));
        Assert.Equal(level + 1, rune.runeLevel);
        // The price is paid exactly, so both counts fall to 0.
        Assert.Equal(new[] { 0, 0 }, new[] { shard.number, dust.number });
        // Reaching level 1, 2 or 3 gives a multiplier of 100, 125 or 150, and opens the skill
        // button of the new level.
        Assert.Equal(new[] { 100f, 125f, 150f }[level], Piece(l.runes[0]).runeMultiplier);
        Assert.True(new[] { rune.Skill_1_ButtonCanvas, rune.Skill_2_ButtonCanvas, rune.Skill_3_ButtonCanvas }[level].gameObject.activeSelf);
        Assert.Equal("" + (level + 1), Text("UpgLevel"));
        // Only after the third level is the price text gone.
        Assert.Equal(level == 2, Text("UpgShards") == null);
        Assert.False(Button("Upgrade").interactable);
    }

    [Fact]
    public void RunesAreCreatedFromMaterialsAndStrongOnesWaitToBeOpened()
    {
        Location l = Game.Location();
        // A recipe is a flat array of item index and count pairs. have reads the current count of
        // each material, and give sets each material to the count the recipe needs.
        Func<int[], int[]> have = r => Enumerable.Range(0, r.Length / 2).Select(m => Item(l, r[2 * m]).number).ToArray();
        Action<int[]> give = r => { for (int m = 0; m < r.Length; m += 2) Item(l, r[m]).number = r[m + 1]; };
        give(Location.Recipes[Location.HealRune]);
        OpenMenu();
        Program.Click("RuneCreation");
        Program.Click("HealRuneCraft");
        Assert.Equal("0/5", Text("CreateNumber"));
        Assert.Equal("Herb 2 psc. (2)", Text("Material1"));
        // Create uses up all the materials and opens the heal rune with one made.
        Assert.True(Program.Click("Create"));
        Assert.Equal(1, Item(l, Location.HealRune).number);
        Assert.True(Item(l, Location.HealRune).isOpen);
        Assert.Equal(new[] { 0, 0, 0 }, have(Location.Recipes[Location.HealRune]));
        Assert.False(Program.Click("Create"));

        give(Location.Recipes[Location.HealRune]);
        // At five heal runes, the maximum, Create is refused even with the materials.
        Item(l, Location.HealRune).number = 5;
        Program.Click("HealRuneCraft");
        Assert.False(Program.Click("Create"));

        give(Location.Recipes[Location.StrongHealRune]);
        // Strong runes cannot be chosen until strongRunesOpen. Once they are open, the tab is
        // clicked again and the strong heal rune uses its four materials.
        Assert.False(Program.Click("StrongHealRuneCraft"));
        l.stats.strongRunesOpen();
        Program.Click("RuneCreation");
        Assert.True(Program.Click("StrongHealRuneCraft"));
        Assert.True(Program.Click("Create"));
        Assert.Equal(1, Item(l, Location.StrongHealRune).number);
        Assert.Equal(new[] { 0, 0, 0, 0 }, have(Location.Recipes[Location.StrongHealRune]));
        Assert.Empty(Runtime.errors);
    }

    // Each chooser keeps one page open in its slot: opening another hides the one before.
    [Fact]
    public void EachSlotShowsOneDescriptionAtATime()
    {
        Location l = Game.Location();
        // Everything is opened first so every entry in every tab can be clicked.
        foreach (GameObject e in l.equipment.Concat(l.runes)) Piece(e).open();
        foreach (GameObject i in l.items) i.GetComponent<ItemScript>().open();
        l.stats.strongRunesOpen();
        OpenMenu();
        // the tab, two entries clicked in turn, the pages they open, the slot's open page
        var cases = new (string tab, string a, string b, string pageA, string pageB, Func<GameObject> open)[]
        {
            ("Weapons", "Sword1", "Hammer1", "Sword1Set1", "Hammer1Set1", () => l.stats.openWeapon_1),
            ("Weapons", "Sword1", "Hammer1", "Sword1Set2", "Hammer1Set2", () => l.stats.openWeapon_2),
            ("Runes", "FireSwordRune", "iceSwordRune", "FireSwordRuneSet1", "iceSwordRuneSet1", () => l.stats.openRune_1),
            ("Runes", "FireSwordRune", "iceSwordRune", "FireSwordRuneSet2", "iceSwordRuneSet2", () => l.stats.openRune_2),
            ("Helmets", "Helmet1", "Helmet2", "Helmet1Set1", "Helmet2Set1", () => l.stats.openHelmet_1),
            ("Helmets", "Helmet1", "Helmet2", "Helmet1Set2", "Helmet2Set2", () => l.stats.openHelmet_2),
            ("Armours", "Armour1", "Armour2", "Armour1Set1", "Armour2Set1", () => l.stats.openArmor_1),
            ("Armours", "Armour1", "Armour2", "Armour1Set2", "Armour2Set2", () => l.stats.openArmor_2),
            ("Boots", "Boots1", "Boots2", "Boots1Set1", "Boots2Set1", () => l.stats.openBoots_1),
            ("Boots", "Boots1", "Boots2", "Boots1Set2", "Boots2Set2", () => l.stats.openBoots_2),
            ("Items", "HealRune", "Herb", "HealRunePage", "HerbPage", () => l.stats.OpenItems),
            ("RuneUpgrade", "FireSwordRuneUpg", "iceSwordRuneUpg", "FireSwordRuneUpgrade", "iceSwordRuneUpgrade", () => l.stats.openUpgRunes),
            ("RuneCreation", "HealRuneCraft", "StrongHealRuneCraft", "HealRuneCreation", "StrongHealRuneCreation", () => l.stats.openCreateRunes),
        };
        foreach (var c in cases)
        {
            Program.Click(c.tab);
            Program.Click(c.a);
            Program.Click(c.b);
            GameObject pageA = Runtime.Objects.First(g => g.name == c.pageA);
            // The page's name is given as the message, so a failure says which case it was.
            Assert.False(pageA.activeSelf, c.pageA);
            // The slot's field must point to the second page, and that page must be visible in the
            // hierarchy.
            Assert.Equal(c.pageB, c.open().name);
            Assert.True(c.open().activeInHierarchy);
        }

        EquipDescrip ghoul = l.Description("GhoulPage", l.canv.heroMenuObject, "GhoulInfo", "Гуль", "Ghoul");
        EquipDescrip toxic = l.Description("ToxicPage", l.canv.heroMenuObject, "ToxicInfo", "Токсик", "Toxic");
        // Two enemy pages under the hero menu: showing the second hides the first. Without
        // Game.Language, the English text is shown.
        ghoul.ENEMYDESCRIP();
        toxic.ENEMYDESCRIP();
        Program.Run(1);
        Assert.False(ghoul.gameObject.activeSelf);
        Assert.Equal("Toxic", Text("ToxicInfo"));
        Assert.Empty(Runtime.errors);
    }

    // Russian, Ukrainian and Belarusian systems read the Russian texts, others the English ones:
    // the pick-up, the slot, the description, the price of an upgrade.
    [Theory]
    [InlineData("ru_RU.UTF-8", "Меч 1", "Не экипировано", "Меч 1. Урон: 10", "Осколки руны 1 шт. (0)")]
    [InlineData("be_BY.UTF-8", "Меч 1", "Не экипировано", "Меч 1. Урон: 10", "Осколки руны 1 шт. (0)")]
    [InlineData("en_GB.UTF-8", "Sword 1", "Not equipped", "Sword 1. Damage: 10", "Rune shards 1 psc. (0)")]
    public void TextsFollowTheSystemLanguage(string lang, string sword, string empty, string info, string price)
    {
        // The language is set only while the callback runs. Russian and Belarusian both read the
        // Russian texts.
        Game.Language(lang, () =>
        {
            Location l = Game.Location();
            Game.TakeSword();
            Assert.Equal(sword, Text("ItemIndicatorText"));
            OpenMenu();
            Program.Click("Weapons");
            Program.Click("Sword1");
            // Checked with StartsWith because the description goes on after the name and damage.
            Assert.StartsWith(info, Text("Info1"));
            Assert.Equal(empty, Text("Weapon1"));
            Program.Click("PutOn1");
            Assert.Equal(sword, Text("Weapon1"));
            Program.Click("TakeOff1");
            Assert.Equal(empty, Text("Weapon1"));
            // The fire rune is opened so its upgrade entry can be chosen. The hero has no shards,
            // hence 0 in brackets.
            Piece(l.runes[0]).open();
            Program.Click("RuneUpgrade");
            Program.Click("FireSwordRuneUpg");
            Assert.Equal(price, Text("UpgShards"));
            Assert.Empty(Runtime.errors);
        });
    }

    [Fact]
    public void WhatIsOwnedAndPutOnIsSavedAndLoaded()
    {
        Location l = Game.Location();
        // Set 1 gets the sword, fire rune and helmet; set 2 gets the hammer and boots.
        // equipment[2] is owned but not worn.
        PutOn(l, l.equipment[0], true);
        PutOn(l, l.runes[0], true);
        PutOn(l, l.equipment[5], true);
        PutOn(l, l.equipment[1], false);
        PutOn(l, l.equipment[7], false);
        Piece(l.equipment[2]).open();
        l.runes[0].GetComponent<runeScript>().runeLevel = 2;
        Item(l, Location.HealRune).open();
        Item(l, Location.HealRune).number = 3;
        Item(l, Location.RuneShard).open();
        Item(l, Location.RuneShard).number = 4;
        // Set 2 is worn when saving, so the recorded stats are set 2's.
        l.canv.switchEquip(false);
        l.stats.strongRunesOpen();
        float[] worn = Stats(l);
        l.savePoint.save(false);

        Game.Load(Scenes.FirstLocation);
        Program.Run(1);
        Location m = Location.current;
        Assert.False(m.stats.isEquip_1);
        // The new scene's slots hold its own pieces at the same indices as before.
        Assert.Equal(new[] { m.equipment[0], m.runes[0], m.equipment[5], m.equipment[1], m.equipment[7] },
            new[] { m.stats.Weapon_1, m.stats.Runes_1, m.stats.Helmet_1, m.stats.Weapon_2, m.stats.Boots_2 });
        Assert.Equal(worn, Stats(m));
        Assert.Equal(HeroController.AttackType.Hammer, m.controller.type);
        Assert.True(Piece(m.equipment[2]).isOpen);
        Assert.False(Piece(m.equipment[3]).isOpen);
        // Rune level 2 loads with multiplier 125, the value for that level.
        Assert.Equal(125, Piece(m.runes[0]).runeMultiplier);
        Assert.Equal(new[] { 3, 4 }, new[] { Item(m, Location.HealRune).number, Item(m, Location.RuneShard).number });
        // Items never opened, like the herb, stay closed after loading.
        Assert.False(Item(m, Location.Herb).isOpen);
        Assert.True(m.stats.strongRunes);

        // Set 1 is chosen and the sword taken off before saving again. The reload shows the
        // removal was saved while the helmet stayed.
        m.stats.equipNumberChose(true);
        Piece(m.equipment[0]).unEquip();
        m.savePoint.save(false);
        Game.Load(Scenes.FirstLocation);
        Program.Run(1);
        Assert.Null(Location.current.stats.Weapon_1);
        Assert.Same(Location.current.equipment[5], Location.current.stats.Helmet_1);
        Assert.Empty(Runtime.errors);
    }
}
