using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The bosses, each in its arena in the room, with what its scripts read: its agr trigger (or
// the talk whose end starts the fight), its ground check, the shots and blows of its attacks
// (prefabs tagged EnemyDamage), the gate and the ways on that its fight closes and its death
// opens, its health bar, the boss music and the trigger that brings the location's music back.
// In the boss rush (bossRush true) the same arenas are built without the agr triggers: there
// BossRushScr starts each fight (BR_AGR).
public static partial class Enemies
{
    // The parts that the bosses' builders share.
    static class Boss
    {
        // The arena: its root, at the spot where the hero comes in, is the boss's plot object
        // (SavePoint saves it once the boss is dead; later loads find it off) and holds the floor,
        // the boss on its body and the room of its fight (bossRoom: its walls, tagged Finish, keep
        // boss and hero in until the death clears it; the shots go there, under bossRoomParent's
        // parent). Outside it stays what the way needs once the boss is dead: the ways on
        // (trans_1, trans_2), the gate (its animator closes and opens them; `shut` when the fight
        // shows it), and the trigger of the music after the fight. The root links the boss (Obj_1)
        // and the hero's spot (Obj_2), as BossRushScr reads them.
        internal static GameObject Arena<T>(Location l, string name, float x, float health, float exp, string gate, bool shut, bool bossRush, out T cont)
            where T : MonoBehaviour, new()
        {
            var root = Build.Obj(name + "Arena", l.roomObjects, x - 20, 1);
            Build.Add<PlotObject>(root).plotName = name;
            var floor = Build.Obj(name + "Floor", root, x, -1);
            floor.tag = "Ground";
            Build.Box(floor, 180, 2);
            var e = Body(l, name, x, 1, health, exp);
            e.transform.SetParent(root.transform);
            cont = Build.Add<T>(e);
            var es = e.GetComponent<EnemyStats>();
            es.currentHealthBar = Build.Ui<Slider>(name + "HealthBar", l.canvas, false).gameObject;
            var link = Build.Add<LinkToObjects>(root);
            link.Obj_1 = e;
            link.Obj_2 = Build.Obj(name + "HeroSpot", root, x - 20, 1);

            var room = Build.Obj(name + "Room", root, x, 1);
            // The walls stand at x - 75 and x + 75, which puts 150 between them.
            foreach (float end in new[] { x - 75, x + 75 })
            {
                var wall = Build.Obj(name + "Wall", room, end, 20);
                wall.tag = "Finish";
                // thick enough that no dash (Geldar's: 2.5 a step) passes through it in one step
                Build.Box(wall, 6, 42);
                Build.Box(wall, 8, 42, true);
            }
            Try(cont, "bossRoom", room);
            Try(cont, "bossRoomParent", Build.Obj(name + "Shots", room, x, 1));
            Try(cont, "plotObject", root);
            Try(cont, "healthBarObj", es.currentHealthBar);
            Try(cont, "trans_1", Build.Obj(name + "Way1", l.roomObjects, x - 80, 1));
            Try(cont, "trans_2", Build.Obj(name + "Way2", l.roomObjects, x + 80, 1));
            // A null gate, as MoriatRune passes, builds no gate at all.
            if (gate != null)
            {
                var g = Build.Obj(name + "Gate", l.roomObjects, x + 70, 1);
                // The gate's animator starts disabled, so it stays as built until something
                // enables it.
                Build.Add<Animator>(g).enabled = false;
                // With shut the gate starts inactive, left for the fight to show. Otherwise it is
                // there from the start.
                g.SetActive(!shut);
                Try(cont, gate, g);
            }
            var music = Build.Obj(name + "AfterMusic", l.roomObjects, x + 70, 1);
            Build.Box(music, 4, 10, true);
            var after = Build.Add<AfterBossMusic>(music);
            after.cam = l.cam.GetComponent<AudioSource>();
            after.LocMusic = new AudioClip("locationMusic");
            // The trigger starts inactive, so it cannot bring back the location's music before the
            // boss is dead. The controller gets it as afterBossMusicTrigger.
            music.SetActive(false);
            Try(cont, "afterBossMusicTrigger", music);
            Try(cont, "BossMusic", new AudioClip(name + "Music"));
            // Three summons at x - 15, x and x + 15, all inactive, reached by the controller as
            // enemy_1..enemy_3.
            for (int i = 1; i <= 3; i++)
            {
                var summon = Build.Obj(name + "Summon" + i, l.roomObjects, x - 30 + 15 * i, 1);
                summon.SetActive(false);
                Try(cont, "enemy_" + i, summon);
            }
            // Both spellings are tried because each controller keeps only the one it declares.
            Try(cont, "bossRush", bossRush);
            Try(cont, "BossRush", bossRush);
            return e;
        }

        // What is left empty gets blank parts (Build.Fill); the boss rush script is handed on by BR_AGR.
        internal static void Finish(GameObject e, MonoBehaviour cont)
        {
            // Every builder calls Finish last, after all the fields it sets. That way only what is
            // still empty gets blank parts.
            Build.Fill(e.GetComponent<EnemyStats>(), "CommonEnemy");
            Build.Fill(cont, "bossRushScript", "BossRushScript");
        }

        // The boss's agr trigger, in its arena.
        internal static void Agr<T>(Location l, GameObject e, bool bossRush, float w = 30) where T : MonoBehaviour, new()
        {
            // The trigger is moved under the arena's root, so it goes with the plot object. In the
            // boss rush none is built at all.
            if (!bossRush) Enemies.Agr<T>(l, e, w, 12).transform.SetParent(e.transform.parent);
        }

        // The talk before a boss that no trigger starts: dialogueTrigger shows the dialogue, whose
        // last button gives the hero control back and starts the fight.
        internal static void Talk(Location l, GameObject e, bool bossRush, Action start)
        {
            // The boss rush builds no talk, because BR_AGR starts the fight there.
            if (bossRush) return;
            var dialogue = Build.Ui<Image>(e.name + "Dialogue", l.canvas, false).gameObject;
            Build.Button(e.name + "Fight", dialogue, () =>
            {
                // Controls come back before start runs, so the fight never begins with the hero
                // frozen.
                dialogue.SetActive(false);
                l.canv.ControlObject.SetActive(true);
                l.controller.contOn(true);
                start();
            });
            // The talk trigger stands 12 left of the boss, under the arena's root.
            var talk = Build.Obj(e.name + "Talk", e.transform.parent.gameObject, e.transform.position.x - 12, 1);
            Build.Box(talk, 2, 8, true);
            Build.Add<dialogueTrigger>(talk).dialogueObject = dialogue;
        }

        // A shot thrown up that falls (a body).
        internal static GameObject Thrown(string name, float damage)
        {
            var m = Missile(name, damage, 0, 1.5f, 1.5f, 4);
            Build.Add<Rigidbody2D>(m).gravityScale = 4;
            return m;
        }

        // A prefab whose parts hurt (LinkToObjects Obj_1..Obj_n, each tagged EnemyDamage).
        internal static GameObject Linked(string name, float damage, int parts)
        {
            var m = Build.Prefab(name);
            var link = Build.Add<LinkToObjects>(m);
            for (int i = 1; i <= parts; i++)
            {
                // Parts 1.5 wide, set 1.5 apart, so they touch edge to edge. The 8 parts of
                // Moriat's earth balls run 12 long.
                var part = Build.Obj(name + i, m, 1.5f * (i - 1), 0);
                part.tag = "EnemyDamage";
                Build.Box(part, 1.5f, 1.5f, true);
                Hurt(part, damage);
                Set(link, "Obj_" + i, part);
            }
            Runtime.MakePrefab(m);
            var end = Build.Add<ObjDestroy>(m);
            // Each linked prefab lives for 3 s.
            end.timeToDestroy = 3;
            end.TimerOn = true;
            return m;
        }

        // The sound events a shot's clip calls (playSoundEvent) and the sound it keeps making (SoundCycle).
        internal static GameObject Sounding(GameObject m, bool cycle = false)
        {
            Build.FillAssets(Build.Add<playSoundEvent>(m));
            if (cycle)
            {
                var s = Build.Add<SoundCycle>(m);
                // The cycling sound repeats every 0.3 s.
                s.cycleTime = 0.3f;
                Build.FillAssets(s);
            }
            return m;
        }

        // What lands and strikes where it falls (IceSpiritSpike): the spike it leaves.
        internal static GameObject Striking(string name, float damage, float speed)
        {
            var m = Thrown(name, damage);
            var s = Build.Add<IceSpiritSpike>(m);
            s.speed = speed;
            // The spike does the same damage as the body that left it.
            s.Spike = Sounding(Linked(name + "Spike", damage, 1));
            s.iceEffect = Build.Prefab(name + "Effect");
            s.instSound = new AudioClip(name + "Sound");
            return m;
        }

        // What runs along the ground leaving thorns or flames (ThornSpawner).
        internal static GameObject Spawner(string name, GameObject thorn, float speed, int count)
        {
            var m = Build.Prefab(name);
            var s = Build.Add<ThornSpawner>(m);
            s.thorn = thorn;
            s.speed = speed;
            // A new thorn every 0.15 s, with no more than count of them per run.
            s.thornSpawnCycle = 0.15f;
            s.limitNumbers = true;
            s.numberLimit = count;
            Build.FillAssets(s);
            return m;
        }

        internal static GameObject Animated(GameObject go, bool on = true)
        {
            Build.Add<Animator>(go).enabled = on;
            return go;
        }

        internal static void Try(object o, string field, object value)
        {
            // Type.GetField with only a name finds public fields only. When the controller has no
            // field by that name, nothing is set and nothing is thrown. That is how one builder
            // serves controllers with different fields, and also why a misspelt name sets nothing.
            var f = o.GetType().GetField(field);
            if (f != null) f.SetValue(o, value);
        }

        // The boss's resistances: the part of each damage type that it takes, in per cent.
        internal static void Resists(GameObject e, params (string type, float part)[] parts)
        {
            var es = e.GetComponent<EnemyStats>();
            // Each pair sets the field named type + "_damage". For example, ("FIRE", 50) sets
            // FIRE_damage to 50, so the boss takes half of fire damage, 150 takes half again more,
            // and 0 takes none.
            foreach (var p in parts) Set(es, p.type + "_damage", p.part);
        }

        internal static void Cooldown(MonoBehaviour cont, float speed, float min, float max)
        {
            Try(cont, "speed", speed);
            Try(cont, "minCooldownDuration", min);
            Try(cont, "maxCooldownDuration", max);
            // The stagger values are the same for every boss that calls Cooldown.
            Try(cont, "dmgTakenDuration", 0.4f);
            Try(cont, "dmgTakenPush", 10f);
            Try(cont, "dmgChance", 30f);
        }

        // A spawner of missiles on the arena's wall (DamageDecor), off until its stage.
        internal static GameObject Decor(Location l, GameObject room, string name, float x)
        {
            var d = Animated(Build.Obj(name, room, x, 10));
            var decor = Build.Add<DamageDecor>(d);
            decor.hero = l.hero;
            decor.AnimDuration = 0.5f;
            // Missiles come every 1 to 2 s once the spawner is switched on.
            decor.minCycle = 1;
            decor.maxCycle = 2;
            decor.missile = Missile(name + "Missile", 15, 30, 1, 1);
            decor.spawn = d.transform;
            Build.FillAssets(decor);
            d.SetActive(false);
            return d;
        }
    }

    // The swamp monster: fists that splash water, thorns running from a punch, fireballs.
    public static GameObject SwampMon(Location l, float x, bool bossRush = false)
    {
        var e = Boss.Arena<SwampMonCont>(l, "SwampMon", x, 1500, 400, "stones", false, bossRush, out var s);
        Boss.Cooldown(s, 6, 1.5f, 3);
        Boss.Resists(e, ("FIRE", 50), ("ICE", 150));
        s.rightFist = Point(e, "RightFist", 3, 0);
        s.leftFist = Point(e, "LeftFist", -3, 0);
        s.waterSplashYspawn = Point(e, "SplashLevel", 0, 0);
        s.missileSpawn = Point(e, "MissileSpawn", 0, 3);
        s.waterSplash = Build.Prefab("SwampMonWaterSplash");
        // The splash that hurts is separate from the water splash that is only shown.
        s.damageWaterSplash = Missile("SwampMonSplash", 25, 0, 4, 3, 0.5f);
        // Six thorns running at 25.
        s.spikeSpawner = Boss.Spawner("SwampMonThorns", Missile("SwampMonThorn", 15, 0, 1.5f, 3, 0.6f), 25, 6);
        s.missile = Boss.Sounding(Missile("SwampMonFireball", 20, 30, 1, 1), true);
        // Its clips: the growl of its rise; the splash before it (attack 1, and the money or the
        // dive after it); the fist on the ground with splashes and thorns both ways (attack 2);
        // five fireballs from the fist (attack 3); the swing (attack 4).
        AnimClip(e, "Start", null, 0, 0, "startGrowlSound", 0.3f);
        AnimClip(e, "Attack_1", null, 0, 0, "whooshSound", 0.4f, "InstDamageSplashRight", 0.7f);
        AnimClip(e, "Attack_1_1", null, 0, 0, "InstDamageSplashLeft", 0.5f);
        AnimClip(e, "Attack_1_2", null, 0, 0, "leftFistSplash", 0.5f, "rightFistSplashNoSound", 1.2f);
        AnimClip(e, "Attack_2", null, 0, 0, "attack_2_dmgSplash", 1.0f, "attack_2_spikes", 1.05f);
        // Five fireballs, 0.1 s apart from 0.8 s to 1.2 s.
        AnimClip(e, "Attack_3", null, 0, 0, "spawnMissile_1", 0.8f, "spawnMissile_2", 0.9f, "spawnMissile_3", 1.0f, "spawnMissile_4", 1.1f, "spawnMissile_5", 1.2f);
        AnimClip(e, "Attack_4", null, 0, 0, "whooshSound", 0.6f);
        AnimClip(e, "Dead", null, 0, 0, "DeadSound", 0.5f);
        Boss.Agr<SwampMonAgr>(l, e, bossRush);
        Boss.Finish(e, s);
        return e;
    }

    // The champion: an axe that strikes lightning, a charge, missiles; half-way the second stage.
    public static GameObject Champ(Location l, float x, bool bossRush = false)
    {
        var e = Boss.Arena<ChampCont>(l, "Champ", x, 1800, 500, "lattice", false, bossRush, out var c);
        Boss.Cooldown(c, 8, 1.2f, 2.5f);
        Boss.Resists(e, ("LIGHTNING", 25), ("OTHER", 150));
        c.trophyObj = Build.Obj("ChampTrophy", l.roomObjects, x, 1);
        var trophy = Build.Add<GetEquip>(c.trophyObj);
        // Its trophy is equipment[1], equipped when taken.
        trophy.itemScript = l.equipment[1];
        trophy.equip = true;
        c.lghtExpSpawnCycle = 0.1f;
        c.lghtExp = Boss.Sounding(Missile("ChampLightning", 15, 0, 2, 3, 0.4f), true);
        c.axeExp = Missile("ChampAxeBlast", 30, 0, 6, 4, 0.4f);
        c.missile = Missile("ChampMissile", 15, 35, 1, 1);
        c.bigMissile = Boss.Linked("ChampBigMissile", 30, 1);
        c.lghtExpSpawn = Point(e, "LightningSpawn", 0, -0.5f);
        c.axeExpSpawn = Point(e, "AxeSpawn", 3, 0);
        c.missileSpawn = Point(e, "MissileSpawn", 1, 2);
        c.bigMissileSpawn = Point(e, "BigMissileSpawn", 1, 2);
        var axe = Blow(l, e, "Axe", 30, 4, 2, 2);
        // Its axe hits in the swing of attack 1 and in the blows of attacks 3 to 5; it steps as it runs.
        AnimClip(e, "Attack_1", axe, 1.2f, 1.6f);
        AnimClip(e, "Attack_3", axe, 0.9f, 1.3f);
        AnimClip(e, "Attack_4", axe, 0.9f, 1.3f);
        AnimClip(e, "Attack_5", axe, 0.9f, 1.3f);
        // A 0.6 s run with one step sound half-way, at 0.3 s.
        AnimClip(e, "Run", null, 0, 0, "champSteps", 0.3f).length = 0.6f;
        // Its body collider and gravity are off, and the Ground call below is what keeps it on the
        // floor.
        e.GetComponent<CapsuleCollider2D>().enabled = false;
        e.GetComponent<Rigidbody2D>().gravityScale = 0;
        Ground<ChampGround>(e, 1.5f);
        Boss.Agr<ChampAgr>(l, e, bossRush);
        Boss.Finish(e, c);
        return e;
    }

    // The illusion: three stages (fire, ice, lightning), each a third of its health, each with
    // its spawner of missiles and its cast that the hero must break before it ends; it floats,
    // going from place to place (TP).
    public static GameObject Illusion(Location l, float x, bool bossRush = false)
    {
        // 900 health, three stages of 300.
        var e = Boss.Arena<IllusionCont>(l, "Illusion", x, 900, 450, "Lattice", false, bossRush, out var i);
        Boss.Resists(e, ("LASER", 150), ("BLOOD", 50));
        GameObject room = i.bossRoom, root = e.transform.parent.gameObject;
        i.centerArea = Build.Obj("IllusionCenter", root, x, 1).transform;
        i.WhiteBack = Boss.Animated(Build.Ui<Image>("IllusionWhiteBack", l.canvas).gameObject);
        i.WhiteBlack_2 = Build.Ui<Image>("IllusionWhiteBack2", l.canvas, false).gameObject;
        i.FireObj = Build.Obj("IllusionFire", room, x, 1);
        i.IceObj = Build.Obj("IllusionIce", room, x, 1);
        i.LightningObj = Build.Obj("IllusionLightning", room, x, 1);
        i.fireMissileSpawner = Boss.Decor(l, room, "IllusionFireSpawner", x);
        i.iceMissileSpawner = Boss.Decor(l, room, "IllusionIceSpawner", x);
        i.LightningMissileSpawner = Boss.Decor(l, room, "IllusionLightningSpawner", x);
        // All three stage objects start inactive, waiting for their stages.
        foreach (var o in new[] { i.FireObj, i.IceObj, i.LightningObj }) o.SetActive(false);
        i.castObj = Boss.Animated(Build.Obj("IllusionCast", room, x, 8));
        var cast = Build.Add<PlotObject>(i.castObj);
        cast.plotName = "IllusionCast";
        // The cast keeps its own plot name, IllusionCast, with EnabledFalseIfTrue off.
        cast.EnabledFalseIfTrue = false;
        i.deadZ = Build.Obj("IllusionDeadZone", room, x, 5);
        i.deadZ.tag = "EnemyDamage";
        // 150 wide, the same as the distance between the arena's walls, so nowhere between them is
        // out of its reach.
        Build.Box(i.deadZ, 150, 10, true);
        Hurt(i.deadZ, 60).hero = l.hero;
        i.deadZ.SetActive(false);
        e.GetComponent<Rigidbody2D>().gravityScale = 0;
        i.Decor = new GameObject[17];
        for (int d = 0; d < 17; d++)
        {
            // 17 decor objects, 5 apart from x - 40 to x + 40.
            i.Decor[d] = Build.Obj("IllusionDecor" + d, room, x - 40 + 5 * d, 6);
            // Number 14 is the only one given an Image; every other one gets a SpriteRenderer.
            if (d == 14) Build.Add<Image>(i.Decor[d]);
            else Build.Add<SpriteRenderer>(i.Decor[d]);
        }
        // Its clips: the cast (on castObj) that ends, unless broken, in the deadly cast (TRUE);
        // the teleports of its idling; the end of its stagger; its spawners' missiles.
        AnimClip(i.castObj, "On", null, 0, 0, "TRUE", 15f);
        // The clip is 3 s long, with the teleport at 2.5 s just after its sound at 2.2 s.
        AnimClip(e, "Idle", null, 0, 0, "TPSOUND", 2.2f, "TP", 2.5f).length = 3;
        AnimClip(e, "DmgTaken", null, 0, 0, "dmgAnimStop", 1f);
        foreach (var d in new[] { i.fireMissileSpawner, i.iceMissileSpawner, i.LightningMissileSpawner })
            AnimClip(d, "On", null, 0, 0, "look", 0.1f, "InstMissile", 0.4f);
        Boss.Talk(l, e, bossRush, i.AGR);
        Boss.Finish(e, i);
        return e;
    }

    // The stone guards: the golem that fights and the mage over it that heals it (attack 3).
    public static GameObject StoneGuards(Location l, float x, bool bossRush = false)
    {
        var e = Boss.Arena<StoneGuardsCont>(l, "StoneGuards", x, 2000, 550, "stones", true, bossRush, out var g);
        Boss.Cooldown(g, 7, 2, 3.5f);
        Boss.Resists(e, ("SWORD", 60), ("HAMMER", 150), ("POISON", 0));
        var root = e.transform.parent.gameObject;
        g.GolemMage = Boss.Animated(Build.Obj("GolemMage", root, x, 8));
        // The mage can be hit: its EnemyStats takes from the golem's health (the golem is its
        // CommonEnemy) and, in attack 3, adds to the blows that break the healing. Its name shows
        // over it, translated (EnglishText).
        Build.Box(g.GolemMage, 1.5f, 2, true);
        var ms = Build.Add<EnemyStats>(g.GolemMage);
        ms.hero = l.hero;
        // The mage has the same 2000 health as the golem, and shares the golem's health bar.
        ms.health = 2000;
        // Multipliers of 1 keep the mage's health and experience the same in every new game.
        ms.health_NG_Multiplier = ms.Exp_NG_Multiplier = 1;
        ms.CommonEnemy = e;
        ms.currentHealthBar = e.GetComponent<EnemyStats>().currentHealthBar;
        ms.DamagePosition = g.GolemMage.transform;
        Bars(ms, g.GolemMage, x, 8);
        Build.Add<Text>(g.GolemMage).text = "Маг-голем";
        Build.Add<EnglishText>(g.GolemMage).englishText = "Golem mage";
        Build.Fill(ms, "bestiaryButton", "trophyText_1", "trophyText_2");
        g.defaultMagePose = Build.Obj("GolemMagePose", root, x, 8).transform;
        g.magePos = Build.Obj("GolemMageTarget", root, x, 8).transform;
        var fist = Blow(l, e, "Fist", 30, 4, 2, 2);
        // Its clips: three leaps to the hero's side and a slam (attack 1); the mage's spell that
        // its fist lets go (attack 2); the blow of the dash while healed (attack 3).
        AnimClip(e, "Attack_1", fist, 3.0f, 3.4f, "attack_1_tpS", 0.3f, "attack_1_tp", 0.5f, "attack_1_whoosh", 0.8f,
            "attack_1_tp", 1.2f, "attack_1_tp", 1.9f, "attack_1_slam", 3.0f);
        // The fist hurts from 2.2 s to 2.8 s, starting as the sound at 2.2 s plays.
        AnimClip(e, "Attack_2", fist, 2.2f, 2.8f, "Attack_2_SOUNDDELAY", 1.0f, "Attack_2_SOUND", 2.2f);
        AnimClip(e, "Attack_3_1", fist, 0.6f, 1.2f, "attack_1_whoosh", 0.5f);
        AnimClip(e, "Dead", null, 0, 0, "DEADSOUND", 0.4f);
        Boss.Agr<StoneGuardsAgr>(l, e, bossRush);
        Boss.Finish(e, g);
        return e;
    }

    // Geldar: three stages of a third of its health each, its death in each played out by its
    // animator (st, st_2, st_3 start the stages); stones, a running spike, homing missiles.
    public static GameObject Geldar(Location l, float x, bool bossRush = false)
    {
        // 2400 health in three stages of 800 each.
        var e = Boss.Arena<GeldarCont>(l, "Geldar", x, 2400, 600, "stones", true, bossRush, out var g);
        // Its feet stand on the ground while its body lets the hero through (a trigger) in the
        // deaths of its stages and in its leaps; a heavy body, its leaps come down near.
        Build.Box(e, 1, 0.4f, false, 0, -0.8f);
        // A gravity of 20 brings its leaps down fast and near.
        e.GetComponent<Rigidbody2D>().gravityScale = 20;
        Boss.Cooldown(g, 9, 1.5f, 3);
        Boss.Resists(e, ("HAMMER", 80), ("FIRE", 120));
        // The bar built with the arena is the first stage's bar, and the other two start inactive.
        g.healthBarObj_1 = e.GetComponent<EnemyStats>().currentHealthBar;
        g.healthBarObj_2 = Build.Ui<Slider>("GeldarHealthBar2", l.canvas, false).gameObject;
        g.healthBarObj_3 = Build.Ui<Slider>("GeldarHealthBar3", l.canvas, false).gameObject;
        g.stone_1 = Boss.Thrown("GeldarStone1", 15);
        g.stone_2 = Boss.Thrown("GeldarStone2", 15);
        g.stone_3 = Boss.Thrown("GeldarStone3", 15);
        g.stone_4 = Boss.Thrown("GeldarStone4", 15);
        g.stonesSpawn = Point(e, "StonesSpawn", 2, 1);
        g.spike = Boss.Sounding(Missile("GeldarSpike", 25, 0, 2, 3, 0.5f));
        // The spike's destroy timer is off, so its 3 s end does not apply to it.
        g.spike.GetComponent<ObjDestroy>().TimerOn = false;
        g.spike.AddComponent<geldarSpike>().speed = 18;
        Boss.Animated(g.spike, false);
        g.spikeSpawn = Point(e, "SpikeSpawn", 3, 0);
        g.missile_2 = Build.Prefab("GeldarHoming");
        var homing = Build.Obj("GeldarHomingMissile", g.missile_2);
        homing.tag = "EnemyDamage";
        Build.Box(homing, 1, 1, true);
        Hurt(homing, 15);
        var fly = Build.Add<iceFearMissile>(homing);
        fly.moveObject = Build.Obj("GeldarHomingCourse", g.missile_2).transform;
        fly.speed = 20;
        fly.speedRot = 2;
        Build.Add<LinkToObjects>(g.missile_2).Obj_1 = homing;
        Runtime.MakePrefab(g.missile_2);
        g.missile_3 = Boss.Sounding(Missile("GeldarMissile", 15, 30, 1, 1));
        // Five homing spawns at -2, 0, 2, 4 and 6 from the boss, 6 up.
        for (int n = 1; n <= 5; n++) Set(g, "missile_2_Spawn_" + n, Point(e, "HomingSpawn" + n, -4 + 2 * n, 6));
        for (int n = 1; n <= 9; n++)
        {
            // Nine aimed spawns at -8 to 8 from the boss, 2 apart and 10 up, each with its aim as
            // a child.
            Transform spawn = Point(e, "MissileSpawn" + n, -10 + 2 * n, 10);
            Build.Add<LinkToObjects>(spawn.gameObject).Obj_1 = Build.Obj("MissileAim" + n, spawn.gameObject, spawn.position.x, spawn.position.y);
            Set(g, "missile_3_Spawn_" + n, spawn);
        }
        // Its clips: the start, whose end begins stage 1 (st); throws of stones, a spike, homing
        // and aimed missiles; the stages that follow its deaths (GeldarStages).
        AnimClip(e, "Start", null, 0, 0, "ST_3_START", 0.5f, "st", 2f);
        AnimClip(e, "Attack_1", null, 0, 0, "WHOOSH", 0.6f, "AT_1_PUSH", 0.8f, "STONES", 1.2f);
        AnimClip(e, "Attack_2", null, 0, 0, "JUMP", 0.4f, "ISTRIGGEROFF", 1.0f, "SPIKE", 1.2f);
        AnimClip(e, "Attack_3", null, 0, 0, "MISS_DELAY", 0.4f, "MISS_2_1", 0.8f, "MISS_3", 1.3f);
        // Its stages after each death are driven by GeldarStages, not by clip events.
        Build.Add<GeldarStages>(e).geldar = g;
        Boss.Agr<GeldarAgr>(l, e, bossRush);
        Boss.Finish(e, g);
        return e;
    }

    // The wild hunter: a gun (bullets, a spread of bombs, a hail of bullets) and a roll.
    public static GameObject WildHunger(Location l, float x, bool bossRush = false)
    {
        var e = Boss.Arena<WildHungerCont>(l, "WildHunger", x, 2000, 550, "stones", true, bossRush, out var w);
        Boss.Cooldown(w, 10, 1, 2);
        Boss.Resists(e, ("BLOOD", 150), ("POISON", 50));
        // The bomb is one linked part that falls with a gravity of 3.
        w.bomb = Boss.Animated(Boss.Sounding(Boss.Linked("WildHungerBomb", 20, 1)));
        Build.Add<Rigidbody2D>(w.bomb).gravityScale = 3;
        w.bullet = Missile("WildHungerBullet", 20, 60, 1, 0.5f);
        w.shotEffect = Build.Prefab("WildHungerShot");
        w.bulletSpawn = Point(e, "BulletSpawn", 2, 0.5f);
        w.bullets = Boss.Sounding(Missile("WildHungerBullets", 20, 40, 3, 3));
        // Its clips: the spread of bombs (attack 1); a roll or a step and a shot (attack 2); a
        // leap with shots down (attack 3); the hail of bullets (attack 4).
        AnimClip(e, "Attack_1", null, 0, 0, "SCREW", 0.4f, "AT_1_SHOT", 1.0f);
        AnimClip(e, "Attack_2", null, 0, 0, "ROLL_CHECK", 0.2f, "AT_2_PUSH", 0.5f, "STOPVELOCITY", 0.8f, "AT_2_SHOT", 1.0f);
        AnimClip(e, "Attack_3", null, 0, 0, "AT_3_JUMP", 0.5f, "AT_3_SHOT", 1.2f, "AT_3_SHOT", 1.6f, "AT_3_SHOT", 2.0f);
        AnimClip(e, "Attack_4", null, 0, 0, "WHOOSH", 0.5f, "AT_4_SPAWN", 1.0f);
        Boss.Agr<WildHunterAgr>(l, e, bossRush);
        Boss.Finish(e, w);
        return e;
    }

    // The maneater: a statue that wakes (its animator and body off until then), two blows,
    // a leap that smashes the ground, a flame running on it; half-way its second stage.
    public static GameObject Maneater(Location l, float x, bool bossRush = false)
    {
        var e = Boss.Arena<ManeaterCont>(l, "Maneater", x, 1600, 450, "stones", false, bossRush, out var m);
        Boss.Cooldown(m, 9, 1.2f, 2.5f);
        Boss.Resists(e, ("FIRE", 25), ("ICE", 150));
        m.startDust = Boss.Animated(Build.Prefab("ManeaterDust"));
        m.stoneDust = Build.Prefab("ManeaterStoneDust");
        m.stoneDustSpawnRight = Point(e, "DustRight", 4, 0);
        m.stoneDustSpawnLeft = Point(e, "DustLeft", -4, 0);
        m.hitBox_1 = Blow(l, e, "Claw", 25, 4, 2, 2).gameObject;
        m.hitBox_2 = Blow(l, e, "Bite", 25, 3, 2, 2).gameObject;
        // Its claws hit in the lunge of attack 1 and the smash of attack 3, its bite in attack 2.
        AnimClip(e, "Attack_1", m.hitBox_1.GetComponent<Collider2D>(), 1.05f, 1.5f);
        AnimClip(e, "Attack_2", m.hitBox_2.GetComponent<Collider2D>(), 1.05f, 1.4f);
        AnimClip(e, "Attack_3_Smash", m.hitBox_1.GetComponent<Collider2D>(), 0, 0.3f);
        // Eight flames running at 30.
        m.flameSpawner = Boss.Spawner("ManeaterFlames", Missile("ManeaterFlame", 15, 0, 1.5f, 2, 0.6f), 30, 8);
        m.flameSpawnerSpawn = Point(e, "FlameSpawn", 2, -0.5f);
        m.explosive = Build.Prefab("ManeaterExplosion");
        // 26 sprites, of which the last six, 20 to 25, start inactive.
        m.bossSprites = new GameObject[26];
        for (int n = 0; n < 26; n++)
        {
            m.bossSprites[n] = Build.Obj("ManeaterSprite" + n, e, x, 1);
            Build.Add<SpriteRenderer>(m.bossSprites[n]);
            if (n >= 20) m.bossSprites[n].SetActive(false);
        }
        // Animator, body and gravity stay off while the statue sleeps.
        e.GetComponent<Animator>().enabled = false;
        e.GetComponent<CapsuleCollider2D>().enabled = false;
        e.GetComponent<Rigidbody2D>().gravityScale = 0;
        Ground<ManeaterGround>(e, 1.5f);
        Boss.Agr<ManeaterAgr>(l, e, bossRush);
        Boss.Finish(e, m);
        return e;
    }

    // The crazy one: runes thrown that strike where they land, a burst of lightning runes.
    public static GameObject Crazy(Location l, float x, bool bossRush = false)
    {
        var e = Boss.Arena<CrazyCont>(l, "Crazy", x, 1700, 500, "lattice", false, bossRush, out var c);
        Boss.Cooldown(c, 10, 1, 2);
        Boss.Resists(e, ("LIGHTNING", 50), ("LASER", 150));
        c.expRune = Boss.Striking("CrazyExpRune", 25, 20);
        c.snakeRune = Boss.Striking("CrazySnakeRune", 20, 0);
        c.spikeTrapRune = Boss.Striking("CrazySpikeRune", 20, 0);
        // Its animator starts off.
        c.lghtMissile = Boss.Animated(Boss.Sounding(Missile("CrazyLightning", 15, 0, 1, 1, 2)), false);
        Build.Add<CrazyLghtRune>(c.lghtMissile);
        c.expRuneSpawn = Point(e, "RuneSpawn", 1, 1);
        Ground<CrazyGround>(e, 1.5f);
        var staff = Blow(l, e, "Staff", 20, 4, 2, 2);
        // Its clips: a leap and a rune down (attack 1), a rune thrown (attack 2), a push with the
        // burning staff (attack 3), the burst of lightning runes (attack 4), a trap rune (attack 5).
        AnimClip(e, "Attack_1", null, 0, 0, "EXPRUNE_JUMP", 0.3f, "INST_EXPRUNE", 0.9f);
        AnimClip(e, "Attack_2", null, 0, 0, "INST_SNAKERUNE", 0.8f);
        AnimClip(e, "Attack_3", staff, 0.6f, 1.0f, "WHOOSHFIRE", 0.6f, "AT_3_PUSH", 0.6f);
        AnimClip(e, "Attack_4", null, 0, 0, "WHOOSH", 0.6f, "INST_LGHTRUNE", 1.0f);
        AnimClip(e, "Attack_5", null, 0, 0, "INST_SPIKERUNE", 1.0f);
        Boss.Agr<CrazyAg>(l, e, bossRush);
        Boss.Finish(e, c);
        return e;
    }

    // The ice monster: missiles from above, spikes from the ice; its death breaks the wall.
    public static GameObject IceMonster(Location l, float x, bool bossRush = false)
    {
        var e = Boss.Arena<IceMonsterCont>(l, "IceMonster", x, 2200, 600, "iceStone", false, bossRush, out var m);
        Boss.Cooldown(m, 0, 1.5f, 3);
        Boss.Resists(e, ("ICE", 10), ("FIRE", 200));
        m.missile = Missile("IceMonsterMissile", 20, 30, 1, 1);
        // Ten spawns at -20 to 16 from the boss, 4 apart and 12 up, matching the ten SpawnMissile
        // events 0.1 s apart.
        m.missileSpawn = Enumerable.Range(0, 10).Select(n => Point(e, "MissileSpawn" + n, -20 + 4 * n, 12)).ToArray();
        m.spike = Boss.Sounding(Missile("IceMonsterSpike", 25, 0, 1.5f, 3, 1));
        // Five spike spawns at -16, -8, 0, 8 and 16 from the boss.
        m.spikeSpawn = Enumerable.Range(0, 5).Select(n => Point(e, "SpikeSpawn" + n, -16 + 8 * n, 0)).ToArray();
        // The wall stands at x + 75, where the arena's right wall is, and its animator is off
        // until the death.
        m.wall = Boss.Animated(Build.Obj("IceMonsterWall", l.roomObjects, x + 75, 1), false);
        var fist = Blow(l, e, "Fist", 30, 6, 3, 3);
        // Its clips: the rise that shakes the cave; the slam (attack 1); ten missiles (attack 2);
        // the laser swing (attack 3); the spikes (attack 4); the death that breaks the wall.
        AnimClip(e, "Start", null, 0, 0, "STARTGROWLD", 0.5f, "START_1_SHAKE", 1.0f, "ICEDESTRSOUND", 1.8f, "START_2_SHAKE", 2.0f);
        AnimClip(e, "Attack_1", fist, 1.2f, 1.5f, "RANGEON", 0.2f, "RANGEOFF", 1.0f, "AT_1_SLAM", 1.2f);
        AnimClip(e, "Attack_2", null, 0, 0, "SpawnMissile_1", 0.8f, "SpawnMissile_2", 0.9f, "SpawnMissile_3", 1.0f, "SpawnMissile_4", 1.1f,
            "SpawnMissile_5", 1.2f, "SpawnMissile_6", 1.3f, "SpawnMissile_7", 1.4f, "SpawnMissile_8", 1.5f, "SpawnMissile_9", 1.6f, "SpawnMissile_10", 1.7f);
        AnimClip(e, "Attack_3", fist, 1.0f, 1.6f, "HEIGHTON", 0.2f, "LASERWHOOSH", 1.0f, "HEIGHTOFF", 1.6f);
        AnimClip(e, "Attack_4", null, 0, 0, "WHOOSHSOUND", 0.5f, "SPIKESPAWN_1", 1.0f);
        AnimClip(e, "Dead", null, 0, 0, "DEADSLAM", 1.5f);
        Boss.Agr<IceMonsterAgr>(l, e, bossRush);
        Boss.Finish(e, m);
        return e;
    }

    // Artugis: a laser dive, spikes from its weapon, daggers, lasers running along the ground.
    public static GameObject Artugis(Location l, float x, bool bossRush = false)
    {
        var e = Boss.Arena<ArtugisCont>(l, "Artugis", x, 2300, 600, "lattice", false, bossRush, out var a);
        Boss.Cooldown(a, 10, 1, 2);
        Boss.Resists(e, ("LASER", 50), ("OTHER", 150));
        a.lookAtLaser = Point(e, "LaserAim", 0, 0);
        a.LaserSpike = Boss.Thrown("ArtugisSpike", 15);
        a.LaserSpikeSpawn = Point(e, "SpikeSpawn", 0, 1);
        a.daggerMissile = Missile("ArtugisDagger", 20, 40, 1, 0.5f);
        a.daggerMissileSpawn = Point(e, "DaggerSpawn", 1, 1);
        a.laser = Missile("ArtugisLaser", 25, 0, 3, 8, 0.6f);
        Ground<ArtugisGround>(e, 1.5f);
        // Its clips: the spikes from its weapon (attack 2), daggers thrown (attack 3), the dash to
        // the arena's end (attack 4) and the lasers running from there (attack 4, second part).
        AnimClip(e, "Attack_2", null, 0, 0, "WEAPONSPAWN", 0.3f, "WEAPDUST", 1.2f);
        AnimClip(e, "Attack_3", null, 0, 0, "INST_DAGGER", 1.0f, "INST_DAGGER", 1.8f, "INST_DAGGER", 2.6f);
        AnimClip(e, "Attack_4", null, 0, 0, "WHOOSH", 0.9f, "MOVE_ON", 1.0f);
        AnimClip(e, "Attack_4_2", null, 0, 0, "LASER_1", 0.3f, "LASER_2", 0.6f, "LASER_3", 0.9f, "LASER_4", 1.2f);
        Boss.Talk(l, e, bossRush, a.AGR);
        Boss.Finish(e, a);
        return e;
    }

    // The rune of Moriat, the last boss: woken by MoriatAgr once the extractor has hit Moriat;
    // fire, laser, lightning, a cloud of fireballs, earth balls. Its death plays the ending
    // (the hero taken to location 5, the cliff, the titles) that saves and opens the boss rush.
    public static GameObject MoriatRune(Location l, float x, bool bossRush = false)
    {
        // No gate is passed, so the Moriat arena builds none.
        var e = Boss.Arena<MoriatRuneCont>(l, "MoriatRune", x, 2500, 700, null, false, bossRush, out var m);
        Boss.Cooldown(m, 10, 1, 2);
        Boss.Resists(e, ("FIRE", 75), ("LIGHTNING", 75));
        GameObject root = e.transform.parent.gameObject, room = m.bossRoom;
        // moriatPlot is the arena's root, the plot object that SavePoint keeps once the boss is
        // dead.
        m.moriatPlot = root;
        m.fireball = Boss.Striking("MoriatFireball", 20, 0);
        m.fireballSpawn = Point(e, "FireballSpawn", 1, 2);
        m.laserMissile = Missile("MoriatLaser", 25, 40, 3, 1);
        m.laserMissileSpawn = Point(e, "LaserSpawn", 2, 1);
        m.lightning = Missile("MoriatLightning", 20, 30, 2, 4);
        m.lightningSpawn = Point(e, "LightningSpawn", 0, 1);
        m.cloud = Build.Prefab("MoriatCloud");
        var cloud = Build.Add<MoriatCloud>(m.cloud);
        var gone = Build.Add<ObjDestroy>(m.cloud);
        // The cloud lasts 5 s, which makes ten spawn cycles of 0.5 s.
        gone.timeToDestroy = 5;
        gone.TimerOn = true;
        cloud.missile = Missile("MoriatCloudFireball", 15, 30, 1, 1);
        cloud.cycleSpawn = 0.5f;
        cloud.TRUE = true;
        cloud.spawnSound = new AudioClip("moriatCloud");
        m.earthballs = Boss.Sounding(Boss.Linked("MoriatEarthballs", 20, 8));
        m.blackBack = Boss.Animated(Build.Ui<Image>("MoriatBlackBack", l.canvas).gameObject);
        m.heroPos = Build.Obj("Location5Spot", l.roomObjects, x + 40, 1).transform;
        m.Moriat = Boss.Animated(Build.Obj("Moriat", root, x - 10, 1));
        Build.Add<Rigidbody2D>(m.Moriat).simulated = false;
        m.dialogue = Build.Ui<Image>("MoriatDialogue", l.canvas, false).gameObject;
        m.cliffDialog = Build.Ui<Image>("CliffDialogue", l.canvas, false).gameObject;
        m.titles = Build.Ui<Image>("Titles", l.canvas, false).gameObject;
        m.confirm = Build.Ui<Image>("ConfirmWorld3", l.canvas, false).gameObject;
        m.savePoint_3 = l.savePoint.gameObject;
        m.MenuMusic = new AudioClip("menuMusic");
        // Its clips: fireballs (attack 1), the laser between a push and a dash back (attack 2),
        // lightning both ways (attack 3), the cloud (attack 4), the earth balls (attack 5).
        AnimClip(e, "Attack_1", null, 0, 0, "WHOOSH", 0.6f, "FIREBALL", 0.8f, "FIREBALL", 1.3f);
        AnimClip(e, "Attack_2", null, 0, 0, "AT_2_PUSH", 0.8f, "StopVelocity", 1.1f, "LASERSPAWN", 1.3f, "LASER_SHOT", 1.8f, "AT_2_BACKDASH", 3.0f, "StopVelocity", 3.4f);
        AnimClip(e, "Attack_3", null, 0, 0, "LGHTSTART", 0.5f, "LGHTSPAWN", 1.2f);
        AnimClip(e, "Attack_4", null, 0, 0, "BLOODSTART", 0.5f, "CLOUD_SPAWN", 1.0f);
        AnimClip(e, "Attack_5", null, 0, 0, "EARTHSTART", 0.5f, "EARTHBALL_SPAWN", 1.2f);
        AnimClip(e, "Dead", null, 0, 0, "DEADSOUND", 0.5f);
        // In the boss rush no MoriatAgr is built, and the fight is started from outside.
        if (!bossRush)
        {
            var agr = Build.Obj("MoriatAgr", root, x - 10, 1);
            Build.Box(agr, 4, 12, true);
            var a = Build.Add<MoriatAgr>(agr);
            a.hero = l.hero;
            a.Moriat = m.Moriat;
            a.MoriatRune = e;
            a.MoriatRuneObject = Build.Obj("MoriatRuneSigil", room, x, 4);
            // The sigil starts inactive, in the fight's room.
            a.MoriatRuneObject.SetActive(false);
            a.heroPos = Build.Obj("MoriatRuneSpot", root, x - 15, 1).transform;
            // The extractor it checks for is items[0].
            a.extractorScript = l.items[0];
            a.dialogueWithoutExt = Build.Ui<Image>("MoriatTalk", l.canvas, false).gameObject;
            a.dialogueWithExt = Build.Ui<Image>("MoriatTalkExtractor", l.canvas, false).gameObject;
            a.blackBack = m.blackBack;
        }
        Boss.Finish(e, m);
        return e;
    }
}

// The animator's part in Geldar's stages: each death of a stage plays its clip, at whose end the
// next stage begins (st_2_pos and st_2; then st_2_pos, ISTRIGGEROFF and st_3). The third death
// is the last.
public class GeldarStages : MonoBehaviour
{
    public GeldarCont geldar;
    /// <summary>
    /// Counts the rises of Dead. It is never reset, so 1 and 2 pick stages 2 and 3.
    /// </summary>
    int deaths;
    float time;
    bool dead;

    void Update()
    {
        Animator animator = geldar.GetComponent<Animator>();
        bool now = animator.GetBool("Dead");
        // Only the rise of Dead counts as a death. A Dead that stays true over many frames adds
        // one death and restarts the timer once.
        if (now && !dead)
        {
            deaths++;
            time = 0;
        }
        dead = now;
        // While Dead is false the timer stands still. It starts again from zero at the next rise.
        if (!now) return;
        time += Time.deltaTime;
        // Fires once per death, on the first frame that takes time past 2.5 s. With frames of 0.02
        // s, time goes 2.48 then 2.50, which fires because 2.50 - 0.02 is below 2.5. The next
        // frame gives 2.52, and 2.52 - 0.02 = 2.50 returns. If Dead goes false before 2.5 s, no
        // stage call is made for that death.
        if (time < 2.5f || time - Time.deltaTime >= 2.5f) return;
        // This runs after every death, the third included. Only the first two deaths go on to a
        // stage call below.
        geldar.st_2_pos();
        if (deaths == 1) geldar.st_2();
        if (deaths == 2)
        {
            geldar.ISTRIGGEROFF();
            geldar.st_3();
        }
        // Read again after the stage calls, so that dead holds whatever Dead they left in the
        // animator before the next frame compares with it.
        dead = animator.GetBool("Dead");
    }
}
