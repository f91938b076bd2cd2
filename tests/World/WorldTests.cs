using System.Linq;
using UnityEngine;
using Xunit;

// Job 9, the persistent world: each piece that remembers its state (opened by the weapon, a
// spell or the kick down), saved by the save point and loaded when the scene starts again; the
// blood pool, the levers of the final boulder, the cutscenes of the stones and the ice boulder,
// and the hazards.
public class WorldTests
{
    // In reach of the hero's weapon at x = 0: a box with loot, a lever with its wall, a wall
    // hiding a secret passage, a stone; further on a fire wall, and under x = -3 a platform
    // that breaks under the kick down.
    class Pieces
    {
        public BoxScript box;
        public GameObject loot, leverWall, passage;
        public LeverScript lever;
        public destroyedWall wall;
        public stonesScript stone;
        public ElementalWall fireWall;
        public kickDownPlatform platform;

        public Pieces(Location l)
        {
            box = l.Piece<BoxScript>("Box", l.level, 2, 0.5f, 1.5f, 1);
            box.boxName = "Box_T";
            loot = Build.Obj("Loot", l.level, 2, 0.5f);
            // The loot's collider is off until the box opens.
            Build.Box(loot, 1, 1, true).enabled = false;
            box.item_1 = loot;
            lever = l.Piece<LeverScript>("Lever", l.level, 2);
            lever.leverName = "Lever_T";
            lever.cycleTime = 0.3f;
            leverWall = Build.Obj("LeverWall", l.level, 10, 1);
            // The Animators start disabled, so an enabled one shows that its piece reacted.
            Build.Add<Animator>(leverWall).enabled = false;
            lever.wall = leverWall;
            wall = l.Piece<destroyedWall>("Wall", l.level, 2);
            wall.wallName = "Wall_T";
            wall.GetComponent<Animator>().enabled = false;
            passage = wall.TransToSecretRoom = Build.Obj("Passage", l.level, 3, 1);
            stone = l.Piece<stonesScript>("Stone", l.level, 2);
            stone.stoneName = "Stone_T";
            stone.stonePlatform = Build.Obj("StonePlatform", l.level, 2, 6);
            fireWall = l.Piece<ElementalWall>("FireWall", l.level, 6);
            fireWall.elemWallName = "FireWall_T";
            fireWall.levelWall = 2;
            platform = l.Piece<kickDownPlatform>("Platform", l.level, -3, 1, 2, 2);
            platform.kickDownName = "Platform_T";
            // Each piece is registered on the save point, which saves and restores it.
            l.savePoint.box_10 = box.gameObject;
            l.savePoint.lever_1 = lever.gameObject;
            l.savePoint.DestrWall_1 = wall.gameObject;
            l.savePoint.stone_1 = stone.gameObject;
            l.savePoint.ElementalWall_1 = fireWall.gameObject;
            l.savePoint.kickDown_1 = platform.gameObject;
        }
    }

    // A spell of the hero flying right from x: what an elemental wall answers to.
    static SpellDamage Spell(Location l, float x, SpellDamage.DamageType type, int level)
    {
        GameObject go = Build.Obj("Spell", l.roomObjects, x, 1);
        Build.Box(go, 1, 1, true);
        // A kinematic body with a trigger box, flying right at speed 10.
        Build.Add<Rigidbody2D>(go).bodyType = RigidbodyType2D.Kinematic;
        var s = Build.Add<SpellDamage>(go);
        s.hero = l.hero;
        s.speed = 10;
        s.damageType = type;
        s.SkillLevel = level;
        return s;
    }

    [Fact]
    public void PiecesOpenedStayOpenAfterASaveAndTheRestComeBackClosed()
    {
        Location l = Game.Location();
        var p = new Pieces(l);
        Program.Run(1);
        // The passage stays hidden until the wall breaks.
        Assert.False(p.passage.activeSelf);
        WorldKit.Put(l, 0);
        // One strike at x 0 opens the box, the lever, the wall and the stone together.
        WorldKit.Strike();
        Assert.True(p.box.isOpen && p.box.GetComponent<Animator>().GetBool("Open"));
        Assert.True(p.loot.GetComponent<BoxCollider2D>().enabled);
        Assert.True(p.lever.isOpen && p.leverWall.GetComponent<Animator>().enabled);
        Assert.True(p.wall.isTrue && p.wall.GetComponent<Animator>().enabled && p.passage.activeSelf);
        Assert.True(p.stone.isOpen && p.stone.GetComponent<Animator>().GetBool("Active"));
        // A fire spell from 4 reaches the wall at 6 within 20 frames.
        Spell(l, 4, SpellDamage.DamageType.Fire, 2);
        Program.Run(20);
        Assert.True(p.fireWall.isTrue && p.fireWall.GetComponent<Animator>().GetBool("Destr"));
        l.savePoint.save(false);

        // The platform is broken after the last save: closed again when the game starts.
        WorldKit.Put(l, -3);
        // kickDownOff(true) at x -3 breaks the platform below.
        l.controller.kickDownOff(true);
        Program.Run(20);
        Assert.True(p.platform.isTrue && p.platform.GetComponent<Animator>().GetBool("Destr"));
        l = WorldKit.Restart(s => p = new Pieces(s));
        // On load each saved piece uses its Load state: the loot, the lever's wall, the wall and
        // the fire wall are gone, and the passage is open.
        Assert.True(p.box.isOpen && p.box.GetComponent<Animator>().GetBool("LoadOpen") && !p.loot.activeSelf);
        Assert.True(p.lever.isOpen && p.lever.GetComponent<Animator>().GetBool("Active") && !p.leverWall.activeSelf);
        Assert.True(!p.wall.gameObject.activeSelf && p.passage.activeSelf);
        Assert.True(p.stone.isOpen && p.stone.GetComponent<Animator>().GetBool("LoadActive"));
        Assert.False(p.fireWall.gameObject.activeSelf);
        Assert.True(p.platform.gameObject.activeSelf && !p.platform.isTrue);

        // Broken again and saved, it is gone when the game starts again.
        WorldKit.Put(l, -3);
        l.controller.kickDownOff(true);
        Program.Run(20);
        l.savePoint.save(false);
        l = WorldKit.Restart(s => p = new Pieces(s));
        Assert.False(p.platform.gameObject.activeSelf);
        Assert.Empty(Runtime.errors);
    }

    // Only a spell of the wall's element, and of its level or above, breaks it.
    [Theory]
    [InlineData(SpellDamage.DamageType.Ice, 2, true)]
    [InlineData(SpellDamage.DamageType.Ice, 1, false)]
    [InlineData(SpellDamage.DamageType.Fire, 2, false)]
    public void AnElementalWallOpensOnlyToItsElement(SpellDamage.DamageType type, int level, bool opens)
    {
        // Cases: ice of level 2 opens the level-2 ice wall; ice of level 1 is too weak; fire of
        // level 2 is the wrong element.
        Location l = Game.Location();
        var wall = l.Piece<ElementalWall>("IceWall", l.level, 6);
        wall.WallType = ElementalWall.wallType.Ice;
        wall.levelWall = 2;
        wall.elemWallName = "IceWall_T";
        l.savePoint.ElementalWall_1 = wall.gameObject;
        Spell(l, 4, type, level);
        Program.Run(20);
        Assert.Equal(opens, wall.isTrue);
        Assert.Equal(opens, wall.GetComponent<Animator>().GetBool("Destr"));
        l.savePoint.save(false);
        // The wall's key is written only when it was broken.
        Assert.Equal(opens, PlayerPrefs.HasKey("IceWall_T"));
    }

    // Scene 3's fire wall stops the hero until the sword's fire skill breaks it and its clip
    // takes it down.
    [Fact]
    public void TheFireWallStopsTheWayUntilTheFireSkillBreaksIt()
    {
        Game.Fresh();
        PlayerPrefs.SetInt("HelpFireWall", 1);
        Game.Load(3);
        Location l = Location.current;
        Program.Run(1);
        // From 264, a second of walking right stays below 270.
        l.hero.transform.position = new Vector3(264, 1, 0);
        Program.Hold(KeyCode.RightArrow, 1);
        Assert.True(l.hero.transform.position.x < 270);
        // A level-1 fire spell from 266 breaks the wall; 1 s later the hero passes 271.
        Spell(l, 266, SpellDamage.DamageType.Fire, 1);
        Program.Wait(1);
        Program.Hold(KeyCode.RightArrow, 1);
        Assert.True(l.hero.transform.position.x > 271);
        Assert.Empty(Runtime.errors);
    }

    // The pool fills while the bleeding hero stands in it; what it holds is saved until it is
    // full, then that it opened, and an opened pool is gone when the game starts again.
    [Fact]
    public void TheBloodPoolFillsWithTheBleedingHeroAndIsSaved()
    {
        Game.Fresh();
        // Written to file before the restart, so the pool loads 9.5.
        PlayerPrefs.SetFloat("BloodPool", 9.5f);
        PlayerPrefs.Save();
        BloodPool pool = null;
        Location l = WorldKit.Restart(s => pool = Pool(s));
        WorldKit.Put(l, 3);
        Program.Wait(0.5f);
        Assert.Equal(9.5f, pool.pool);
        Assert.True(pool.heroStay);
        // 0.4 s of bleeding raises 9.5 to 9.7–9.8, a rate of 0.5 to 0.75 per second.
        l.stats.debuff(3, 30, 0.01f);
        Program.Wait(0.4f);
        Assert.InRange(pool.pool, 9.7f, 9.8f);
        // The save writes the amount held and stops the bleeding.
        l.savePoint.save(false);
        Assert.InRange(PlayerPrefs.GetFloat("BloodPool"), 9.7f, 9.8f);
        Assert.False(l.stats.bleeding);

        l.stats.debuff(3, 30, 0.01f);
        Assert.True(Game.Until(() => pool.isOpen, 1));
        Assert.True(pool.GetComponent<Animator>().GetBool("Open"));
        // ActiveBox turns the box's collider on.
        pool.ActiveBox();
        Assert.True(pool.box.GetComponent<BoxCollider2D>().enabled);
        l.savePoint.save(false);
        l = WorldKit.Restart(s => pool = Pool(s));
        // An opened pool that was saved is inactive on load.
        Assert.False(pool.gameObject.activeSelf);
        Assert.Empty(Runtime.errors);
    }

    static BloodPool Pool(Location l)
    {
        var pool = l.Piece<BloodPool>("BloodPool", l.level, 3, 1, 4, 2);
        pool.box = Build.Obj("PoolBox", l.level, 3, 3);
        Build.Box(pool.box, 1, 1, true).enabled = false;
        l.savePoint.bloodPool = pool.gameObject;
        return pool;
    }

    // Two levers pulled before the last save and a third, one that the hero only walks into,
    // open the final boulder; its plot is then saved.
    [Fact]
    public void ThreeLeversOpenTheFinalBoulder()
    {
        Game.Fresh();
        // Two levers already saved as pulled: the boulder counts 2 on load.
        PlayerPrefs.SetInt("Lever_A", 1);
        PlayerPrefs.SetInt("Lever_B", 1);
        PlayerPrefs.Save();
        FinalBoulder boulder = null;
        LeverScript third = null;
        Location l = WorldKit.Restart(s =>
        {
            GameObject b = Build.Obj("FinalBoulder", s.level, 20, 1);
            Build.Add<Animator>(b).enabled = false;
            boulder = Build.Add<FinalBoulder>(b);
            Build.Add<PlotObject>(b).plotName = "FinalBoulder_T";
            s.savePoint.plot_10 = b;
            foreach (string name in new[] { "Lever_A", "Lever_B", "Lever_C" })
            {
                // Lever_C, at 5, is built last and is the one kept in third; A and B stand at -5.
                third = s.Piece<LeverScript>(name, s.level, name == "Lever_C" ? 5 : -5);
                third.leverName = name;
                third.wall = Build.Obj(name + "Wall", s.level, 30, 1);
                Build.Add<Animator>(third.wall).enabled = false;
                third.finalBould = b;
            }
            // With enterActive, walking into the lever pulls it.
            third.enterActive = true;
            // Only Lever_C is registered on the save point, and its key is written by the save.
            s.savePoint.lever_1 = third.gameObject;
        });
        Program.Run(1);
        Assert.Equal(2, boulder.levers);
        Assert.False(boulder.GetComponent<Animator>().enabled);
        WorldKit.Put(l, 5);
        Program.Run(1);
        Assert.True(third.isOpen);
        Assert.Equal(3, boulder.levers);
        Assert.True(boulder.GetComponent<Animator>().enabled);
        l.savePoint.save(false);
        Assert.True(PlayerPrefs.HasKey("FinalBoulder_T"));
        Assert.True(PlayerPrefs.HasKey("Lever_C"));
        Assert.Empty(Runtime.errors);
    }

    // Struck, the stone takes the control away and the camera to its platform while it moves,
    // shakes the camera at its clip's events, and gives the control back after 10 s.
    [Fact]
    public void TheStoneMovesInACutscene()
    {
        Location l = Game.Location();
        var stone = l.Piece<stonesScript>("Stone", l.level, 2);
        stone.stoneName = "Stone_T";
        stone.stonePlatform = Build.Obj("StonePlatform", l.level, 2, 6);
        WorldKit.Put(l, 0);
        WorldKit.Strike();
        Assert.False(l.controller.ControlOn);
        Assert.False(l.controller.camFollow);
        Assert.False(l.canv.ControlObject.activeSelf);
        // The camera's target reaches the stone's platform within 1 s.
        Assert.True(Game.Until(() => l.controller.camFollowObject.transform.position == stone.stonePlatform.transform.position, 1));
        // The clip's event is called directly.
        stone.StrongShake();
        Assert.True(l.cam.GetComponent<Animator>().GetBool("Shake"));
        Assert.True(Game.Until(() => l.controller.ControlOn, 10));
        Assert.True(l.controller.camFollow && l.canv.ControlObject.activeSelf);
        Assert.Empty(Runtime.errors);
    }

    // The ice boulder's fall: the control off, the camera held on the boulder, its clip started
    // at 2 s, the camera back on the hero and the control back at 7.75 s.
    [Fact]
    public void TheIceBoulderFallsInACutscene()
    {
        Location l = Game.Location();
        IceCreatureBouldDestroy fall = l.IceBoulder(40);
        GameObject b = fall.gameObject;
        fall.blackBack = l.blackBack;
        Program.Run(1);
        fall.startDestr();
        Assert.False(l.controller.ControlOn);
        Assert.True(l.blackBack.GetComponent<Animator>().GetBool("On"));
        // At 2.1 s the clip is running, the black back is off and the camera holds x 40.
        Program.Wait(2.1f);
        Assert.True(b.GetComponent<Animator>().enabled);
        Assert.False(l.blackBack.GetComponent<Animator>().GetBool("On"));
        Assert.Equal(40, l.cam.transform.position.x, 1);
        // The control comes back within a further 6 s.
        Assert.True(Game.Until(() => l.controller.ControlOn, 6));
        Assert.True(l.controller.camFollowX && l.canv.ControlObject.activeSelf);
        Assert.Equal(l.hero.transform.position.x, l.cam.transform.position.x, 0);
        Assert.Empty(Runtime.errors);
    }

    [Fact]
    public void TheDeathZoneKillsTheHero()
    {
        Location l = Game.Location();
        l.hero.transform.position = new Vector3(-150, 1, 0);
        // Placed at -150, the hero dies within 3 s, and the game over follows within 2 s more.
        Assert.True(Game.Until(() => l.controller.Dead, 3));
        Assert.True(Game.Until(() => l.canv.gameOverObj.activeSelf, 2));
        Assert.Empty(Runtime.errors);
    }

    // The ice zone takes 1.5 % of the hero's health each half second that he stays in it, with
    // its text; with the frost resistance learnt it is gone.
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void TheIceZoneHurtsUntilFrostResistanceIsLearnt(bool resistant)
    {
        Game.Fresh();
        // Skill 3 saved as learnt.
        if (resistant) PlayerPrefs.SetInt("HeroSkill_3", 1);
        PlayerPrefs.Save();
        IceZone zone = null;
        Location l = WorldKit.Restart(s => zone = s.Piece<IceZone>("IceZone", s.level, 10, 1, 6, 4));
        WorldKit.Put(l, 10);
        // 1.05 s is two half-second ticks: 100 - 2 × 1.5 = 97, with two texts.
        Program.Wait(1.05f);
        Assert.Equal(resistant ? 100 : 97, l.stats.health, 1);
        Assert.Equal(resistant ? 0 : 2, Runtime.Objects.Count(g => g.name == "IceText(Clone)"));
        Assert.Equal(!resistant, zone.gameObject.activeSelf);
        // Out of the zone, he loses no more health.
        WorldKit.Put(l, 0);
        Program.Wait(1);
        Assert.Equal(resistant ? 100 : 97, l.stats.health, 1);
        Assert.Empty(Runtime.errors);
    }

    // Beyond what the decor's test covers (the thorns that hurt, the spawner gone at the room's
    // Finish): one limited in number leaves that many thorns, one limited in time is gone once
    // that long has passed since its last thorn.
    [Theory]
    [InlineData(true, 3, 3)]
    [InlineData(false, 0.2f, 1)]
    public void AThornSpawnerStopsAtItsLimit(bool byNumber, float limit, int thorns)
    {
        Location l = Game.Location();
        GameObject g = Enemies.ThornSpawner(l, -60, 1, -10);
        var s = g.GetComponent<ThornSpawner>();
        // Both limits take the same value, and only one of them is switched on.
        s.limitNumbers = byNumber;
        s.numberLimit = limit;
        s.limitTime = !byNumber;
        s.TimeLimit = limit;
        // Unity's == reports the destroyed spawner as null.
        Assert.True(Game.Until(() => g == null, 1.2f));
        Assert.Equal(thorns, Runtime.Objects.Count(o => o.name == "Thorn(Clone)"));
        Assert.Empty(Runtime.errors);
    }
}
