using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Scene 1's persistent world, rooms and map. A room (HeroStats.nextRoomObjects) is made anew
// each time the hero enters it, by TransRoom from an inactive template, so what it holds comes
// back (its ground, its enemies); the level holds what stays: the save points, the exit, the
// doors, the map zones, the things to pick up and the world pieces that the save points save.
// Here: the save point's prompt and its "saved" notice, the black back and load screen of the
// transitions, the map with a piece for each room and a marker of the path out, a second room
// behind a door and the way back, a box with loot in it, a teleport with its menu, the exit's
// own save, and a death zone at the bottom of the pit under the level.
public partial class Location
{
    public GameObject level, area2, room2, room1Template, blackBack, loadScreen;
    public GameObject saveUI, teleportUI, teleportMenu, doorToRoom2, doorBack, deathZone;
    public saveMaps mapAll, menuMapAll;
    public saveMaps[] mapPieces = new saveMaps[2], menuMapPieces = new saveMaps[2];
    public Image playerPos;
    public pathToNextLoc pathOut;
    public SavePoint exitSave, teleportSave;
    public TeleportScript teleport;
    public BoxScript box;
    public GetEquip boxLoot;

    // The map pieces' names, one for each room; the teleport opens with its room's piece.
    public static readonly string[] MapNames = { "Map_1_1", "Map_1_2" };

    void MakeWorld()
    {
        level = Build.Obj("Level");
        var stay = Runtime.Objects.Where(g => g.transform.parent == roomObjects.transform
            && (g.GetComponent<GetEquip>() != null || g.GetComponent<BoxScript>() != null)).ToList();
        foreach (GameObject g in stay.Concat(new[] { savePoint.gameObject, exit }))
            g.transform.SetParent(level.transform);
        blackBack = Build.Ui<Image>("BlackBack", canvas).gameObject;
        Build.Add<Animator>(blackBack);
        loadScreen = Build.Ui<Image>("LoadScreen", canvas, false).gameObject;
        deathZone = Build.Obj("DeathZone", level, -60, -30);
        Build.Box(deathZone, 400, 4, true);
        Build.Add<DeathZone>(deathZone);
        var pitBottom = Build.Obj("PitBottom", level, -60, -33);
        pitBottom.tag = "Ground";
        Build.Box(pitBottom, 400, 2);

        MakeMap();
        MakeArea2();

        GameObject confirm = savePoint.confirmSave;
        Build.Button("OK", confirm, () => confirm.SetActive(false));
        savePoint.maps = mapPieces.Concat(menuMapPieces).Select(m => m.gameObject).ToArray();
        savePoint.numberOfMaps = savePoint.maps.Length;
        for (int i = 1; i <= 40; i++)
        {
            var slot = typeof(SavePoint).GetField("box_" + i);
            if (slot.GetValue(savePoint) as GameObject != null) continue;
            slot.SetValue(savePoint, box.gameObject);
            break;
        }
        saveUI = Prompt("SaveUI", savePoint.gameObject);
        Build.Button("Save", saveUI.GetComponent<PromptClip>().contents, () => savePoint.save(true));

        exitSave = Build.Add<SavePoint>(exit);
        Catalogue(exitSave);
        exitSave.pointNumber = 2;
        exitSave.sceneNumber = Scenes.FirstLocation;
        exitSave.savePosition = Build.Obj("ExitPosition", exit, 56, 1).transform;
        var trans = exit.GetComponent<transLocation>();
        // The exit fades out on its own black background, whose clip ends in locTrans().
        trans.blackBack = Build.Ui<Image>("ExitFade", canvas).gameObject;
        Build.Add<Animator>(trans.blackBack);
        trans.loadScreen = loadScreen;
        trans.pathToNextLocName = "" + trans.sceneNumber;
        Build.Add<FadeClip>(exit).trans = trans;

        MakeTeleport();

        // The room as it was built is also the template that the way back makes it from.
        room1Template = Object.Instantiate(room);
        room1Template.name = "Room1";
        room1Template.SetActive(false);
        doorToRoom2 = Door("DoorToRoom2", level, -40, room2, -186);
        doorBack = Door("DoorBack", area2, -182, room1Template, -36);
    }

    void MakeMap()
    {
        mapAll = MapPanel(canv.mapObject, "Map", mapPieces);
        menuMapAll = MapPanel(Build.Ui<Image>("MenuMap", canv.heroMenuObject).gameObject, "MenuMap", menuMapPieces);
        playerPos = Build.Ui<Image>("PlayerPos", canv.mapObject);
        var path = Build.Ui<Image>("PathToNextLoc", canv.mapObject);
        path.enabled = false;
        pathOut = Build.Add<pathToNextLoc>(path.gameObject);
        pathOut.sceneNumber = "" + exit.GetComponent<transLocation>().sceneNumber;
        MapZone("MapZone1", level, 0, 200, 0);
    }

    saveMaps MapPanel(GameObject panel, string name, saveMaps[] pieces)
    {
        var all = Build.Add<saveMaps>(Build.Ui<Image>(name + "All", panel).gameObject);
        all.nameMap = "";
        all.TextPercentMap = Build.Text(name + "Percent", panel);
        all.TextPercentMap.text = "0%";
        for (int i = 0; i < pieces.Length; i++)
        {
            var image = Build.Ui<Image>(name + "Room" + (i + 1), panel);
            image.enabled = false;
            pieces[i] = Build.Add<saveMaps>(image.gameObject);
            pieces[i].nameMap = MapNames[i];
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

    // Left of the first room, behind a door: ground, a box with a hammer in it, the room's map
    // zone and camera limit, and the second room's template (a ghoul that comes back).
    void MakeArea2()
    {
        area2 = Build.Obj("Area2", level, -200, 0);
        MapZone("MapZone2", area2, -200, 40, 1);
        var limit = Build.Obj("CamLimit2", area2, -200, 5);
        Build.Box(limit, 40, 14, true);
        Build.Add<camLimit>(limit).x = true;

        var b = Build.Obj("Box", area2, -200, 0.5f);
        Build.Box(b, 1.5f, 1, true);
        Build.Add<Animator>(b);
        box = Build.Add<BoxScript>(b);
        box.hero = hero;
        box.boxName = "Box_1_1";
        box.boxOpen = new AudioClip("boxOpen");
        var loot = Build.Obj("BoxLoot", area2, -200, 0.5f);
        Build.Box(loot, 1, 1, true).enabled = false;
        boxLoot = Build.Add<GetEquip>(loot);
        boxLoot.itemScript = equipment[9];
        boxLoot.equip = true;
        box.item_1 = loot;

        room2 = Build.Obj("Room2");
        var objects2 = Build.Obj("Room2Objects", room2);
        Build.Add<LinkToObjects>(room2).Obj_1 = objects2;
        var ground2 = Build.Obj("Ground2", objects2, -200, -1);
        ground2.tag = "Ground";
        Build.Box(ground2, 40, 2);
        room2.SetActive(false);
    }

    void MakeTeleport()
    {
        var tp = Build.Obj("Teleport", level, -20, 1);
        Build.Box(tp, 2, 3, true);
        teleportSave = Build.Add<SavePoint>(tp);
        Catalogue(teleportSave);
        teleportSave.pointNumber = 10;
        teleportSave.sceneNumber = Scenes.FirstLocation;
        teleportSave.savePosition = Build.Obj("TeleportPosition", tp, -20, 1).transform;
        teleport = Build.Add<TeleportScript>(tp);
        teleport.hero = hero;
        teleport.nameTeleportMap = MapNames[0];
        teleport.blackBack = blackBack;
        teleport.loadScreen = loadScreen;
        teleportMenu = teleport.teleportMenu = Build.Ui<Image>("TeleportMenu", canvas, false).gameObject;
        teleport.buttonInTeleportMenu = Build.Button("Location1", teleportMenu, () => teleport.teleport(Scenes.FirstLocation));
        Build.Add<Image>(teleport.buttonInTeleportMenu.gameObject).enabled = false;
        teleport.imageInTeleportMenu = Build.Ui<Image>("TeleportMap1", teleportMenu);
        teleport.imageInTeleportMenu.enabled = false;
        Build.Button("CloseTeleports", teleportMenu, () => teleportMenu.SetActive(false));
        teleportUI = Prompt("TeleportUI", tp);
        Build.Button("Teleports", teleportUI.GetComponent<PromptClip>().contents, () =>
        {
            teleport.JustOpenTeleport();
            teleportMenu.SetActive(true);
        });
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

    GameObject Door(string name, GameObject parent, float x, GameObject next, float toX)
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
