/*
 * Builds the menu's catalogue at run time from the tables here. MakeCatalogue creates an Equipment
 * for each piece and each rune under a Catalogue object and an ItemScript for each item from
 * ItemTable, each with a locked list entry and description pages, then builds the rune upgrade and
 * creation pages from runes, items and Recipes. Every list comes from List, which fills the lists
 * array and the next canv.subMenu slot through the shared subMenus counter. Order matters: upgrade
 * pages read names set in the rune loop, creation pages read items[], and Pickup and MakeItemBox
 * need items[] already built.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// The catalogue of equipment, runes and items that SavePoint, Equipment, updEquip and the menu
// index, and the menu's pages for them: the slots of the two sets (the name and icon that a
// piece put on shows), a tab and a list for each kind, a description page for each piece in
// each set (EquipDescrip) with its put-on and take-off buttons, a page for each item with its
// use button, a page to upgrade each rune (UpgRune) and one to create each consumable rune
// (createScript), and the hero's stats that equipment changes. The texts are written in
// Russian and carry their English (EnglishText). Lists and the upgrade and creation pages are
// the canvas's first sub-menus: they are live while the menu is up at the start (so their texts
// are translated before UpgRune and createScript read them) and hidden when the menu opens.
// And a box in the room with items in it.
public partial class Location
{
    // Items, by their index in items[].
    public const int HealRune = 0, StaminaRune = 1, DamageRune = 2, ArmourRune = 3, Antidote = 4,
        StrongHealRune = 5, StrongStaminaRune = 6, StrongDamageRune = 7, StrongArmourRune = 8, BurnSalve = 9,
        RuneShard = 10, RunePowder = 11, Herb = 12, Crystal = 13, Bone = 14, GhoulClaw = 15, GhoulFang = 16,
        SpiderSilk = 17, SlugSlime = 18, WolfFur = 19, GolemCore = 20, IceShard = 21, FireEssence = 22,
        LightningEssence = 23, PoisonGland = 24, BloodVial = 25, IronOre = 26, Extractor = 27;

    /// <summary>
    /// One upgrade page per rune, filled by index in the upgrade loop, so runes must not outnumber
    /// these 16 slots; updEquip gets this same array.
    /// </summary>
    public GameObject[] upgRunes = new GameObject[16];
    /// <summary>
    /// One creation page per consumable rune: index i matches items[i], ItemTable[i] and
    /// Recipes[i], so all three must cover every index.
    /// </summary>
    public GameObject[] createRunes = new GameObject[10];
    public GameObject head_1, head_2, itemBox;

    /// <summary>
    /// Indexed by equipment kind: 0 to 4 are weapons (4 the pistol), 5 to 7 helmet, armour and
    /// boots; the rune loop uses 0 to 3 for the weapon a rune suits.
    /// </summary>
    static readonly string[] KindEN = { "Sword", "Hammer", "Dagger", "Spear", "Pistol", "Helmet", "Armour", "Boots" };
    static readonly string[] KindRU = { "Меч", "Молот", "Кинжал", "Копьё", "Пистолет", "Шлем", "Броня", "Сапоги" };

    // name EN, name RU, type, how many can be carried, buff_1, buff_2, buff time
    static readonly (string en, string ru, ItemScript.ItemType type, int max, float b1, float b2, float time)[] ItemTable =
    {
        ("Heal rune", "Руна лечения", ItemScript.ItemType.healRune, 5, 40, 0, 0),
        ("Stamina rune", "Руна выносливости", ItemScript.ItemType.staminaRune, 3, 2, 0, 20),
        ("Damage rune", "Руна урона", ItemScript.ItemType.dmgRune, 3, 10, 5, 20),
        ("Armour rune", "Руна защиты", ItemScript.ItemType.armorRune, 3, 20, 0, 20),
        ("Antidote", "Противоядие", ItemScript.ItemType.antiPoison, 3, 0, 0, 0),
        ("Strong heal rune", "Сильная руна лечения", ItemScript.ItemType.healRune, 3, 80, 0, 0),
        ("Strong stamina rune", "Сильная руна выносливости", ItemScript.ItemType.staminaRune, 2, 3, 0, 30),
        ("Strong damage rune", "Сильная руна урона", ItemScript.ItemType.dmgRune, 2, 20, 10, 30),
        ("Strong armour rune", "Сильная руна защиты", ItemScript.ItemType.armorRune, 2, 40, 0, 30),
        ("Burn salve", "Мазь от ожогов", ItemScript.ItemType.antiBurning, 3, 0, 0, 0),
        ("Rune shard", "Осколок руны", ItemScript.ItemType.Unused, 0, 0, 0, 0),
        ("Rune powder", "Рунная пыль", ItemScript.ItemType.Unused, 0, 0, 0, 0),
        ("Herb", "Трава", ItemScript.ItemType.Unused, 0, 0, 0, 0),
        ("Crystal", "Кристалл", ItemScript.ItemType.Unused, 0, 0, 0, 0),
        ("Bone", "Кость", ItemScript.ItemType.Unused, 0, 0, 0, 0),
        ("Ghoul claw", "Коготь гуля", ItemScript.ItemType.Unused, 0, 0, 0, 0),
        ("Ghoul fang", "Клык гуля", ItemScript.ItemType.Unused, 0, 0, 0, 0),
        ("Spider silk", "Паучий шёлк", ItemScript.ItemType.Unused, 0, 0, 0, 0),
        ("Slug slime", "Слизь слизня", ItemScript.ItemType.Unused, 0, 0, 0, 0),
        ("Wolf fur", "Волчья шерсть", ItemScript.ItemType.Unused, 0, 0, 0, 0),
        ("Golem core", "Ядро голема", ItemScript.ItemType.Unused, 0, 0, 0, 0),
        ("Ice shard", "Осколок льда", ItemScript.ItemType.Unused, 0, 0, 0, 0),
        ("Fire essence", "Эссенция огня", ItemScript.ItemType.Unused, 0, 0, 0, 0),
        ("Lightning essence", "Эссенция молнии", ItemScript.ItemType.Unused, 0, 0, 0, 0),
        ("Poison gland", "Ядовитая железа", ItemScript.ItemType.Unused, 0, 0, 0, 0),
        ("Blood vial", "Флакон крови", ItemScript.ItemType.Unused, 0, 0, 0, 0),
        ("Iron ore", "Железная руда", ItemScript.ItemType.Unused, 0, 0, 0, 0),
        ("Rune extractor", "Экстрактор рун", ItemScript.ItemType.Unused, 0, 0, 0, 0),
    };

    // What creating each consumable rune (items[0..9]) takes: item index and count, three for a
    // weak rune, four for a strong one.
    public static readonly int[][] Recipes =
    {
        new[] { Herb, 2, RuneShard, 1, Bone, 1 },
        new[] { Herb, 2, RuneShard, 1, SlugSlime, 1 },
        new[] { RuneShard, 1, FireEssence, 1, GhoulClaw, 1 },
        new[] { RuneShard, 1, IronOre, 2, Crystal, 1 },
        new[] { Herb, 3, PoisonGland, 1, Crystal, 1 },
        new[] { RuneShard, 2, RunePowder, 2, Herb, 3, BloodVial, 1 },
        new[] { RuneShard, 2, RunePowder, 2, SlugSlime, 2, WolfFur, 1 },
        new[] { RuneShard, 2, RunePowder, 2, FireEssence, 2, GhoulFang, 1 },
        new[] { RuneShard, 2, RunePowder, 2, IronOre, 3, GolemCore, 1 },
        new[] { RuneShard, 2, RunePowder, 1, IceShard, 2, Herb, 2 },
    };

    /// <summary>
    /// One element per rune, by rune index; within each weapon's group of four, the fourth is its
    /// unique rune, e.g. index 7 is Earth for the hammer.
    /// </summary>
    static readonly string[] ElementEN = { "Fire", "Ice", "Lightning", "Poison", "Fire", "Ice", "Lightning", "Earth", "Fire", "Ice", "Lightning", "Blood", "Fire", "Ice", "Lightning", "Laser" };
    static readonly string[] ElementRU = { "огня", "льда", "молнии", "яда", "огня", "льда", "молнии", "земли", "огня", "льда", "молнии", "крови", "огня", "льда", "молнии", "лазера" };

    /// <summary>
    /// The colour handed to the upgrade and creation pages as notEnoughColor.
    /// </summary>
    static readonly Color NotEnough = new Color(1, 0.3f, 0.3f);

    /// <summary>
    /// The tab lists, filled in order by List; its length of 8 set in MakeCatalogue caps how many
    /// lists there can be.
    /// </summary>
    GameObject[] lists;
    /// <summary>
    /// Next free slot in canv.subMenu, shared by the lists, the upgrade pages and the creation
    /// pages, so canv.subMenu must hold 8 plus one per rune plus one per creation page.
    /// </summary>
    int subMenus;

    // A name to click: "Heal rune" → "HealRune".
    static string NoSpaces(string s)
    {
        string name = "";
        // Each word's first letter is upper-cased and the words are joined, so "Rune extractor"
        // becomes "RuneExtractor"; an empty word, as from a double space, throws on word[0].
        foreach (string word in s.Split(' ')) name += char.ToUpper(word[0]) + word.Substring(1);
        return name;
    }

    // A text written in Russian that shows its English on other systems.
    static Text Say(string name, GameObject parent, string ru, string en)
    {
        Text t = Build.Text(name, parent);
        t.text = ru;
        // The Russian stays in the Text; EnglishText holds the English to show instead.
        Build.Add<EnglishText>(t.gameObject).englishText = en;
        return t;
    }

    // A description page (EquipDescrip) with its text; it is opened by the chooser its button calls.
    public EquipDescrip Description(string name, GameObject parent, string textName, string ru, string en)
    {
        // The page starts hidden; only the chooser wired to the entry's button shows it.
        var page = Build.Ui<Image>(name, parent, false).gameObject;
        var d = Build.Add<EquipDescrip>(page);
        d.hero = hero;
        Say(textName, page, ru, en);
        return d;
    }

    // A list in the menu, with the tab that opens it; it is one of the canvas's sub-menus.
    GameObject List(string name, Action onOpen = null)
    {
        var list = Build.Ui<Image>(name + "List", canv.heroMenuObject).gameObject;
        canv.subMenu[subMenus++] = list;
        // Takes the first empty slot of lists; a ninth list would get index -1 and throw.
        lists[Array.IndexOf(lists, null)] = list;
        Build.Button(name, canv.heroMenuObject, () =>
        {
            // The lambda closes over this list, so a tab click shows it and hides every other
            // list, the upgrade and creation lists with their pages included; onOpen runs after
            // the switch, with this list already shown.
            foreach (GameObject l in lists) l.SetActive(l == list);
            if (onOpen != null) onOpen();
        });
        return list;
    }

    // The button of an entry in a list: locked (its icon hidden, a lock shown) until it is open.
    static Button Entry(string name, GameObject list, bool locked, out Image icon, out Image lockIcon)
    {
        Button b = Build.Ui<Button>(name, list);
        // Both images are children of the button, so they hide and move with it.
        b.interactable = !locked;
        icon = Build.Ui<Image>("Icon", b.gameObject, !locked);
        lockIcon = Build.Ui<Image>("Lock", b.gameObject, locked);
        return b;
    }

    void MakeCatalogue()
    {
        // Equipment objects go under canv.equipmentScripts and items under canv.itemScripts, so
        // both holders and canv.heroMenuObject must exist before this runs.
        catalogue = Build.Obj("Catalogue", canv.equipmentScripts);
        // Eight lists: five equipment tabs, items, rune upgrade and rune creation.
        lists = new GameObject[8];
        // the hero's stats on the menu page, that equipment changes
        if (stats.damageText == null)
        {
            stats.healthTextInMenu = Build.Text("MenuHealth", canv.heroMenuObject);
            stats.staminaTextInMenu = Build.Text("MenuStamina", canv.heroMenuObject);
            stats.damageText = Build.Text("MenuDamage", canv.heroMenuObject);
            stats.runesText = Build.Text("MenuRunes", canv.heroMenuObject);
            stats.armorText = Build.Text("MenuArmour", canv.heroMenuObject);
            stats.magText = Build.Text("MenuMagic", canv.heroMenuObject);
        }
        // Two head objects, one per set, 1.8 above the hero, share one default sprite; each helmet
        // is given both objects, the default and its own head sprite.
        head_1 = Build.Obj("Head_1", hero, 0, 1.8f);
        head_2 = Build.Obj("Head_2", hero, 0, 1.8f);
        var headDefault = new Sprite("Head");
        Build.Add<SpriteRenderer>(head_1).sprite = Build.Add<SpriteRenderer>(head_2).sprite = headDefault;

        // The slots of the two sets on the equipment page: the name and icon of what is put on.
        string[] slot = { "Weapon", "Rune", "Helmet", "Armour", "Boots" };
        // Indexed [slot, set]: slot 0 weapon, 1 rune, 2 helmet, 3 armour, 4 boots; set 0 or 1.
        var names = new Text[5, 2];
        var icons = new Image[5, 2];
        var emptySlot = new Sprite("EmptySlot");
        for (int set = 0; set < 2; set++)
            for (int s = 0; s < 5; s++)
            {
                names[s, set] = Say(slot[s] + (set + 1), canv.heroMenuObject, "Не экипировано", "Not equipped");
                icons[s, set] = Build.Ui<Image>(slot[s] + (set + 1) + "Icon", canv.heroMenuObject);
                icons[s, set].sprite = emptySlot;
            }

        // The order of these calls fixes each list's place in lists and in canv.subMenu.
        var weaponList = List("Weapons");
        var runeList = List("Runes");
        var helmetList = List("Helmets");
        var armourList = List("Armours");
        var bootsList = List("Boots");

        for (int i = 0; i < equipment.Length; i++)
        {
            // Pieces run kind by kind within a tier: every kind of tier 0, then every kind of tier
            // 1, and so on; kind indexes KindEN and KindRU, so EquipmentKinds must not be longer
            // than eight.
            int kind = i % EquipmentKinds.Length, tier = i / EquipmentKinds.Length;
            var e = Build.Add<Equipment>(equipment[i] = Build.Obj(KindEN[kind] + " " + (tier + 1), catalogue));
            e.hero = hero;
            e.equipNumber = i + 1;
            e.WeaponType = EquipmentKinds[kind];
            e.equipName = e.nameENG = KindEN[kind] + " " + (tier + 1);
            e.nameRU = KindRU[kind] + " " + (tier + 1);
            // The text width is 14 per character: "Sword 1" has 7, so 98.
            e.textSizeENG = e.nameENG.Length * 14;
            e.textSizeRU = e.nameRU.Length * 14;
            // Tier 0 needs level 1, later tiers 3 per tier: tier 1 needs level 3, tier 2 level 6.
            e.NeedLevel = tier == 0 ? 1 : 3 * tier;
            e.iconInSlot = new Sprite(e.nameENG);
            e.SlotIcon = emptySlot;
            int s;
            GameObject list;
            string ru, en;
            if (kind <= 4)
            {
                // a weapon: SavePoint keeps the weapon slot under "Equip1".
                s = 0;
                list = weaponList;
                e.SlotName = 1;
                // Base 10 plus a per-kind step each tier: a tier 2 hammer has 10 + 7·2 = 24; only
                // the pistol gains runes, 2 per tier.
                e.damage = 10 + new[] { 5, 7, 4, 6, 4 }[kind] * tier;
                e.runes = kind == 4 ? 2 * tier : 0;
                // a blow about as quick as the fist's (6), the hammer's slowest
                e.attackSpeed = new[] { 5, 4, 6, 5, 5 }[kind];
                e.staminaCost = 10;
                // The pistol gets no slash or element effect objects; the four effects built for
                // the others start off.
                if (kind < 4)
                {
                    e.slashObj = Build.Add<SpriteRenderer>(Build.Obj("Slash", equipment[i]));
                    e.fireAttack = Build.Obj("FireAttack", equipment[i]);
                    e.iceAttack = Build.Obj("IceAttack", equipment[i]);
                    e.LightningAttack = Build.Obj("LightningAttack", equipment[i]);
                    e.otherAttack = Build.Obj("OtherAttack", equipment[i]);
                    foreach (GameObject effect in new[] { e.fireAttack, e.iceAttack, e.LightningAttack, e.otherAttack }) effect.SetActive(false);
                }
                ru = e.nameRU + ". Урон: " + e.damage + (e.runes > 0 ? ", руны: +" + e.runes : "") + ". Скорость атаки: " + e.attackSpeed + ". Выносливость за удар: " + e.staminaCost + ". Нужен уровень " + e.NeedLevel + ".";
                en = e.nameENG + ". Damage: " + e.damage + (e.runes > 0 ? ", runes: +" + e.runes : "") + ". Attack speed: " + e.attackSpeed + ". Stamina per hit: " + e.staminaCost + ". Level " + e.NeedLevel + " needed.";
            }
            else
            {
                // Helmet, armour and boots (kind 5, 6, 7) use slots 2, 3, 4 of the slot arrays and
                // SlotName 3, 4, 5, which MakeEntry reads to pick their chooser.
                s = kind - 3;
                list = new[] { helmetList, armourList, bootsList }[kind - 5];
                e.SlotName = kind - 2;
                // For tier 1: a helmet gets health 15, armour 6, magic armour 3; boots get stamina
                // 15, armour 4, magic armour 2.
                if (kind == 5) { e.health = 10 + 5 * tier; e.physArmor = 4 + 2 * tier; e.magArmor = 2 + tier; }
                if (kind == 6) { e.health = 20 + 8 * tier; e.physArmor = 8 + 3 * tier; e.magArmor = 4 + 2 * tier; }
                if (kind == 7) { e.stamina = 10 + 5 * tier; e.physArmor = 3 + tier; e.magArmor = 1 + tier; }
                if (kind == 5)
                {
                    e.head_1 = head_1;
                    e.head_2 = head_2;
                    e.head_1_default = e.head_2_default = headDefault;
                    e.head_1_helm = e.head_2_helm = new Sprite(e.nameENG + " head");
                }
                // Helmets and armour set health above zero, so their text shows health; boots set
                // only stamina, so theirs shows stamina as long as their health stays at zero.
                ru = e.nameRU + ". " + (e.health > 0 ? "Здоровье: +" + e.health : "Выносливость: +" + e.stamina) + ", броня: +" + e.physArmor + ", магическая броня: +" + e.magArmor + ". Нужен уровень " + e.NeedLevel + ".";
                en = e.nameENG + ". " + (e.health > 0 ? "Health: +" + e.health : "Stamina: +" + e.stamina) + ", armour: +" + e.physArmor + ", magic armour: +" + e.magArmor + ". Level " + e.NeedLevel + " needed.";
            }
            // names[s, 0] and names[s, 1] are the two sets' slot labels that this piece is wired
            // to.
            MakeEntry(e, NoSpaces(e.nameENG), list, names[s, 0], names[s, 1], icons[s, 0], icons[s, 1], ru, en);
        }

        for (int i = 0; i < runes.Length; i++)
        {
            var e = Build.Add<Equipment>(runes[i] = Build.Obj(RuneNames[i], catalogue));
            // i / 4 picks the weapon (sword, hammer, dagger, spear) and i % 4 the element: rune 6
            // is a lightning rune for the hammer, "Lightning hammer rune", equipNumber 106.
            string weaponEN = KindEN[i / 4].ToLower(), weaponRU = KindRU[i / 4].ToLower();
            e.hero = hero;
            e.equipNumber = 100 + i;
            e.SlotName = 2;
            e.WeaponType = new[] { Equipment.weapType.SwordRune, Equipment.weapType.HammerRune, Equipment.weapType.DaggerRune, Equipment.weapType.SpearRune }[i / 4];
            e.RuneType = new[] { Equipment.runeType.FireRune, Equipment.runeType.IceRune, Equipment.runeType.LightningRune, Equipment.runeType.UniqueRune }[i % 4];
            e.runeMultiplier = 100;
            e.equipName = RuneNames[i];
            e.nameENG = ElementEN[i] + " " + weaponEN + " rune";
            e.nameRU = "Руна " + ElementRU[i] + " (" + weaponRU + ")";
            e.textSizeENG = e.nameENG.Length * 14;
            e.textSizeRU = e.nameRU.Length * 14;
            e.iconInSlot = new Sprite(e.nameENG);
            e.SlotIcon = emptySlot;
            var r = Build.Add<runeScript>(runes[i]);
            r.Skill_1_StaminaCost = 20; r.Skill_2_StaminaCost = 30; r.Skill_3_StaminaCost = 40;
            r.Skill_1_Cooldown = 3; r.Skill_2_Cooldown = 5; r.Skill_3_Cooldown = 8;
            r.Skill_1_Damage = 30; r.Skill_2_Damage = 45; r.Skill_3_Damage = 60;
            // Damage percents 100, 125 and 150 per level, each copied into the value that is shown
            // as text.
            r.lvl_1_DmgCount = r.lvl_1_DmgCountText = 100;
            r.lvl_2_DmgCount = r.lvl_2_DmgCountText = 125;
            r.lvl_3_DmgCount = r.lvl_3_DmgCountText = 150;
            // HeroMagic must have a public field named exactly as RuneNames[i], or GetField
            // returns null and SetValue throws.
            typeof(HeroMagic).GetField(RuneNames[i]).SetValue(magic, runes[i]);
            string ru = e.nameRU + ". Для оружия: " + weaponRU + ". Умения: " + r.Skill_1_Damage + ", " + r.Skill_2_Damage + ", " + r.Skill_3_Damage + " урона.";
            string en = e.nameENG + ". For the " + weaponEN + ". Skills: " + r.Skill_1_Damage + ", " + r.Skill_2_Damage + ", " + r.Skill_3_Damage + " damage.";
            MakeEntry(e, RuneNames[i], runeList, names[1, 0], names[1, 1], icons[1, 0], icons[1, 1], ru, en);
            // The level and damage texts go on each set's description page, the parent of that
            // set's put-on button, so this must come after MakeEntry.
            r.lvlTextEquip_1 = Build.Text("Level1", e.PutOnButton_1.transform.parent.gameObject);
            r.DmgTextEquip_1 = Build.Text("Damage1", e.PutOnButton_1.transform.parent.gameObject);
            r.lvlTextEquip_2 = Build.Text("Level2", e.PutOnButton_2.transform.parent.gameObject);
            r.DmgTextEquip_2 = Build.Text("Damage2", e.PutOnButton_2.transform.parent.gameObject);
        }

        var itemList = List("Items");
        for (int i = 0; i < items.Length; i++)
        {
            // items must be no longer than ItemTable's 28 rows, which follow the order of the
            // index constants.
            var row = ItemTable[i];
            var it = Build.Add<ItemScript>(items[i] = Build.Obj(row.en, canv.itemScripts));
            it.hero = hero;
            it.itemType = row.type;
            it.itemName = it.nameENG = row.en;
            it.nameRU = row.ru;
            it.textSizeENG = row.en.Length * 14;
            it.textSizeRU = row.ru.Length * 14;
            it.maxNumber = row.max;
            it.buff_1 = row.b1;
            it.buff_2 = row.b2;
            it.buffTime = row.time;
            string name = NoSpaces(row.en);
            Image icon, lockIcon;
            // Every item starts locked; TextOfNumber, the count on its button, starts hidden.
            it.ButtonInEnquipment = Entry(name, itemList, true, out icon, out lockIcon);
            it.Icon = icon;
            it.LockIcon = lockIcon;
            it.TextOfNumber = Build.Text(name + "Count", it.ButtonInEnquipment.gameObject, false);
            EquipDescrip page = Description(name + "Page", itemList, "Info", row.ru + ". " + ItemInfo(row, true), row.en + ". " + ItemInfo(row, false));
            // Materials (Unused) get a page but no use button.
            if (row.type != ItemScript.ItemType.Unused)
                it.UseButton = Build.Button("Use", page.gameObject, it.USE);
            it.ButtonInEnquipment.onClick.AddListener(page.ITEMDESCRIP);
        }

        // The canvas must carry an updEquip; it is handed these same arrays, so the pieces built
        // here are the ones it works on.
        var upd = canvas.GetComponent<updEquip>();
        upd.Equip = equipment;
        upd.Items = items;
        upd.UpgRunes = upgRunes;
        upd.CreateRunes = createRunes;

        // upd.UpgRunesUpd runs each time this tab is opened, after the list is shown.
        var upgradeList = List("RuneUpgrade", upd.UpgRunesUpd);
        for (int i = 0; i < runes.Length; i++)
        {
            Equipment e = runes[i].GetComponent<Equipment>();
            var page = Build.Ui<Image>(RuneNames[i] + "Upgrade", upgradeList).gameObject;
            canv.subMenu[subMenus++] = page;
            // The page carries both UpgRune and EquipDescrip; the entry button opens it through
            // the EquipDescrip.
            var u = Build.Add<UpgRune>(upgRunes[i] = page);
            var d = Build.Add<EquipDescrip>(page);
            d.hero = hero;
            u.runeObj = runes[i];
            u.canv = canvas;
            // RuneShard and RunePowder index items, so items must reach index 11.
            u.runeShardObj = items[RuneShard];
            u.powderObj = items[RunePowder];
            u.defaultColor = Color.white;
            u.notEnoughColor = NotEnough;
            // The name comes from the rune's Equipment, set in the rune loop, so that loop must
            // run first.
            Say("UpgName", page, e.nameRU, e.nameENG);
            u.levelText = Build.Text("UpgLevel", page);
            u.damageText = Build.Text("UpgDamage", page);
            u.requiredText = Say("UpgRequired", page, "Нужно для улучшения:", "Needed to upgrade:");
            u.runeShardText = Say("UpgShards", page, "Осколки руны", "Rune shards");
            u.powderText = Say("UpgPowder", page, "Рунная пыль", "Rune powder");
            u.UpgButton = Build.Button("Upgrade", page, u.Upgrade);
            Image icon, lockIcon;
            // Every upgrade entry starts locked.
            u.RuneButton = Entry(RuneNames[i] + "Upg", upgradeList, true, out icon, out lockIcon);
            u.Icon = icon;
            u.LockIcon = lockIcon;
            u.RuneButton.onClick.AddListener(d.UPGRUNESDESCRIP);
        }

        var createList = List("RuneCreation", upd.UpdCreateRunes);
        for (int i = 0; i < createRunes.Length; i++)
        {
            // Creation page i is for consumable item i, so it reuses ItemTable row i for its name
            // and items[i] as the rune made.
            var row = ItemTable[i];
            string name = NoSpaces(row.en);
            var page = Build.Ui<Image>(name + "Creation", createList).gameObject;
            canv.subMenu[subMenus++] = page;
            var c = Build.Add<createScript>(createRunes[i] = page);
            var d = Build.Add<EquipDescrip>(page);
            d.hero = hero;
            c.runeObj = items[i];
            c.canv = canvas;
            // Three pairs make a weak rune: the Heal rune's Herb 2, RuneShard 1, Bone 1 is six
            // ints, so weakRune is true; the Strong heal rune's four pairs give false.
            c.weakRune = Recipes[i].Length == 6;
            c.defaultColor = Color.white;
            c.notEnoughColor = NotEnough;
            Say("CreateName", page, row.ru, row.en);
            c.number = Build.Text("CreateNumber", page);
            // Each (item index, count) pair fills the next numbered material slot: for the Heal
            // rune, slot 1 gets items[Herb] and needs 2; a three-pair recipe sets no fourth slot
            // here.
            for (int m = 0; m < Recipes[i].Length / 2; m++)
            {
                var mat = ItemTable[Recipes[i][2 * m]];
                var script = items[Recipes[i][2 * m]];
                Text text = Say("Material" + (m + 1), page, mat.ru, mat.en);
                int need = Recipes[i][2 * m + 1];
                if (m == 0) { c.materScript_1 = script; c.materText_1 = text; c.needMater_1 = need; }
                if (m == 1) { c.materScript_2 = script; c.materText_2 = text; c.needMater_2 = need; }
                if (m == 2) { c.materScript_3 = script; c.materText_3 = text; c.needMater_3 = need; }
                if (m == 3) { c.materScript_4 = script; c.materText_4 = text; c.needMater_4 = need; }
            }
            c.createButton = Build.Button("Create", page, c.Create);
            Image icon, lockIcon;
            // Weak runes can be chosen from the start; strong ones start locked.
            c.buttonChose = Entry(name + "Craft", createList, !c.weakRune, out icon, out lockIcon);
            c.Icon = icon;
            c.lockIcon = lockIcon;
            c.buttonChose.onClick.AddListener(d.CREATERUNESDESCRIP);
        }
    }

    static string ItemInfo((string en, string ru, ItemScript.ItemType type, int max, float b1, float b2, float time) row, bool ru)
    {
        // The text comes from the row's buffs: the Stamina rune (b1 2, time 20) gives "Stamina
        // comes back 2 times faster for 20 s.".
        switch (row.type)
        {
            case ItemScript.ItemType.healRune:
                return ru ? "Восстанавливает " + row.b1 + " здоровья." : "Restores " + row.b1 + " health.";
            case ItemScript.ItemType.staminaRune:
                return ru ? "Выносливость восстанавливается в " + row.b1 + " раза быстрее " + row.time + " с." : "Stamina comes back " + row.b1 + " times faster for " + row.time + " s.";
            case ItemScript.ItemType.dmgRune:
                return ru ? "+" + row.b1 + " к урону и +" + row.b2 + " к рунам на " + row.time + " с." : "+" + row.b1 + " damage and +" + row.b2 + " runes for " + row.time + " s.";
            case ItemScript.ItemType.armorRune:
                return ru ? "+" + row.b1 + " к броне и магической броне на " + row.time + " с." : "+" + row.b1 + " armour and magic armour for " + row.time + " s.";
            case ItemScript.ItemType.antiPoison:
                return ru ? "Излечивает отравление и защищает от него 20 с." : "Cures poison and keeps it off for 20 s.";
            case ItemScript.ItemType.antiBurning:
                return ru ? "Тушит горение и защищает от него 20 с." : "Puts out burning and keeps it off for 20 s.";
            default:
                // The extractor and the other materials are all Unused, so only its English name
                // tells it apart.
                if (row.en == "Rune extractor") return ru ? "Вытягивает руну из того, кто её носит." : "Draws a rune out of the one who bears it.";
                return ru ? "Материал для рун." : "A material for runes.";
        }
    }

    // A piece's button in its list and its description page in each set, with the buttons that
    // put it on and take it off in that set.
    void MakeEntry(Equipment e, string name, GameObject list, Text name_1, Text name_2, Image icon_1, Image icon_2, string ru, string en)
    {
        Image icon, lockIcon;
        // The list button starts locked; its chooser callbacks are added at the end.
        e.ButtonInEnquipment = Entry(name, list, true, out icon, out lockIcon);
        e.Icon = icon;
        e.LockIcon = lockIcon;
        e.nameTextInEquip_1 = name_1;
        e.nameTextInEquip_2 = name_2;
        e.iconInEquip_1 = icon_1;
        e.iconInEquip_2 = icon_2;
        EquipDescrip d1 = Description(name + "Set1", list, "Info1", ru, en);
        EquipDescrip d2 = Description(name + "Set2", list, "Info2", ru, en);
        // Each button first passes its set to stats.equipNumberChose (true for set 1), so the set
        // is chosen before equip or unEquip runs.
        e.PutOnButton_1 = Build.Button("PutOn1", d1.gameObject, () => { stats.equipNumberChose(true); e.equip(); });
        // Take-off buttons start hidden.
        e.TakeOffButton_1 = Build.Button("TakeOff1", d1.gameObject, () => { stats.equipNumberChose(true); e.unEquip(); }, false);
        e.PutOnButton_2 = Build.Button("PutOn2", d2.gameObject, () => { stats.equipNumberChose(false); e.equip(); });
        e.TakeOffButton_2 = Build.Button("TakeOff2", d2.gameObject, () => { stats.equipNumberChose(false); e.unEquip(); }, false);
        // SlotName picks the chooser pair: 1 (weapons) keeps EQUIPCHOSE, 2 runes, 3 helmet, 4
        // armour, 5 boots.
        Action choose_1 = d1.EQUIPCHOSE_1, choose_2 = d2.EQUIPCHOSE_2;
        if (e.SlotName == 2) { choose_1 = d1.RUNECHOSE_1; choose_2 = d2.RUNECHOSE_2; }
        if (e.SlotName == 3) { choose_1 = d1.HELMETCHOSE_1; choose_2 = d2.HELMETCHOSE_2; }
        if (e.SlotName == 4) { choose_1 = d1.ARMORCHOSE_1; choose_2 = d2.ARMORCHOSE_2; }
        if (e.SlotName == 5) { choose_1 = d1.BOOTSCHOSE_1; choose_2 = d2.BOOTSCHOSE_2; }
        // Both choosers go on the one list button, set 1's first, so one click calls both.
        e.ButtonInEnquipment.onClick.AddListener(choose_1);
        e.ButtonInEnquipment.onClick.AddListener(choose_2);
    }

    // A box in the room with a heal rune and two rune shards in it: a hit with the weapon opens
    // it, and a moment later (BoxScript switches their colliders on) they can be picked up.
    void MakeItemBox()
    {
        // Both pickups sit at x -4, y 0.5, the box's x; the rune shard pickup is a single object
        // with number 2.
        itemBox = LootBox("ItemBox", "ItemBox", roomObjects, -4, Pickup(HealRune, -4, 0.5f), Pickup(RuneShard, -4, 0.5f, 2)).gameObject;
    }

    // Something to pick up in the room (GetEquip): an item of the catalogue, number of it.
    public GameObject Pickup(int item, float x, float y, int number = 1)
    {
        // Named from the table's English: RuneShard gives "RuneShardPickup".
        var go = Build.Obj(NoSpaces(ItemTable[item].en) + "Pickup", roomObjects, x, y);
        Build.Box(go, 1, 1, true);
        var g = Build.Add<GetEquip>(go);
        // items[item] is only filled by MakeCatalogue, so it must run first or the pickup gets
        // null.
        g.itemScript = items[item];
        g.Number = number;
        return go;
    }
}
