using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Scene 4, the stone mountains: what it holds (see host/Locations.cs). Going east: boots to
// pick up, the ice kinds one at a time (on the ground first, then in the air), the ice zone and
// the frost resistance just past it, a fight zone of an ice dog and an ice fear, the ice
// boulder's fall, a platform that the kick down breaks, the elite mage and a box with the
// spear's ice rune, then the bosses (the crazy one, the ice monster, Geldar) and the way on.
public partial class Location
{
    void Location4()
    {
        // Something to pick up (GetEquip): a piece of equipment or a rune.
        GetEquip Equip(GameObject piece, float x)
        {
            var go = Build.Obj(piece.name + "Pickup", roomObjects, x, 0.5f);
            Build.Box(go, 1, 1, true);
            var g = Build.Add<GetEquip>(go);
            g.itemScript = piece;
            g.equip = true;
            return g;
        }

        // A box with loot in it: a strike opens it, and a moment later (BoxScript switches its
        // collider on) the loot can be picked up.
        BoxScript Box(string boxName, GameObject piece, float x)
        {
            var b = Build.Obj(boxName, roomObjects, x, 0.5f);
            Build.Box(b, 1.5f, 1, true);
            Build.Add<Animator>(b);
            var box = Build.Add<BoxScript>(b);
            box.hero = hero;
            box.boxName = boxName;
            box.item_1 = Equip(piece, x).gameObject;
            box.item_1.GetComponent<BoxCollider2D>().enabled = false;
            Build.FillAssets(box);
            Keep("box_", b);
            return box;
        }

        // The ice zone: it hurts while the hero stands in it, until he has the frost resistance.
        IceZone Ice(float x, float width)
        {
            var z = Build.Obj("IceZone", roomObjects, x, 1);
            Build.Box(z, width, 4, true);
            Build.Add<Animator>(z);
            var zone = Build.Add<IceZone>(z);
            Build.FillAssets(zone);
            return zone;
        }

        // A platform that breaks under the kick down; the save point keeps it broken.
        kickDownPlatform Platform(string kickDownName, float x)
        {
            var p = Build.Obj(kickDownName, roomObjects, x, 1);
            Build.Box(p, 2, 2, true);
            Build.Add<Animator>(p);
            var platform = Build.Add<kickDownPlatform>(p);
            platform.hero = hero;
            platform.kickDownName = kickDownName;
            Build.FillAssets(platform);
            Keep("kickDown_", p);
            return platform;
        }

        // The ice boulder, high on the slope: its fall (startDestr) takes the control and the
        // camera to it while its clip plays; the clip's events (SHAKESOUND, DESTRSOUND) are the
        // animator's part.
        IceCreatureBouldDestroy Boulder(float x)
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

        Equip(equipment[7], 40);
        Enemy(Enemies.IceCreature, 100);
        Enemy(Enemies.IceSpirit, 190, 8);
        Ice(285, 30);
        SkillTrigger("FrostResistance", 310, 3);
        FightZone zone = Enemies.Zone(this, "IceFightZone", 390, Enemy(Enemies.IceDog, 410), Enemy(Enemies.IceFear, 425, 8));
        Keep("FightZone_", zone.gameObject);
        Enemy(Enemies.Frostbitten, 500);

        // The talk before the boulder falls. No script calls startDestr: the scene's button does,
        // so the talk's button ends it and starts the fall (the black back is made with the
        // world, after these pieces).
        DialogueTrigger("IceBoulderTalk", 580, "Гора дрожит!", "The mountain is shaking!");
        IceCreatureBouldDestroy boulder = Boulder(610);
        Runtime.Objects.First(g => g.name == "IceBoulderTalkDialogueClose").GetComponent<Button>().onClick.AddListener(() =>
        {
            boulder.blackBack = blackBack;
            boulder.startDestr();
        });

        Platform("kickDown_4_1", 680);
        Enemy(Enemies.EliteMage, 760);
        Box("Box_4_1", runes[13], 840);
        Boss(Enemies.Crazy, 1000);
        Boss(Enemies.IceMonster, 1250);
        Boss(Enemies.Geldar, 1500);
        WayOn(1650);
    }
}
