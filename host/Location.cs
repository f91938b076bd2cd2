/*
 * Make builds a playable location entirely in code: it stores the new Location in the static
 * current, then runs a fixed series of builders that create objects and wire their components to
 * one another through this class's fields. The order matters because later builders read what
 * earlier ones stored: the hero takes cam, the hero parts use the canvases and stats, and the room
 * hands the catalogue's arrays to the save point. Finish runs once everything exists and fills
 * each component, passing Slots and EquipmentParts to Build.Fill. The first location differs from
 * the rest: its ground belongs to the room, its save point stands at x -10, and only it gets a
 * sword in a box, a ghoul and an exit to the menu.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// A location, built in code in the plainest form that lets the scripts run: the camera, the
// hero, the game canvas with its panels, the catalogue of equipment, runes and items that
// SavePoint and Equipment index, the room and the level with a save point, and what the
// location holds. Scene 1, the first location, has one room with ground, a save point, a box
// with a sword, a ghoul with its aggro trigger, and a way out to the menu; the further locations
// (host/Locations.cs) are built on the same common parts.
public partial class Location
{
    /// <summary>
    /// Set by Make before any builder runs, so code reached during building sees the location being
    /// made; each call to Make replaces it.
    /// </summary>
    public static Location current;

    public int scene;

    public GameObject cam, hero, canvas, worldCanvas, room, roomObjects, ground, catalogue;
    public HeroController controller;
    public HeroStats stats;
    public HeroMagic magic;
    public CanvScript canv;
    public SavePoint savePoint;
    public GetEquip sword;
    public GameObject ghoul;
    public GameObject exit;
    public GameObject weapon;
    /// <summary>
    /// Fixed-size arrays, 84, 16 and 28 long. The save point receives these same array references,
    /// and Finish calls GetComponent on every element, so each slot must hold an object by the time
    /// Finish runs.
    /// </summary>
    public GameObject[] equipment = new GameObject[84];
    public GameObject[] runes = new GameObject[16];
    public GameObject[] items = new GameObject[28];

    public static readonly Equipment.weapType[] EquipmentKinds =
    {
        Equipment.weapType.Sword, Equipment.weapType.Hammer, Equipment.weapType.Dagger, Equipment.weapType.Spear,
        Equipment.weapType.pistol, Equipment.weapType.helmet, Equipment.weapType.armor, Equipment.weapType.boots
    };

    // The runes, in SavePoint's order: each weapon with its four elements.
    public static readonly string[] RuneNames =
    {
        "FireSwordRune", "iceSwordRune", "lightningSwordRune", "PoisSwordRune",
        "fireHammerRune", "iceHammerRune", "lightningHammerRune", "earthHammerRune",
        "fireDaggerRune", "iceDaggerRune", "lightningDaggerRune", "bloodDaggerRune",
        "fireSpearRune", "iceSpearRune", "lightningSpearRune", "LaserSpearRune"
    };

    // The hero's equipment slots, empty until a piece is put on.
    public static readonly string[] Slots =
    {
        "Weapon_1", "Runes_1", "Helmet_1", "Armor_1", "Boots_1", "Weapon_2", "Runes_2", "Helmet_2", "Armor_2", "Boots_2"
    };

    // What a piece of equipment may carry and Equipment tests for.
    public static readonly string[] EquipmentParts =
    {
        "slashObj", "fireAttack", "iceAttack", "LightningAttack", "otherAttack", "Object_1", "Object_2", "Object_3", "Object_4", "Object_5", "Object_6"
    };

    /// <summary>
    /// Without an argument it builds the first location. Each step relies on fields set by the ones
    /// before it, so the calls cannot be reordered freely.
    /// </summary>
    public static Location Make(int scene = Scenes.FirstLocation)
    {
        var l = new Location();
        l.scene = scene;
        current = l;
        l.MakeCamera();
        l.MakeHero();
        l.MakeCanvas();
        // Runs after MakeCanvas and MakeHero because it places UI under worldCanvas, canvas and
        // canv.heroMenuObject, and reads stats.centerHero.
        l.MakeHeroParts();
        l.MakeCatalogue();
        // Runs after MakeCatalogue because it passes the equipment, runes and items arrays to the
        // save point and reads equipment[0] for the sword.
        l.MakeRoom();
        if (scene == Scenes.FirstLocation) l.MakeItemBox();
        l.MakeSkills();
        l.MakeStory();
        // Fills components only after every builder has run, so all the objects it links to
        // already exist.
        l.Finish();
        l.MakeWorld();
        return l;
    }

    void MakeCamera()
    {
        cam = Build.Obj("Main Camera", null, 0, 2);
        // Sets z to -10, which puts the camera in front of the objects at z 0 as it looks along
        // +z, Unity's default camera direction.
        cam.transform.position = new Vector3(0, 2, -10);
        Build.Add<Camera>(cam);
        Build.Add<Animator>(cam);
        Build.Add<AudioSource>(cam).clip = new AudioClip("locationMusic");
        // The camera's view: what carries destrMissile is gone once it leaves it.
        var view = Build.Obj("View", cam, 0, 2);
        view.tag = "DestrMissiles";
        // A trigger box 40 wide and 24 high. As a child of the camera it moves with the view.
        Build.Box(view, 40, 24, true);
    }

    void MakeHero()
    {
        hero = Build.Obj("Hero", null, 0, 1);
        hero.tag = "Hero";
        var rb = Build.Add<Rigidbody2D>(hero);
        // A high gravity scale so the hero falls fast; the jump values in the controller are tuned
        // against it.
        rb.gravityScale = 10;
        var body = Build.Add<CapsuleCollider2D>(hero);
        body.size = new Vector2(1, 2);
        Build.Add<Animator>(hero);
        controller = Build.Add<HeroController>(hero);
        stats = Build.Add<HeroStats>(hero);
        magic = Build.Add<HeroMagic>(hero);
        Build.Add<StatusBarScript>(hero);

        controller.cam = cam;
        controller.camFollowObject = Build.Obj("CamFollow", null, 0, 2);
        controller.camFollowTransform = Build.Obj("CamFollowPoint", hero, 0, 2).transform;
        // Chained assignment: camFollowY, camFollowX and camFollow all become true.
        controller.camFollow = controller.camFollowX = controller.camFollowY = true;
        controller.speed = 15;
        controller.JumpAccelerationTimer = 0.2f;
        controller.attackSpeed = 4;
        controller.damageTakenCooldownDuration = 1;
        controller.ControlOn = true;
        controller.coll = Build.Obj("HeroCollider", hero);
        stats.centerHero = Build.Obj("CenterHero", hero, 0, 1).transform;

        var groundCheck = Build.Obj("GroundCheck", hero, 0, 0);
        Build.Box(groundCheck, 0.8f, 0.2f, true);
        Build.Add<GroundCheck>(groundCheck).hero = hero;

        weapon = Build.Obj("Weapon", hero, 1.5f, 1);
        weapon.tag = "Weapon";
        Build.Box(weapon, 2, 1.5f, true);
        Build.Add<LinkToObjects>(weapon).Obj_1 = Build.Obj("WeaponPoint", weapon, 2, 1);
        // The weapon's hit box starts inactive; HeroWeaponSwing gets this object, which it uses
        // during a swing.
        weapon.SetActive(false);
        var swing = Build.Add<HeroWeaponSwing>(hero);
        swing.controller = controller;
        swing.weapon = weapon;

        worldCanvas = Build.Obj("WorldCanvas");
        Build.Add<LinkToObjects>(worldCanvas).Obj_1 = Build.Obj("WorldTexts", worldCanvas);
        controller.worldCanvas = worldCanvas;
        controller.DamageText = Prefab<Text>("DamageText");
        // Each name must be a public field of HeroController. GetField returns null for any other
        // name, and the SetValue call would then throw a NullReferenceException. Each field gets
        // its own Text prefab.
        foreach (var name in new[] { "PoisonText", "BurningText", "IceText", "LightningText", "LaserText", "EarthText", "PlusDamageText", "PlusRuneText", "PlusPhysArmText", "PlusMagArmText" })
            typeof(HeroController).GetField(name).SetValue(controller, Prefab<Text>(name));

        stats.level = 1;
        stats.maxExp = 150;
        // Current, max and main values all start equal at 100; stamina below works the same way.
        stats.health = stats.maxHealth = stats.MainHealth = 100;
        stats.stamina = stats.maxStamina = stats.MainStamina = 100;
        stats.damage = stats.MainDamage = 20;
        stats.runes = stats.MainRunes = 10;
        // the flash where a blow lands, coloured by the element of the weapon's rune
        stats.dmgEffect = Build.Prefab("DmgEffect");
        Build.Add<SpriteRenderer>(stats.dmgEffect);
    }

    // A UI element kept as a prefab (texts that the scripts instantiate).
    static T Prefab<T>(string name) where T : Component, new()
    {
        T t = Build.Ui<T>(name, null);
        Runtime.MakePrefab(t.gameObject);
        return t;
    }

    void MakeCanvas()
    {
        canvas = new GameObject("Canvas", typeof(RectTransform));
        Build.Add<Canvas>(canvas);
        Build.Add<AudioSource>(canvas);
        canv = Build.Add<CanvScript>(canvas);
        Build.Add<updEquip>(canvas);
        canv.cam = cam;
        canv.Hero = hero;
        canv.heroMenuObject = Build.Ui<Image>("HeroMenu", canvas).gameObject;
        canv.ControlObject = Build.Ui<Image>("Control", canvas).gameObject;
        canv.mapObject = Build.Ui<Image>("Map", canvas).gameObject;
        canv.gameOverObj = Build.Ui<Image>("GameOver", canvas, false).gameObject;
        // The game-over panel's clip sounds as it opens (canvasSoundEvent).
        var gameOverSound = Build.Add<canvasSoundEvent>(canv.gameOverObj);
        gameOverSound.canvas = canvas;
        Build.FillAssets(gameOverSound);
        // With no state set, the clip plays while the animator is enabled, and 0.1 s in it calls
        // play_1 on the scripts of the panel, the canvasSoundEvent among them. Its length is 0, so
        // it does not loop.
        var gameOverClip = Build.Add<EnemyClip>(canv.gameOverObj);
        gameOverClip.animator = Build.Add<Animator>(canv.gameOverObj);
        gameOverClip.events = new[] { "play_1" };
        gameOverClip.at = new[] { 0.1f };
        canv.itemIndicator = Build.Ui<Image>("ItemIndicator", canvas, false);
        canv.subMenu = new GameObject[70];
        // 70 submenu panels under the hero menu, each starting hidden.
        for (int i = 0; i < 70; i++) canv.subMenu[i] = Build.Ui<Image>("SubMenu" + i, canv.heroMenuObject, false).gameObject;
        canv.equipmentScripts = Build.Obj("EquipmentScripts", canvas);
        canv.itemScripts = Build.Obj("ItemScripts", canvas);
        canv.staminaLowObj = Build.Ui<Image>("StaminaLow", canvas, false).gameObject;
        canv.staminaLowSpawnParent = Build.Ui<Image>("StaminaLowSpawn", canvas).gameObject;
        // Each setting has an on button, shown at first, and an off button, hidden. Clicking the
        // shown one calls the change with the opposite value, e.g. SoundOn calls
        // SoundChange(false).
        canv.soundOnButton = Build.Button("SoundOn", canv.heroMenuObject, () => canv.SoundChange(false)).gameObject;
        canv.soundOffButton = Build.Button("SoundOff", canv.heroMenuObject, () => canv.SoundChange(true), false).gameObject;
        canv.musicOnButton = Build.Button("MusicOn", canv.heroMenuObject, () => canv.MusicChange(false)).gameObject;
        canv.musicOffButton = Build.Button("MusicOff", canv.heroMenuObject, () => canv.MusicChange(true), false).gameObject;
        canv.equip_1 = Build.Button("Equip1", canv.heroMenuObject, () => canv.switchEquip(false));
        canv.equip_2 = Build.Button("Equip2", canv.heroMenuObject, () => canv.switchEquip(true), false);
        // Closes the menu, shows the controls again and calls canv.time(1).
        Build.Button("Continue", canv.heroMenuObject, () => { canv.heroMenuObject.SetActive(false); canv.ControlObject.SetActive(true); canv.time(1); });
        Build.Button("MainMenu", canv.heroMenuObject, () => canv.loadScen(0));
        Build.Button("Restart", canv.gameOverObj, canv.loadLastScene);
        Build.Button("Quit", canv.heroMenuObject, canv.q);
        Build.Button("MoreGames", canv.heroMenuObject, canv.moreGames);
        Build.Button("YouTube", canv.heroMenuObject, canv.youtube);
        Build.Button("VK", canv.heroMenuObject, canv.vk);
        stats.upButtons = new Button[6];
        for (int i = 0; i < 6; i++)
        {
            // A copy made for each pass of the loop. The lambdas would otherwise all capture the
            // shared i and see 6 once the loop ends. With the copy, button Up1 calls Increase(1)
            // and Up6 calls Increase(6).
            int stat = i + 1;
            stats.upButtons[i] = Build.Button("Up" + stat, canv.heroMenuObject, () => stats.Increase(stat));
        }
        canv.KickDownSkill_Button = Build.Ui<Button>("KickDownSkill", canv.heroMenuObject);
        canv.DoubleJumpSkill_Button = Build.Ui<Button>("DoubleJumpSkill", canv.heroMenuObject);
        canv.FrostResistanceSkill_Button = Build.Ui<Button>("FrostResistanceSkill", canv.heroMenuObject);
        canv.HighJumpSkill_Button = Build.Ui<Button>("HighJumpSkill", canv.heroMenuObject);
        // All four skill buttons start non-interactable.
        foreach (var b in new[] { canv.KickDownSkill_Button, canv.DoubleJumpSkill_Button, canv.FrostResistanceSkill_Button, canv.HighJumpSkill_Button })
            b.interactable = false;
        stats.canvas = canvas;
        // New Game+'s button, closed until the story's end opens it (built before the locations' pieces)
        nonNgButton = Build.Ui<Image>("NewGamePlusClosed", canv.heroMenuObject).gameObject;
        ngButton = Build.Button("NewGamePlus", canv.heroMenuObject, () => { newGamePlus.inNG_Plus(); canv.loadLastScene(); }, false).gameObject;
    }

    // The room (the enemies, remade from its template when the hero comes back in), the level
    // (what stays) with the save point, and what the location holds.
    void MakeRoom()
    {
        room = Build.Obj("Room");
        roomObjects = Build.Obj("RoomObjects", room);
        Build.Add<LinkToObjects>(room).Obj_1 = roomObjects;
        // The stats are given the room as a whole, not roomObjects.
        stats.nextRoomObjects = room;
        level = Build.Obj("Level");

        // In the first location the ground is a child of roomObjects; elsewhere it sits under
        // level. Either way it is a 200 by 2 box at y -1.
        ground = Build.Obj("Ground", scene == Scenes.FirstLocation ? roomObjects : level, 0, -1);
        ground.tag = "Ground";
        Build.Box(ground, 200, 2);

        // The save point's x: -10 in the first location, 5 elsewhere. SavePosition is built at the
        // same coordinates as a child of the save point.
        float at = scene == Scenes.FirstLocation ? -10 : 5;
        var sp = Build.Obj("SavePoint", roomObjects, at, 1);
        Build.Box(sp, 2, 3, true);
        savePoint = Build.Add<SavePoint>(sp);
        savePoint.hero = hero;
        savePoint.Equipment = equipment;
        savePoint.Runes = runes;
        savePoint.items = items;
        // An empty array, so the save point has no maps to index.
        savePoint.maps = new GameObject[0];
        savePoint.pointNumber = 1;
        savePoint.sceneNumber = scene;
        savePoint.savePosition = Build.Obj("SavePosition", sp, at, 1).transform;
        savePoint.confirmSave = Build.Ui<Image>("ConfirmSave", canvas, false).gameObject;
        // Other scenes stop here after Place, so they get no sword, ghoul or exit, and sword stays
        // null.
        if (scene != Scenes.FirstLocation)
        {
            Place();
            return;
        }

        // The sword is equipment[0] from the catalogue, placed at x 8 in a loot box at the same
        // spot.
        sword = Gear("Sword", roomObjects, 8, equipment[0]);
        LootBox("SwordBox", "Box_1_0", roomObjects, 8, sword.gameObject);

        ghoul = Enemies.Ghoul(this, 25, 1);
        // The ghoul at x 25 is registered with the save point as its first enemy.
        savePoint.enemy_1 = ghoul;

        // An exit at x 60 that leads to the menu scene; its transLocation is filled in Finish with
        // the other exits.
        exit = Exit("ExitToMenu", roomObjects, 60, Scenes.Menu).gameObject;
        Place();
    }

    void Finish()
    {
        foreach (var c in new Component[] { controller, magic, hero.GetComponent<StatusBarScript>(), canv })
            Build.Fill(c);
        // Guarded because only the first location builds a sword.
        if (sword != null) Build.Fill(sword);
        foreach (transLocation t in exits) Build.Fill(t);
        // The hero's stats are filled using the equipment slot names.
        Build.Fill(stats, Slots);
        Build.FillAssets(savePoint);
        // Every equipment piece and rune is filled against EquipmentParts, and every item against
        // "UseButton". Runes also fill their runeScript, so each object needs those components.
        foreach (GameObject e in equipment) Build.Fill(e.GetComponent<Equipment>(), EquipmentParts);
        foreach (GameObject r in runes)
        {
            Build.Fill(r.GetComponent<Equipment>(), EquipmentParts);
            Build.Fill(r.GetComponent<runeScript>());
        }
        foreach (GameObject i in items) Build.Fill(i.GetComponent<ItemScript>(), "UseButton");
    }
}
