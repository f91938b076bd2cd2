using UnityEngine;

// Scene 3, the swamp: what it holds (see host/Locations.cs).
public partial class Location
{
    void Location3()
    {
        // A slug in its swamp; the way it runs to the hero crosses a jump zone. Then a box with
        // the first pistol, for the hornet that flies above.
        Enemy(Enemies.Slug, 90);
        Enemies.JumpZone(this, 82);
        LootBox("PistolBox", "Box_3_2", level, 150, Gear("Pistol1", level, 150, equipment[4]).gameObject);
        Enemy(Enemies.Hornet, 200, 6);
        // A wall of fire, and the help before it.
        HelpTrigger("HelpFireWall", 260, "Огненную стену разрушит огненное умение меча (1)", "A fire wall gives way to the sword's fire skill (1)");
        FireWall(270);
        Enemy(Enemies.LghtTotem, 340);
        // The high jump to learn, the mark of where it leads, and a platform to jump up to.
        var highJump = SkillTrigger("HighJump", 420, 4);
        HighJumpMark(440, highJump.gameObject);
        Platform(470);
        Enemy(Enemies.LghSpirit, 540, 8);
        LootBox("RuneBox", "Box_3_1", level, 610, Gear("LightningDaggerRune", level, 610, runes[10]).gameObject, Pickup(RunePowder, 610, 0.5f, 6));
        LootBox("ShardBox", "Box_3_3", level, 620, Pickup(RuneShard, 620, 0.5f, 3));
        Enemy(Enemies.SwampGuard, 680);
        // A fire mage and a fire golem that a fight zone sets on together; the save point keeps
        // the zone and the pages of its enemies.
        GameObject mage = Enemies.FireMage(this, 785), golem = Enemies.FireGolem(this, 795);
        Keep("FightZone_", Enemies.Zone(this, "FightZone_3_1", 760, mage, golem).gameObject);
        Keep("enemy_", mage);
        Keep("enemy_", golem);
        Enemy(Enemies.Giant, 880);
        // The bosses in their arenas, the rating request between them, and the way on.
        SaveAt(970);
        Boss(Enemies.SwampMon, 1080);
        RateRequest("RateRequest3", 1200);
        SaveAt(1215);
        Boss(Enemies.StoneGuards, 1320);
        WayOn(1460);

        // A wall of fire that the sword's first fire skill (its fireballs, SkillLevel 1) breaks;
        // it stops the way until its clip ("Destr") takes it down.
        void FireWall(float x)
        {
            var wall = Piece<ElementalWall>("FireWall", roomObjects, x);
            wall.elemWallName = "FireWall_3_1";
            wall.WallType = ElementalWall.wallType.Fire;
            wall.levelWall = 1;
            Enemies.AnimClip(wall.gameObject, "Destr", Build.Box(Build.Obj("FireWallSolid", wall.gameObject, x, 10), 1, 24), 0, 0.5f);
            Keep("ElementalWall_", wall.gameObject);
        }

        // A mark of where to try the high jump, shown once the skill is learnt (its trigger gone).
        void HighJumpMark(float x, GameObject skill)
        {
            Build.Add<highJumpCheck>(Build.Obj("HighJumpMark", roomObjects, x, 1)).rune = skill;
        }

        // A platform over the way, solid while the hero is near it (ActiveCollider), on the
        // ground or in the air of a jump up to it.
        void Platform(float x)
        {
            var platform = Build.Obj("Platform", roomObjects, x, 6);
            platform.tag = "Ground";
            Build.Box(platform, 4, 0.5f).enabled = false;
            var zone = Build.Obj("PlatformZone", roomObjects, x, 14);
            Build.Box(zone, 12, 30, true);
            var active = Build.Add<ActiveCollider>(zone);
            active.obj = platform;
            active.boxColl = true;
        }
    }
}
