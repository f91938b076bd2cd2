using UnityEngine;

// Scene 1: what it holds (see host/Locations.cs). The story's start: the prologue with its help
// on the way west, the sword's help. West of the second room, on level ground: the first fight,
// the regular enemies (a jump zone where the berserk chases the hero), boxes with the sword's
// fire rune, a dagger and a helmet, herbs and a bone, the ghoul of a clip, the kick-down skill
// and a platform that breaks under it, and at the west end the Maneater, whose clip sets the
// enemies beside it on, before the way on.
public partial class Location
{
    public Prolog prolog;
    public getSwordHelp swordHelp;
    public FirstFightZone firstFight;

    void FirstLocation()
    {
        prolog = Prologue();
        swordHelp = SwordHelp();

        // the ground west of the second room (whose own ground reaches -220), to the way on
        var west = Build.Obj("WestGround", level, -665, -1);
        west.tag = "Ground";
        Build.Box(west, 890, 2);

        firstFight = Enemies.FirstFight(this, -260);
        Keep("plot_", firstFight.gameObject);
        Enemies.JumpZone(this, -345);
        Enemy(Enemies.Berserk, -360);
        Enemy(Enemies.Archer, -450);
        Enemy(Enemies.Citizen, -540);
        // the rune, and the powder that upgrades it with a shard (UpgRune)
        LootBox("FireRuneBox", "Box_1_2", level, -580, Gear("FireSwordRune", level, -580, runes[0]).gameObject, Pickup(RunePowder, -580, 0.5f, 2));
        LootBox("GearBox", "Box_1_3", level, -600, Gear("Dagger1", level, -600, equipment[2]).gameObject, Gear("Helmet1", level, -600, equipment[5]).gameObject);
        // what a heal rune is made of (createScript), with a rune shard
        LootBox("HerbBox", "Box_1_4", level, -620, Pickup(Herb, -620, 0.5f, 2), Pickup(Bone, -620, 0.5f));
        Enemy(Enemies.Arachnid, -680);
        Enemies.GhoulInClip(this, -760);
        SkillTrigger("KickDownSkill", -840, 1);
        KickDownPlatform("KickDownPlatform", "KickDown_1_1", -850);

        SaveAt(-870);
        GameObject maneater = Boss(Enemies.Maneater, -980);
        Enemies.Waking(this, maneater); // as the regular enemies, it waits until the hero comes near
        Enemies.BossCall(this, maneater, Enemies.Ghoul(this, -940, 1), Enemies.Toxic(this, -930, 1));
        // The hero comes from the east: a door before the arena's east wall takes him in too.
        var bossRoom = maneater.GetComponent<ManeaterCont>().bossRoom;
        arenaDoors.Add(Door("ManeaterDoorEast", bossRoom, -892, null, -1000).GetComponent<TransRoom>());
        WayOn(-1100);
    }
}
