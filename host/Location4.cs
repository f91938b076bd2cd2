using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Scene 4, the stone mountains: what it holds (see host/Locations.cs). Going east: boots in
// a box, the ice kinds one at a time (on the ground first, then in the air), the ice zone and
// the frost resistance just past it, a fight zone of an ice dog and an ice fear, the ice
// boulder's fall, a platform that the kick down breaks, the elite mage and a box with the
// spear's ice rune, then the bosses (the crazy one, the ice monster, Geldar) and the way on.
public partial class Location
{
    void Location4()
    {
        LootBox("BootsBox", "Box_4_2", level, 40, Gear("Boots1", level, 40, equipment[7]).gameObject);
        Enemy(Enemies.IceCreature, 100);
        Enemy(Enemies.IceSpirit, 190, 8);
        // the ice zone: it hurts while the hero stands in it, until he has the frost resistance
        Piece<IceZone>("IceZone", roomObjects, 285, 1, 30, 4);
        SkillTrigger("FrostResistance", 310, 3);
        FightZone zone = Enemies.Zone(this, "IceFightZone", 390, Enemy(Enemies.IceDog, 410), Enemy(Enemies.IceFear, 425, 8));
        Keep("FightZone_", zone.gameObject);
        Enemy(Enemies.Frostbitten, 500);

        // The talk before the boulder falls. No script calls startDestr: the scene's button does,
        // so the talk's button ends it and starts the fall (the black back is made with the
        // world, after these pieces).
        DialogueTrigger("IceBoulderTalk", 580, "Гора дрожит!", "The mountain is shaking!");
        IceCreatureBouldDestroy boulder = IceBoulder(610);
        Runtime.Objects.First(g => g.name == "IceBoulderTalkDialogueClose").GetComponent<Button>().onClick.AddListener(() =>
        {
            boulder.blackBack = blackBack;
            boulder.startDestr();
        });

        KickDownPlatform("KickDownPlatform", "kickDown_4_1", 680);
        Enemy(Enemies.EliteMage, 760);
        LootBox("RuneBox", "Box_4_1", level, 840, Gear("IceSpearRune", level, 840, runes[13]).gameObject);
        SaveAt(890);
        Boss(Enemies.Crazy, 1000);
        SaveAt(1140);
        Boss(Enemies.IceMonster, 1250);
        SaveAt(1390);
        Boss(Enemies.Geldar, 1500);
        WayOn(1650);
    }

    // The ice boulder, high on the slope: its fall (startDestr) takes the control and the
    // camera to it while its clip plays; the clip's events (SHAKESOUND, DESTRSOUND) are the
    // animator's part.
    public IceCreatureBouldDestroy IceBoulder(float x)
    {
        var b = Build.Obj("IceBoulder", roomObjects, x, 4);
        var animator = Build.Add<Animator>(b);
        animator.enabled = false;
        var fall = Build.Add<IceCreatureBouldDestroy>(b);
        fall.hero = hero;
        fall.camPos = Build.Obj("IceBoulderCam", b, x, 4).transform;
        Build.FillAssets(fall);
        var clip = Build.Add<EnemyClip>(b);
        clip.animator = animator;
        clip.events = new[] { "SHAKESOUND", "DESTRSOUND" };
        clip.at = new[] { 0.5f, 1.5f };
        return fall;
    }
}
