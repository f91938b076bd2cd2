using UnityEngine;

// Scene 2, the fated city (see host/Locations.cs): a talk on coming in and a spear in a box,
// then the regular kinds one at a time with the world's pieces and hazards between them (a fire
// snake, a lever that opens the wall across the way, a blade whose cut bleeds and the blood pool
// that the hero's blood fills, a fight zone with a smasher and a fencer, a stone and its
// cut-scene, armour in a box, a cracked wall with a box in the passage behind it, the double
// jump); then the champion, the hammer's fire rune in a box, the illusion, and the way on.
public partial class Location
{
    void Location2()
    {
        DialogueTrigger("FatedCity", 40, "Город мёртв... но кто-то ждёт меня впереди.", "The city is dead... but someone waits for me ahead.");
        LootBox("SpearBox", "Box_2_1", level, 70, Gear("Spear1", level, 70, equipment[3]).gameObject);
        Enemy(Enemies.Dissected, 140);
        Enemy(Enemies.Reaper, 230);
        Enemies.FireSnake(this, 320, 1);
        Lever("CityLever", 400, 410);
        Enemy(Enemies.Werewolf, 490);
        // The blade cuts and the cut bleeds: the blood that fills the pool beyond it.
        var cut = Enemies.CycleBlade(this, 570, 1, 6).GetComponent<EnemyDamage>();
        cut.debuff = EnemyDamage.Debuff.Bleeding;
        cut.DebuffChance = 100;
        cut.DebuffTime = 40;
        cut.DebuffDamage = 0.25f;
        Pool(584, Pickup(BloodVial, 584, 0.5f));
        var zone = Enemies.Zone(this, "CityFightZone", 680, Enemy(Enemies.Smasher, 705), Enemy(Enemies.Fencer, 715));
        Keep("FightZone_", zone.gameObject);
        Stone("CityStone", 800);
        LootBox("ArmourBox", "Box_2_2", level, 840, Gear("Armour1", level, 840, equipment[6]).gameObject);
        Enemy(Enemies.WarGolem, 910);
        SecretWall("CityWall", 980, LootBox("CitySecretBox", "CitySecretBox", level, 982, Pickup(StrongHealRune, 982, 0.5f)).gameObject);
        Enemy(Enemies.Exper, 1060);
        SkillTrigger("DoubleJump", 1110, 2);
        SaveAt(1130);
        Boss(Enemies.Champ, 1240);
        LootBox("CityRuneBox", "CityRuneBox", level, 1380, Gear("FireHammerRune", level, 1380, runes[4]).gameObject, Pickup(RunePowder, 1380, 0.5f, 4));
        LootBox("ShardBox", "Box_2_3", level, 1390, Pickup(RuneShard, 1390, 0.5f, 2));
        SaveAt(1410);
        Boss(Enemies.Illusion, 1520);
        WayOn(1680);
    }

    // A lever (LeverScript) and the wall across the way that it opens: struck, it starts the
    // wall's clip, which takes the wall out of the way (its collider off once the clip is through).
    public LeverScript Lever(string name, float x, float wallX)
    {
        var lever = Piece<LeverScript>(name, roomObjects, x);
        lever.leverName = name;
        lever.cycleTime = 0.3f;
        lever.wall = Build.Obj(name + "Wall", roomObjects, wallX, 10);
        Build.Add<Animator>(lever.wall).enabled = false;
        Enemies.AnimClip(lever.wall, "", Build.Box(lever.wall, 2, 24), 0, 1.3f);
        Keep("lever_", lever.gameObject);
        return lever;
    }

    // A stone (stonesScript): struck, it moves its platform in a cut-scene (the camera on the
    // platform and the control off for 10 s); its clip shakes the camera as the platform goes.
    public stonesScript Stone(string name, float x)
    {
        var stone = Piece<stonesScript>(name, roomObjects, x);
        stone.stoneName = name;
        stone.stonePlatform = Build.Obj(name + "Platform", roomObjects, x, 6);
        Enemies.AnimClip(stone.gameObject, "Active", null, 0, 0, "LightShake", 3f, "StrongShake", 6f);
        Keep("stone_", stone.gameObject);
        return stone;
    }

    // The blood pool (BloodPool): it fills while the bleeding hero stands in it; full, its clip
    // drains it and lays bare the box at its bottom (ActiveBox), whose loot is then picked up.
    public BloodPool Pool(float x, GameObject loot)
    {
        var pool = Piece<BloodPool>("BloodPool", roomObjects, x, 1, 4, 2);
        pool.box = loot;
        loot.GetComponent<BoxCollider2D>().enabled = false;
        Enemies.AnimClip(pool.gameObject, "Open", null, 0, 0, "BLOODCYCLE", 0.3f, "BOXCYCLE", 1f, "ActiveBox", 1.5f);
        savePoint.bloodPool = pool.gameObject;
        return pool;
    }

    // A cracked wall (destroyedWall) that a strike breaks, opening the passage behind it
    // (TransToSecretRoom) with what it hides.
    public destroyedWall SecretWall(string name, float x, GameObject hidden)
    {
        var wall = Piece<destroyedWall>(name, roomObjects, x);
        wall.GetComponent<Animator>().enabled = false;
        wall.wallName = name;
        wall.TransToSecretRoom = Build.Obj(name + "Passage", roomObjects, x + 1, 1);
        hidden.transform.SetParent(wall.TransToSecretRoom.transform);
        Keep("DestrWall_", wall.gameObject);
        return wall;
    }
}
