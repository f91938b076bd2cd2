using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// A location's persistent world, rooms and map. A room (HeroStats.nextRoomObjects) is made anew
// each time the hero enters it, by TransRoom from an inactive template, so what it holds comes
// back (its ground, its enemies); the level holds what stays: the save points, the exits, the
// doors, the map zones, the things to pick up and the world pieces that the save points save.
// Here: the save point's prompt and its "saved" notice, the black back and load screen of the
// transitions, the map with a piece for each room and a marker of the path to the next
// location, a teleport with its menu (a button for each location), the exits with their own
// saves; in scene 1 a second room behind a door and the way back, a box with loot in it, and a
// death zone at the bottom of the pit under the level.
public partial class Location
{
    public GameObject level, area2, room2, room1Template, roomTemplate, blackBack, loadScreen;
    public List<transLocation> exits = new List<transLocation>();
    public transLocation wayOn;
    // How far east a further location reaches: its ground and its map run to here.
    public float length = 200;
    public GameObject saveUI, teleportUI, teleportMenu, doorToRoom2, doorBack, deathZone;
    public saveMaps mapAll, menuMapAll;
    public saveMaps[] mapPieces, menuMapPieces;
    public Image playerPos;
    public pathToNextLoc pathOut;
    public SavePoint exitSave, teleportSave;
    public TeleportScript teleport;
    public BoxScript box;
    public GetEquip boxLoot;

    // The map pieces' names, one for each room of a location; the teleport opens with its
    // location's first piece.
    public static string[] MapNames(int scene)
    {
        return scene == Scenes.FirstLocation ? new[] { "Map_1_1", "Map_1_2" } : new[] { "Map_" + scene + "_1" };
    }

    // A way out of the location to another scene (transLocation); the hero comes out at the save
    // point of that scene with the point number 1. MakeWorld gives it its own save and fade.
    public transLocation Exit(string name, GameObject parent, float x, int toScene)
    {
        var go = Build.Obj(name, parent, x, 1);
        Build.Box(go, 2, 6, true);
        var trans = Build.Add<transLocation>(go);
        trans.sceneNumber = toScene;
        trans.pointNumber = toScene == Scenes.Menu ? 0 : 1;
        trans.Control = canv.ControlObject;
        exits.Add(trans);
        return trans;
    }

    // The way on to the next location, at the far end of this one.
    public transLocation WayOn(float x)
    {
        length = x;
        return wayOn = Exit("WayOn", level, x, scene + 1);
    }

    void MakeWorld()
    {
        var stay = Runtime.Objects.Where(g => g.transform.parent == roomObjects.transform
            && (g.GetComponent<GetEquip>() != null || g.GetComponent<BoxScript>() != null)).ToList();
        stay.Add(savePoint.gameObject);
        stay.AddRange(exits.Select(t => t.gameObject));
        foreach (GameObject g in stay)
            g.transform.SetParent(level.transform);
        blackBack = Build.Ui<Image>("BlackBack", canvas).gameObject;
        Build.Add<Animator>(blackBack);
        loadScreen = Build.Ui<Image>("LoadScreen", canvas, false).gameObject;
        // A tip on the load screen, one of three at random.
        var tips = Build.Add<RandomHelp>(loadScreen);
        tips.numberOfHelps = 3;
        tips.helps = new GameObject[3];
        for (int i = 0; i < 3; i++) tips.helps[i] = Build.Ui<Image>("Tip" + (i + 1), loadScreen, false).gameObject;
        if (scene == Scenes.FirstLocation)
        {
            deathZone = Build.Obj("DeathZone", level, -60, -30);
            Build.Box(deathZone, 400, 4, true);
            Build.Add<DeathZone>(deathZone);
            var pitBottom = Build.Obj("PitBottom", level, -60, -33);
            pitBottom.tag = "Ground";
            Build.Box(pitBottom, 400, 2);
        }
        else
        {
            // the ground from the wall at the start to the wall at the end, past the way on
            ground.transform.position = new Vector3(length / 2, -1, 0);
            ground.GetComponent<BoxCollider2D>().size = new Vector2(length + 40, 2);
            var wall = Build.Obj("StartWall", level, -12, 10);
            Build.Box(wall, 2, 24);
        }
        // the end of the level, just past the way on
        Build.Box(Build.Obj("EndWall", level, length + 8 * System.Math.Sign(length), 10), 2, 24);

        MakeMap();
        if (scene == Scenes.FirstLocation) MakeArea2();

        GameObject confirm = savePoint.confirmSave;
        Build.Button("OK", confirm, () => confirm.SetActive(false));
        savePoint.maps = mapPieces.Concat(menuMapPieces).Select(m => m.gameObject).ToArray();
        savePoint.numberOfMaps = savePoint.maps.Length;
        saveUI = Prompt("SaveUI", savePoint.gameObject);
        Build.Button("Save", saveUI.GetComponent<PromptClip>().contents, () => savePoint.save(true));
        foreach (SavePoint s in saves)
        {
            Catalogue(s);
            SavePoint sp = s;
            Build.Button("Save", Prompt("SaveUI", s.gameObject).GetComponent<PromptClip>().contents, () => sp.save(true));
        }

        // Each exit saves where the hero stands before it (point 2) and fades out on its own
        // black background, whose clip ends in locTrans().
        foreach (transLocation trans in exits)
        {
            var save = Build.Add<SavePoint>(trans.gameObject);
            Catalogue(save);
            save.pointNumber = 2;
            save.sceneNumber = scene;
            float x = trans.transform.position.x;
            save.savePosition = Build.Obj(trans.name + "Position", trans.gameObject, x - System.Math.Sign(x) * 4, 1).transform;
            trans.blackBack = Build.Ui<Image>(trans.name + "Fade", canvas).gameObject;
            Build.Add<Animator>(trans.blackBack);
            trans.loadScreen = loadScreen;
            trans.pathToNextLocName = "" + trans.sceneNumber;
            Build.Add<FadeClip>(trans.gameObject).trans = trans;
        }
        if (exit != null) exitSave = exit.GetComponent<SavePoint>();

        MakeTeleport();

        // The room as it was built is also the template that the way back makes it from.
        room1Template = Object.Instantiate(room);
        room1Template.name = "Room1";
        room1Template.SetActive(false);
        roomTemplate = room1Template;
        foreach (TransRoom door in arenaDoors)
        {
            door.nextRoomObjects = scene == Scenes.FirstLocation ? room2 : roomTemplate;
            door.blackBack = blackBack;
        }
        if (scene != Scenes.FirstLocation) return;
        doorToRoom2 = Door("DoorToRoom2", level, -40, room2, -186);
        doorBack = Door("DoorBack", area2, -182, room1Template, -36);
    }

    void MakeMap()
    {
        mapPieces = new saveMaps[MapNames(scene).Length];
        menuMapPieces = new saveMaps[mapPieces.Length];
        mapAll = MapPanel(canv.mapObject, "Map", mapPieces);
        menuMapAll = MapPanel(Build.Ui<Image>("MenuMap", canv.heroMenuObject).gameObject, "MenuMap", menuMapPieces);
        playerPos = Build.Ui<Image>("PlayerPos", canv.mapObject);
        var path = Build.Ui<Image>("PathToNextLoc", canv.mapObject);
        path.enabled = false;
        pathOut = Build.Add<pathToNextLoc>(path.gameObject);
        pathOut.sceneNumber = "" + (scene + 1);
        if (scene == Scenes.FirstLocation) MapZone("MapZone1", level, 0, 200, 0);
        else MapZone("MapZone1", level, length / 2, length + 40, 0);
    }

    saveMaps MapPanel(GameObject panel, string name, saveMaps[] pieces)
    {
        string[] names = MapNames(scene);
        var all = Build.Add<saveMaps>(Build.Ui<Image>(name + "All", panel).gameObject);
        all.nameMap = "";
        all.TextPercentMap = Build.Text(name + "Percent", panel);
        all.TextPercentMap.text = "0%";
        for (int i = 0; i < pieces.Length; i++)
        {
            var image = Build.Ui<Image>(name + "Room" + (i + 1), panel);
            image.enabled = false;
            pieces[i] = Build.Add<saveMaps>(image.gameObject);
            pieces[i].nameMap = names[i];
            pieces[i].plusPercent = 100f / pieces.Length;
            pieces[i].allMap = all.gameObject;
        }
        return all;
    }

    // The zone of a room that uncovers its map piece.
    void MapZone(string name, GameObject parent, float x, float width, int piece)
    {
        var zone = Build.Obj(name, parent, x, 5);
        Build.Box(zone, width, 14, true);
        var ms = Build.Add<MapSystem>(zone);
        ms.mapImage = mapPieces[piece].GetComponent<Image>();
        ms.mapImageMenu = menuMapPieces[piece].GetComponent<Image>();
        ms.playerPos = playerPos;
    }

    // Left of the first room, behind a door: ground that ends in a wall at the pit's edge, a box
    // with a hammer in it, the room's map zone and camera limit, and the second room's template.
    void MakeArea2()
    {
        area2 = Build.Obj("Area2", level, -200, 0);
        MapZone("MapZone2", area2, -200, 40, 1);
        var limit = Build.Obj("CamLimit2", area2, -200, 5);
        Build.Box(limit, 40, 14, true);
        Build.Add<camLimit>(limit).x = true;

        box = LootBox("Box", "Box_1_1", area2, -200, Gear("BoxLoot", area2, -200, equipment[9]).gameObject);
        boxLoot = box.item_1.GetComponent<GetEquip>();

        var ground2 = Build.Obj("Ground2", area2, -200, -1);
        ground2.tag = "Ground";
        Build.Box(ground2, 40, 2);
        Build.Box(Build.Obj("PitEdge", area2, -179, 10), 2, 24);

        room2 = Build.Obj("Room2");
        Build.Add<LinkToObjects>(room2).Obj_1 = Build.Obj("Room2Objects", room2);
        room2.SetActive(false);
    }

    // A piece of equipment or a rune to pick up (GetEquip): walking over it opens it in the
    // catalogue.
    public GetEquip Gear(string name, GameObject parent, float x, GameObject piece)
    {
        var go = Build.Obj(name, parent, x, 0.5f);
        Build.Box(go, 1, 1, true);
        var get = Build.Add<GetEquip>(go);
        get.itemScript = piece;
        get.equip = true;
        return get;
    }

    // A piece of the world at (x, y): a trigger box, its Animator and its script, which is given
    // the hero where it has that field and blank sounds.
    public T Piece<T>(string name, GameObject parent, float x, float y = 1, float w = 1, float h = 2) where T : MonoBehaviour, new()
    {
        GameObject go = Build.Obj(name, parent, x, y);
        Build.Box(go, w, h, true);
        Build.Add<Animator>(go);
        T piece = Build.Add<T>(go);
        var field = typeof(T).GetField("hero");
        if (field != null) field.SetValue(piece, hero);
        Build.FillAssets(piece);
        return piece;
    }

    // A box that a strike opens (BoxScript), with one or two things to pick up in it (a piece of
    // equipment, a rune or items) whose colliders are off until then; the save point keeps it, so
    // that what it holds is had once.
    public BoxScript LootBox(string name, string boxName, GameObject parent, float x, GameObject loot, GameObject loot_2 = null)
    {
        var box = Piece<BoxScript>(name, parent, x, 0.5f, 1.5f, 1);
        box.boxName = boxName;
        loot.GetComponent<BoxCollider2D>().enabled = false;
        box.item_1 = loot;
        if (loot_2 != null) loot_2.GetComponent<BoxCollider2D>().enabled = false;
        box.item_2 = loot_2;
        Keep("box_", box.gameObject);
        return box;
    }

    // A platform that breaks under the hero's kick down (its splash); the save point keeps it.
    public kickDownPlatform KickDownPlatform(string name, string kickDownName, float x)
    {
        var platform = Piece<kickDownPlatform>(name, level, x, 1, 2, 2);
        platform.kickDownName = kickDownName;
        Keep("kickDown_", platform.gameObject);
        return platform;
    }

    // The teleport of the location, and its menu with a button for each location: the button of a
    // location (and its map) shows once the hero has stood at its teleport, or, for the other
    // locations, once the map piece of its teleport is saved (their own TeleportScript, as the
    // other scenes' teleports are, opens them when the menu is first shown).
    void MakeTeleport()
    {
        float at = scene == Scenes.FirstLocation ? -20 : 15;
        var tp = Build.Obj("Teleport", level, at, 1);
        Build.Box(tp, 2, 3, true);
        teleportSave = Build.Add<SavePoint>(tp);
        Catalogue(teleportSave);
        teleportSave.pointNumber = 10;
        teleportSave.sceneNumber = scene;
        teleportSave.savePosition = Build.Obj("TeleportPosition", tp, at, 1).transform;
        teleport = Build.Add<TeleportScript>(tp);
        teleport.hero = hero;
        teleport.blackBack = blackBack;
        teleport.loadScreen = loadScreen;
        teleportMenu = teleport.teleportMenu = Build.Ui<Image>("TeleportMenu", canvas, false).gameObject;
        for (int n = Scenes.FirstLocation; n <= Scenes.LastLocation; n++)
        {
            int to = n;
            var button = Build.Button("Location" + n, teleportMenu, () => teleport.teleport(to));
            Build.Add<Image>(button.gameObject).enabled = false;
            var map = Build.Ui<Image>("TeleportMap" + n, teleportMenu);
            map.enabled = false;
            var opens = n == scene ? teleport : Build.Add<TeleportScript>(button.gameObject);
            opens.nameTeleportMap = MapNames(n)[0];
            opens.buttonInTeleportMenu = button;
            opens.imageInTeleportMenu = map;
        }
        Build.Button("CloseTeleports", teleportMenu, () => teleportMenu.SetActive(false));
        teleportUI = Prompt("TeleportUI", tp);
        Build.Button("Teleports", teleportUI.GetComponent<PromptClip>().contents, () =>
        {
            teleport.JustOpenTeleport();
            teleportMenu.SetActive(true);
        });
    }

    // The save points on the way, beside the first one.
    List<SavePoint> saves = new List<SavePoint>();

    // A save point on the way (point 3 and on): the game saved there starts again there. MakeWorld
    // gives it what the first one saves, and its prompt.
    public SavePoint SaveAt(float x)
    {
        var go = Build.Obj("SavePoint" + (saves.Count + 3), level, x, 1);
        Build.Box(go, 2, 3, true);
        var sp = Build.Add<SavePoint>(go);
        sp.pointNumber = saves.Count + 3;
        sp.sceneNumber = scene;
        sp.savePosition = Build.Obj(go.name + "Position", go, x, 1).transform;
        saves.Add(sp);
        return sp;
    }

    // The save point keeps a piece of the world in its first free slot of a kind (box_, lever_,
    // stone_, kickDown_, DestrWall_, ElementalWall_, FightZone_, plot_, enemy_).
    public void Keep(string slot, GameObject piece)
    {
        for (int i = 1; ; i++)
        {
            var f = typeof(SavePoint).GetField(slot + i);
            if (f.GetValue(savePoint) as GameObject != null) continue;
            f.SetValue(savePoint, piece);
            return;
        }
    }

    // Every save point of the scene saves what the first one does: the catalogue, the map
    // pieces, the enemies and world pieces.
    void Catalogue(SavePoint sp)
    {
        foreach (FieldInfo f in typeof(SavePoint).GetFields())
            if (f.FieldType == typeof(GameObject) || f.FieldType == typeof(GameObject[]) || f.Name == "numberOfMaps")
                f.SetValue(sp, f.GetValue(savePoint));
    }

    // A prompt over an object, which ActiveUI fades in while the hero is near.
    GameObject Prompt(string name, GameObject at)
    {
        var prompt = Build.Ui<Image>(name, at).gameObject;
        Build.Add<Animator>(prompt);
        Build.Add<PromptClip>(prompt).contents = Build.Ui<Image>(name + "Panel", prompt, false).gameObject;
        Build.Add<ActiveUI>(at).UIobj = prompt;
        return prompt;
    }

    public GameObject Door(string name, GameObject parent, float x, GameObject next, float toX)
    {
        var door = Build.Obj(name, parent, x, 1);
        Build.Box(door, 2, 6, true);
        var t = Build.Add<TransRoom>(door);
        t.heroPos = Build.Obj(name + "HeroPos", door, toX, 1).transform;
        t.blackBack = blackBack;
        t.nextRoomObjects = next;
        return door;
    }
}

// The animator's part in a prompt: its clip shows the prompt's contents while the Animator's
// "On" is set (ActiveUI sets it when the hero comes near) and hides them when it is cleared.
public class PromptClip : MonoBehaviour
{
    public GameObject contents;

    void Update()
    {
        bool on = GetComponent<Animator>().GetBool("On");
        if (contents.activeSelf != on) contents.SetActive(on);
    }
}

// The animator's part in leaving a location: the black background's fade clip, which runs
// whatever the time scale, ends in an event that calls transLocation.locTrans() (0.75 s).
public class FadeClip : MonoBehaviour
{
    public transLocation trans;
    float timer;

    void Update()
    {
        if (!trans.blackBack.GetComponent<Animator>().GetBool("On")) return;
        timer += Time.unscaledDeltaTime;
        if (timer >= 0.75f)
        {
            timer = float.MinValue;
            trans.locTrans();
        }
    }
}
