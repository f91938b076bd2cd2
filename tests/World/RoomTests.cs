using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Job 10: the doors between rooms, the exit to another scene, the camera limits, the map pieces
// found and saved, the teleport, and the colliders switched on near the hero.
public class RoomTests
{
    // Through the door at x = -40 into the second room, whose room is made from its template
    // while the first is taken away, and back.
    [Fact]
    public void ADoorMakesTheNextRoomAndTakesTheOldOneAway()
    {
        Location l = Game.Location();
        GameObject room1 = l.room;
        // 2.7 s to the left reaches the door, and 0.5 s more lets the change finish.
        Program.Hold(KeyCode.LeftArrow, 2.7f);
        Program.Wait(0.5f);
        GameObject room2 = l.stats.nextRoomObjects;
        // The room is a clone of the template, which stays inactive.
        Assert.Equal("Room2(Clone)", room2.name);
        Assert.True(room2.activeInHierarchy && !l.room2.activeSelf);
        // Unity's == reports a destroyed object as null, so the first room and its ghoul have been
        // destroyed.
        Assert.True(room1 == null && l.ghoul == null);
        Assert.Equal(-186, l.hero.transform.position.x, 0);
        Assert.Equal(-186, l.cam.transform.position.x, 0);
        Assert.True(l.controller.OnGround);
        Assert.False(l.blackBack.GetComponent<Animator>().GetBool("On"));
        // Here the camera stops following in x: walking on to the left leaves it at -186.
        Assert.False(l.controller.camFollowX);
        Program.Hold(KeyCode.LeftArrow, 0.5f);
        Assert.Equal(-186, l.cam.transform.position.x, 0);

        // Going back right builds the first room again, puts the hero at -36 and lets the camera
        // follow in x again.
        Program.Hold(KeyCode.RightArrow, 0.8f);
        Program.Wait(0.5f);
        Assert.True(room2 == null);
        Assert.Equal("Room1(Clone)", l.stats.nextRoomObjects.name);
        Assert.Equal(-36, l.hero.transform.position.x, 0);
        Assert.True(l.controller.camFollowX);
        Program.Hold(KeyCode.RightArrow, 1.5f);
        // Exactly one active ghoul, and it belongs to the new first room.
        GameObject ghoul = Runtime.Objects.Single(g => g.GetComponent<GhoulCont>() != null && g.activeInHierarchy);
        Assert.Same(l.stats.nextRoomObjects.transform, ghoul.transform.parent.parent);
        Assert.Empty(Runtime.errors);
    }

    // The exit (the way on, at the west end) saves, then keeps the scene it leads to and the path
    // found for the map, stops the game and loads that scene once the screen is black; back in
    // the first location, the map marks the path out.
    [Fact]
    public void TheExitSavesAndLoadsTheSceneItLeadsTo()
    {
        Location l = Game.Location();
        Assert.False(l.pathOut.GetComponent<Image>().enabled);
        // Just east of the way on, so 0.3 s to the left reaches it.
        WorldKit.Put(l, -1096);
        Program.Hold(KeyCode.LeftArrow, 0.3f);
        Assert.Equal(0, Time.timeScale);
        Assert.True(l.controller.UnDead && !l.canv.ControlObject.activeSelf);
        Assert.True(l.wayOn.blackBack.GetComponent<Animator>().GetBool("On"));
        Assert.True(l.savePoint.confirmSave.activeSelf);
        // The next scene is saved while scene 1 is still loaded; scene 2 follows within 1 s.
        Assert.Equal(2, PlayerPrefs.GetInt("sceneNumber"));
        Assert.Equal(Scenes.FirstLocation, Runtime.sceneIndex);
        Assert.True(Game.Until(() => Runtime.sceneIndex == 2, 1));
        // Loaded again, scene 1 marks the path out on the map.
        Game.Load(Scenes.FirstLocation);
        Program.Run(1);
        Assert.True(Location.current.pathOut.GetComponent<Image>().enabled);
        Assert.Empty(Runtime.errors);
    }

    // The first room's piece is found at the start, the second's in the second room: on the
    // map and the menu's map, with the share of the map found; only those saved are there when
    // the game starts again.
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void MapPiecesFoundAreShownAndKeptWhenSaved(bool save)
    {
        Location l = Game.Location();
        Assert.True(l.mapPieces[0].GetComponent<Image>().enabled && l.menuMapPieces[0].GetComponent<Image>().enabled);
        Assert.False(l.mapPieces[1].GetComponent<Image>().enabled);
        // One of the two pieces found: 1/2 = 50%.
        Assert.Equal("50%", l.mapAll.TextPercentMap.text);
        // The player's mark is parented to the piece of the room he is in.
        Assert.Same(l.mapPieces[0].transform, l.playerPos.transform.parent);
        WorldKit.Put(l, -200);
        Assert.True(l.mapPieces[1].GetComponent<Image>().enabled && l.menuMapPieces[1].GetComponent<Image>().enabled);
        Assert.Equal("100%", l.mapAll.TextPercentMap.text);
        Assert.Equal("100%", l.menuMapAll.TextPercentMap.text);
        Assert.Same(l.mapPieces[1].transform, l.playerPos.transform.parent);
        if (save) l.savePoint.save(false);

        // Restart reads the prefs back from file, so the second piece is there only when it was
        // saved.
        l = WorldKit.Restart();
        Assert.Equal(save, l.mapPieces[1].GetComponent<Image>().enabled);
        Assert.Equal(save, l.menuMapPieces[1].GetComponent<Image>().enabled);
        Assert.Equal(save ? "100%" : "50%", l.mapAll.TextPercentMap.text);
        Assert.Empty(Runtime.errors);
    }

    // The teleport is opened where it stands, or on load once its room's map piece is saved;
    // the hero is taken to it, in the scene chosen in its menu.
    [Fact]
    public void ATeleportOpensAndTakesTheHeroToIt()
    {
        Location l = Game.Location();
        Image button = l.teleport.buttonInTeleportMenu.GetComponent<Image>();
        Assert.False(button.enabled || l.teleport.imageInTeleportMenu.enabled);
        // 1.35 s to the left reaches the teleport and opens it.
        Program.Hold(KeyCode.LeftArrow, 1.35f);
        Assert.True(Program.Click("Teleports"));
        Assert.True(l.teleportMenu.activeSelf && button.enabled && l.teleport.imageInTeleportMenu.enabled);
        Program.Hold(KeyCode.RightArrow, 1.35f);
        Assert.True(Program.Click("Location1"));
        Assert.False(l.teleportMenu.activeSelf);
        Assert.True(l.controller.UnDead && l.savePoint.confirmSave.activeSelf);
        Assert.True(Game.Until(() => Location.current != l, 1));

        l = Location.current;
        Program.Run(1);
        // The teleport sets point 10, at x -20.
        Assert.Equal(10, PlayerPrefs.GetInt("pointNumber"));
        Assert.Equal(-20, l.hero.transform.position.x, 0);
        Assert.True(l.teleport.buttonInTeleportMenu.GetComponent<Image>().enabled);
        Assert.Empty(Runtime.errors);
    }

    // From scene 1 each way on leads to the next location: the hero comes out at its save point,
    // and walking on he meets its first enemy waking. Each way on saves, the map of the location
    // left with it, so that the teleport of the last location offers every location and takes
    // the hero to the one chosen.
    [Fact]
    public void EachWayOnLeadsToTheNextLocationAndTheTeleportBack()
    {
        Location l = Game.Location();
        for (int scene = Scenes.FirstLocation; scene < Scenes.LastLocation; scene++)
        {
            // The hero is put 4 units inside the way on and walks toward it.
            float x = l.wayOn.transform.position.x;
            KeyCode on = x > 0 ? KeyCode.RightArrow : KeyCode.LeftArrow;
            WorldKit.Put(l, x > 0 ? x - 4 : x + 4);
            Input.SetKey(on, true);
            Assert.True(Game.Until(() => Runtime.sceneIndex == scene + 1, 2));
            Input.SetKey(on, false);
            Program.Run(1);
            l = Location.current;
            // Each location's save point puts the hero out at x 5.
            Assert.Equal(5, l.hero.transform.position.x, 0);
            // Enemies inactive on arrival; the wait ends when one of them wakes.
            var asleep = Runtime.Objects.Where(g => g.GetComponent<EnemyStats>() != null && !g.activeSelf).ToList();
            Input.SetKey(KeyCode.RightArrow, true);
            // Read() always returns false, so it only closes dialogues on the way and never ends
            // the wait.
            Assert.True(Game.Until(() => Read() || asleep.Any(g => g.activeSelf), 10), "an enemy of scene " + (scene + 1) + " wakes");
            Input.SetKey(KeyCode.RightArrow, false);
        }

        WorldKit.Put(l, 15);
        Assert.True(Program.Click("Teleports"));
        // Every location, from the first to the last, is offered in the menu.
        for (int scene = Scenes.FirstLocation; scene <= Scenes.LastLocation; scene++)
            Assert.True(Game.Shown("Location" + scene).GetComponent<Image>().enabled);
        Assert.True(Program.Click("Location2"));
        Assert.True(Game.Until(() => Runtime.sceneIndex == 2, 1));
        Program.Run(1);
        Assert.Equal(15, Location.current.hero.transform.position.x, 0);
        Assert.Empty(Runtime.errors);
    }

    // A dialogue or a message on the way is read and closed, as a player would.
    static bool Read()
    {
        GameObject close = Runtime.Objects.FirstOrDefault(g => g.activeInHierarchy && g.GetComponent<Button>() != null
            && (g.name.EndsWith("DialogueClose") || g.name.EndsWith("MessageOk")));
        if (close != null) Program.Click(close.name);
        return false;
    }

    [Fact]
    public void ActiveColliderSwitchesAPlatformOnWhileTheHeroIsNear()
    {
        Location l = Game.Location();
        GameObject platform = Build.Obj("Platform", l.level, -60, 3);
        BoxCollider2D box = Build.Box(platform, 4, 0.5f);
        PolygonCollider2D polygon = Build.Add<PolygonCollider2D>(platform);
        // Both colliders start off; the zone at -60 turns them on only while the hero is inside.
        box.enabled = polygon.enabled = false;
        var zone = l.Piece<ActiveCollider>("PlatformZone", l.level, -60, 1, 8, 4);
        zone.obj = platform;
        zone.boxColl = zone.polygonColl = true;
        WorldKit.Put(l, -60);
        Assert.True(box.enabled && polygon.enabled);
        WorldKit.Put(l, -70);
        Assert.False(box.enabled || polygon.enabled);
        Assert.Empty(Runtime.errors);
    }
}
