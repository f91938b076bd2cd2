using UnityEngine;
using UnityEngine.UI;

// The second half of the regular enemy kinds (Hornet to Werewolf, and Moriat), and the decor
// that attacks (FireSnakeCont, DamageDecor, cycleMoveObject, ThornSpawner), each built with
// what its scripts read. The animator's part in their clips (the blows that a clip switches on
// and the animation events that it calls: PUSH_1, INSTTHORN_1, SHOT...) is an EnemyClip each.
public static partial class Enemies
{
    // The numbers that the ground kinds share: run speed, the cooldown between attacks and
    // what a blow that hurts them does (how long and how far they reel, and how often).
    static void Pace(MonoBehaviour c, float speed)
    {
        var pace = new (string, float)[] { ("speed", speed), ("MinCooldownDuration", 1), ("MaxCooldownDuration", 2), ("dmgChance", 50), ("dmgTakenDuration", 0.4f), ("dmgTakenPush", 10) };
        foreach (var (field, value) in pace) Boss.Try(c, field, value);
    }

    // Last: the kind's trophies, the assets left blank, and the wait for the hero (EnemyActive).
    static GameObject Done(Location l, GameObject e, MonoBehaviour c, int chance)
    {
        Trophies(l, c, 4, 5, chance);
        Build.Fill(e.GetComponent<EnemyStats>(), "CommonEnemy", "currentHealthBar");
        Build.Fill(c, "fightZone");
        Waking(l, e);
        return e;
    }

    // A flyer: no gravity, and the object that it steers by (moveObject) beside it in the room.
    static Transform Flyer(Location l, GameObject e, string part)
    {
        e.GetComponent<Rigidbody2D>().gravityScale = 0;
        Vector3 p = e.transform.position;
        return Build.Obj(e.name + part, l.roomObjects, p.x, p.y).transform;
    }

    // One clip of the enemy's animator: while the bool `state` is on (no state: while the
    // animator is enabled) it switches `hit` on from `from` to `to` seconds in, and calls its
    // events, given as name and time pairs ("PUSH_1", 0.6f, ...).
    public static EnemyClip AnimClip(GameObject e, string state, Object hit, float from, float to, params object[] events)
    {
        var clip = Build.Add<EnemyClip>(e);
        clip.animator = e.GetComponent<Animator>();
        clip.state = state;
        clip.part = hit as GameObject;
        clip.hitbox = hit as Collider2D;
        clip.from = from;
        clip.to = to;
        clip.events = new string[events.Length / 2];
        clip.at = new float[events.Length / 2];
        for (int i = 0; i < events.Length / 2; i++)
        {
            clip.events[i] = (string)events[2 * i];
            clip.at[i] = (float)events[2 * i + 1];
        }
        return clip;
    }

    // A child at an offset from the enemy (a spawn point); turned by `turn` degrees about y, so
    // that a LookAt on its parent points its right at the target.
    static Transform Point(GameObject parent, string name, float dx, float dy, float turn = 0)
    {
        Vector3 p = parent.transform.position;
        var point = Build.Obj(parent.name + name, parent, p.x + dx, p.y + dy);
        point.transform.localRotation = Quaternion.Euler(0, turn, 0);
        return point.transform;
    }

    // Shallow water over the ground (tagged Swamp): its surface (Obj_2) and the splash of what
    // steps in or out (Obj_1).
    static GameObject Swamp(Location l, string name, float x, float w)
    {
        var swamp = Build.Obj(name, l.roomObjects, x, 0);
        swamp.tag = "Swamp";
        Build.Box(swamp, w, 1, true);
        var link = Build.Add<LinkToObjects>(swamp);
        link.Obj_1 = Effect(name + "Splash", 0.5f);
        link.Obj_2 = Build.Obj(name + "Surface", swamp, x, 0);
        return swamp;
    }

    // An effect that an attack leaves (a splash, a track): gone when its clip ends.
    static GameObject Effect(string name, float life)
    {
        var ef = Build.Prefab(name);
        var end = Build.Add<ObjDestroy>(ef);
        end.timeToDestroy = life;
        end.TimerOn = true;
        return ef;
    }

    // A blow of the enemy's (tagged EnemyDamage), off until a clip switches it on.
    static Collider2D Blow(Location l, GameObject e, string name, float damage, float w, float h, float ox = 1.5f, float oy = 0)
    {
        Vector3 p = e.transform.position;
        var box = Build.Obj(e.name + name, e, p.x, p.y);
        box.tag = "EnemyDamage";
        var c = Build.Box(box, w, h, true, ox, oy);
        c.enabled = false;
        Hurt(box, damage).hero = l.hero;
        return c;
    }

    public static GameObject Hornet(Location l, float x, float y = 6)
    {
        var e = Body(l, "Hornet", x, y, 90, 45);
        var es = e.GetComponent<EnemyStats>();
        es.POISON_damage = 50;
        es.ICE_damage = 130;
        var c = Build.Add<HornetCon>(e);
        Pace(c, 0);
        c.wing = Build.Obj("HornetWing", e, x, y);
        Build.Add<Animator>(c.wing);
        c.moveObject = Flyer(l, e, "Move");
        c.dmgObj = Build.Obj("HornetDmgObj", l.roomObjects, x, y).transform;
        c.moveObjSpeed = 10;
        c.moveObjSpeedRotation = 3;
        c.attack_1_startSpeed = 60;
        c.startDmgPush = 30;
        c.hornetDelay = Effect("HornetDelay", 1.6f);
        c.missileSpawn = Point(e, "MissileSpawn", 1, 0);
        // The sting: blows in the dive of attack 1.
        AnimClip(e, "Attack_1", Blow(l, e, "Sting", 15, 2, 1.5f), 0.6f, 1.3f, "attack_1_whoosh_Sound", 0.6f);
        // Attack 2's missile flies to where the hero was and bursts there (its animator's clip).
        var m = Build.Obj("HornetMissile");
        var hm = Build.Add<hornetMissile>(m);
        hm.moveObj = Build.Obj("HornetMissileMove", m);
        hm.point = Build.Obj("HornetMissilePoint", m).transform;
        hm.missile = Build.Obj("HornetMissileBurst", m);
        hm.missile.tag = "EnemyDamage";
        var burst = Build.Box(hm.missile, 6, 6, true);
        burst.enabled = false;
        Hurt(hm.missile, 15);
        Build.Add<Animator>(hm.missile).enabled = false;
        Build.FillAssets(Build.Add<playSoundEvent>(hm.missile));
        Build.FillAssets(hm);
        var end = Build.Add<ObjDestroy>(m);
        end.timeToDestroy = 0.6f;
        end.TimerOn = true;
        end.enabled = false;
        var clip = AnimClip(m, "", burst, 0.1f, 0.5f);
        clip.animator = hm.missile.GetComponent<Animator>();
        c.missile = Build.Prefab(m);
        Agr<HornetAgr>(l, e, 30, 16);
        return Done(l, e, c, 30);
    }

    public static GameObject IceCreature(Location l, float x, float y = 1)
    {
        var e = Body(l, "IceCreature", x, y, 150, 60);
        var es = e.GetComponent<EnemyStats>();
        es.ICE_damage = 50;
        es.FIRE_damage = 150;
        var c = Build.Add<IceCreatureCont>(e);
        Build.Add<IceCreatureJump>(e);
        Pace(c, 7);
        // Attack 3 raises a row of ice thorns out of the ground in front.
        var thorn = Build.Obj("IceThorn");
        var spike = Build.Obj("IceThornSpike", thorn, 0, 1.5f);
        spike.tag = "EnemyDamage";
        Build.Box(spike, 1.5f, 3, true);
        Hurt(spike, 15);
        Build.Add<LinkToObjects>(thorn).Obj_1 = spike;
        Build.FillAssets(Build.Add<playSoundEvent>(thorn));
        var end = Build.Add<ObjDestroy>(thorn);
        end.timeToDestroy = 1;
        end.TimerOn = true;
        c.thorn = Build.Prefab(thorn);
        c.thornSpawn_1 = Point(e, "ThornSpawn1", 4, -1);
        c.thornSpawn_2 = Point(e, "ThornSpawn2", 7, -1);
        c.thornSpawn_3 = Point(e, "ThornSpawn3", 10, -1);
        c.thornSpawn_4 = Point(e, "ThornSpawn4", 13, -1);
        var claws = Blow(l, e, "Claws", 15, 3, 2);
        AnimClip(e, "Attack_1", claws, 0.6f, 1.2f, "WHOOSHSOUND", 0.6f, "PUSH_1", 0.6f, "STOPVELOCITY", 1.2f);
        AnimClip(e, "Attack_2", claws, 0.6f, 1.8f, "PUSH_2", 0.6f, "PUSH_2_STOP", 1.4f, "STOPVELOCITY", 1.8f);
        AnimClip(e, "Attack_3", null, 0, 0, "INSTTHORN_1", 0.8f, "INSTTHORN_2", 1.0f, "INSTTHORN_3", 1.2f, "INSTTHORN_4", 1.4f);
        Agr<IceCreatureAgr>(l, e, 30, 8);
        Ground<IceCreatureGround>(e);
        return Done(l, e, c, 30);
    }

    public static GameObject IceDog(Location l, float x, float y = 1)
    {
        var e = Body(l, "IceDog", x, y, 110, 50);
        var es = e.GetComponent<EnemyStats>();
        es.ICE_damage = 50;
        es.FIRE_damage = 150;
        var c = Build.Add<iceDogCont>(e);
        Pace(c, 8);
        // Attack 2's icy breath: the clip shows it, the dog's code switches its collider.
        c.ice_Hitbox = Build.Obj("IceDogBreath", e, x, y);
        c.ice_Hitbox.tag = "EnemyDamage";
        var breath = Build.Add<PolygonCollider2D>(c.ice_Hitbox);
        breath.isTrigger = true;
        breath.points = new[] { new Vector2(0.5f, -1), new Vector2(7, 1) };
        Hurt(c.ice_Hitbox, 10).physical = false;
        c.ice_Hitbox.SetActive(false);
        c.ice_1 = Build.Obj("IceDogIce1", e, x + 2, y);
        c.ice_2 = Build.Obj("IceDogIce2", e, x + 4, y);
        c.ice_3 = Build.Obj("IceDogIce3", e, x + 6, y);
        c.iceTransform = Point(e, "IceTransform", 1, 0.5f);
        AnimClip(e, "Attack_1", Blow(l, e, "Bite", 15, 2.5f, 2), 0.7f, 1.2f);
        AnimClip(e, "Attack_2", c.ice_Hitbox, 1.1f, 2.2f);
        Agr<iceDogAgr>(l, e, 30, 8);
        Ground<iceDogGround>(e);
        return Done(l, e, c, 30);
    }

    public static GameObject IceFear(Location l, float x, float y = 8)
    {
        var e = Body(l, "IceFear", x, y, 100, 55);
        var es = e.GetComponent<EnemyStats>();
        es.ICE_damage = 50;
        es.FIRE_damage = 150;
        var c = Build.Add<iceFearCont>(e);
        c.MinCooldownDuration = 1;
        c.MaxCooldownDuration = 2;
        c.moveObject = Flyer(l, e, "Move");
        c.moveObjSpeed = 6;
        c.moveObjSpeedRotation = 2;
        // Attack 1: two shards that home in on the hero.
        var shard = Build.Obj("IceFearShard");
        var body = Build.Obj("IceFearShardBody", shard);
        body.tag = "EnemyDamage";
        Build.Box(body, 1, 1, true);
        Hurt(body, 12).MissileType = EnemyDamage.mt.onlyHero;
        var fly = Build.Add<iceFearMissile>(body);
        fly.moveObject = body.transform;
        fly.speed = 14;
        fly.speedRot = 2;
        Build.Add<LinkToObjects>(shard).Obj_1 = body;
        var end = Build.Add<ObjDestroy>(shard);
        end.timeToDestroy = 4;
        end.TimerOn = true;
        c.attack_1_missile = Build.Prefab(shard);
        c.miss_1_SpawnR = Point(e, "SpawnR", 2, 0);
        c.miss_1_SpawnL = Point(e, "SpawnL", -2, 0);
        // Attack 2: four rifts around the hero, each looking at the hero, that shoot a bolt
        // (euler.MISSILE, their clip's event) and stop looking (STOPLOOKAT).
        var rift = Build.Obj("IceFearRift");
        var eu = Build.Add<euler>(rift);
        eu.missile = Missile("IceFearBolt", 12, 25, 1, 1, 2);
        eu.missile.GetComponent<EnemyDamage>().MissileType = EnemyDamage.mt.onlyHero;
        eu.spawn = Point(rift, "Spawn", 0, 0, -90);
        Build.Add<LOOKAT>(rift);
        Build.FillAssets(Build.Add<playSoundEvent>(rift));
        Build.Add<Animator>(rift);
        var riftEnd = Build.Add<ObjDestroy>(rift);
        riftEnd.timeToDestroy = 1.5f;
        riftEnd.TimerOn = true;
        AnimClip(rift, "", null, 0, 0, "MISSILE", 0.5f, "STOPLOOKAT", 0.5f);
        c.attack_2_missile = Build.Prefab(rift);
        AnimClip(e, "Attack_1", null, 0, 0, "attack_1_MISSILES", 1.0f);
        AnimClip(e, "Attack_2", null, 0, 0, "MISSILE_1", 1.0f, "MISSILE_2", 1.5f, "MISSILE_3", 2.0f, "MISSILE_4", 2.5f);
        Agr<iceFearAgr>(l, e, 40, 24);
        return Done(l, e, c, 30);
    }

    public static GameObject IceSpirit(Location l, float x, float y = 8)
    {
        var e = Body(l, "IceSpirit", x, y, 100, 55);
        var es = e.GetComponent<EnemyStats>();
        es.ICE_damage = 50;
        es.FIRE_damage = 150;
        var c = Build.Add<IceSpiritCont>(e);
        Pace(c, 0);
        c.PARENT = Build.Obj("IceSpiritParent", l.roomObjects, x, y).transform;
        e.transform.SetParent(c.PARENT);
        c.moveObject = Flyer(l, e, "Move");
        c.dmgObj = Build.Obj("IceSpiritDmgObj", l.roomObjects, x, y).transform;
        c.moveObjSpeed = 6;
        c.moveObjSpeedRotation = 2;
        c.startDmgPush = 25;
        c.SpikeSpawn = Point(e, "SpikeSpawn", 0, -1);
        // Attack 1 throws shards up that fall about; attack 2 shoots an icicle at the hero that
        // raises a spike from the ground where it lands.
        c.Spike = Missile("IceSpiritShard", 12, 0, 1, 1, 4);
        c.Spike.GetComponent<EnemyDamage>().MissileType = EnemyDamage.mt.destroy;
        c.Spike.AddComponent<Rigidbody2D>().gravityScale = 5;
        var icicle = Build.Obj("IceSpiritIcicle");
        Build.Box(icicle, 1, 1, true);
        Build.Add<Rigidbody2D>(icicle).bodyType = RigidbodyType2D.Kinematic;
        var fly = Build.Add<IceSpiritSpike>(icicle);
        fly.speed = 30;
        var groundSpike = Build.Obj("IceSpiritGroundSpike");
        var spike = Build.Obj("IceSpiritGroundSpikeBody", groundSpike, 0, 1.5f);
        spike.tag = "EnemyDamage";
        Build.Box(spike, 2, 3, true);
        Hurt(spike, 15);
        Build.Add<LinkToObjects>(groundSpike).Obj_1 = spike;
        Build.FillAssets(Build.Add<playSoundEvent>(groundSpike));
        var end = Build.Add<ObjDestroy>(groundSpike);
        end.timeToDestroy = 1;
        end.TimerOn = true;
        fly.Spike = Build.Prefab(groundSpike);
        fly.iceEffect = Effect("IceSpiritIceEffect", 0.5f);
        Build.FillAssets(fly);
        c.Spike_2 = Build.Prefab(icicle);
        c.lookAtObj = Point(e, "LookAt", 0, -1);
        Build.Add<LinkToObjects>(c.lookAtObj.gameObject).Obj_1 = Point(c.lookAtObj.gameObject, "Aim", 0, 0, -90).gameObject;
        AnimClip(e, "Attack_1", null, 0, 0, "INSTSPIKE_Right", 0.8f, "INSTSPIKE_Left", 0.9f, "INSTSPIKE_Right", 1.4f, "INSTSPIKE_Left", 1.5f);
        AnimClip(e, "Attack_2", null, 0, 0, "INSTSPIKE", 0.7f);
        Agr<IceSpiritAgr>(l, e, 40, 24);
        return Done(l, e, c, 30);
    }

    public static GameObject LghSpirit(Location l, float x, float y = 8)
    {
        var e = Body(l, "LghSpirit", x, y, 100, 55);
        var es = e.GetComponent<EnemyStats>();
        es.LIGHTNING_damage = 50;
        es.ICE_damage = 130;
        var c = Build.Add<lghSpiritCont>(e);
        Pace(c, 0);
        c.moveObject = Flyer(l, e, "Move");
        c.dmgObj = Build.Obj("LghSpiritDmgObj", l.roomObjects, x, y).transform;
        c.moveObjSpeed = 6;
        c.moveObjSpeedRotation = 2;
        c.startDmgPush = 25;
        // Attack 1: a storm down to the ground under it; attack 2: a lightning burst around it;
        // attack 3: three bolts struck up from under the hero and beside it.
        AnimClip(e, "Attack_1", Blow(l, e, "Storm", 12, 4, 14, 0, -7), 0.8f, 1.6f, "attack_1_whoosh_Sound", 0.3f, "attack_1_storm_Sound", 0.8f);
        AnimClip(e, "Attack_2", Blow(l, e, "Burst", 15, 12, 22, 0, -6), 1.6f, 2.0f, "attack_2_delay_Sound", 0.5f, "attack_2_exp_Sound", 1.6f);
        c.at_3_lgh = Missile("LghSpiritBolt", 15, 0, 2, 12, 0.8f);
        c.at_3_lgh.GetComponent<BoxCollider2D>().offset = new Vector2(0, 6);
        Build.FillAssets(c.at_3_lgh.AddComponent<playSoundEvent>());
        AnimClip(e, "Attack_3", null, 0, 0, "spawnLgh_1", 0.8f, "spawnLgh_2", 1.0f, "spawnLgh_3", 1.2f);
        Agr<lghSpiritAgr>(l, e, 40, 24);
        return Done(l, e, c, 30);
    }

    public static GameObject LghtTotem(Location l, float x, float y = 1)
    {
        var e = Body(l, "LghtTotem", x, y, 120, 50);
        var es = e.GetComponent<EnemyStats>();
        es.LIGHTNING_damage = 50;
        es.SWORD_damage = 70;
        es.totem = true;
        var c = Build.Add<LghtTotemCont>(e);
        c.MinCooldownDuration = 1;
        c.MaxCooldownDuration = 2;
        c.totemSprite = Build.Obj("LghtTotemSprite", e, x, y);
        Build.Add<Animator>(c.totemSprite);
        // Attack 1: a field of sparks about it; attack 2: five rays turned at random
        // (lght_2_ROT); attack 3: a bolt aimed at the hero (MISS_LOOKAT, MISS_SPAWN).
        AnimClip(e, "Attack_1", Blow(l, e, "Field", 12, 18, 6, 0, 1), 0.6f, 1.3f);
        c.lightning_2 = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            c.lightning_2[i] = Blow(l, e, "Ray" + i, 12, 18, 2, 0, 1).gameObject;
            c.lightning_2[i].SetActive(false);
            c.lightning_2[i].GetComponent<Collider2D>().enabled = true;
            AnimClip(e, "Attack_2", c.lightning_2[i], 1.2f, 1.8f, i == 0 ? new object[] { "lght_2_ROT", 0.3f, "LGHT_2_DEL", 0.3f, "LGHTEXP_SOUND", 1.2f } : new object[0]);
        }
        c.missileLookAt = Point(e, "LookAt", 0, 3);
        c.missileSpawn = Point(c.missileLookAt.gameObject, "MissileSpawn", 0, 0, -90);
        c.missile = Missile("LghtTotemBolt", 12, 30, 1, 1, 3);
        c.missile.GetComponent<EnemyDamage>().MissileType = EnemyDamage.mt.onlyHero;
        AnimClip(e, "Attack_3", null, 0, 0, "MISS_LOOKAT", 0.5f, "MISS_SPAWN", 0.8f, "LGHTEXP_2_SOUND", 0.8f);
        Agr<LghtTotemAgr>(l, e, 50, 20);
        return Done(l, e, c, 30);
    }

    public static GameObject Reaper(Location l, float x, float y = 1)
    {
        var e = Body(l, "Reaper", x, y, 130, 60);
        var es = e.GetComponent<EnemyStats>();
        es.BLOOD_damage = 50;
        es.LASER_damage = 150;
        var c = Build.Add<ReaperCont>(e);
        Pace(c, 7);
        // Attack 1: vanishes, comes out beside the hero (TP_1), swings, and goes back (TP_2).
        // Attack 2: throws the scythe spinning along the ground and catches it.
        AnimClip(e, "Attack_1", Blow(l, e, "Scythe", 18, 5, 2.5f, 2.5f), 1.0f, 1.4f, "TPSOUND", 0.3f, "TP_1", 0.6f, "WHOOSH", 1.0f, "TPSOUND", 1.9f, "TP_2", 2.0f);
        AnimClip(e, "Attack_2", Blow(l, e, "Screw", 15, 28, 2, 14), 0.8f, 1.8f, "SCREW", 0.6f, "CATCH", 1.9f);
        Agr<ReaperAgr>(l, e, 40, 8);
        Ground<ReaperGround>(e);
        return Done(l, e, c, 30);
    }

    public static GameObject Slug(Location l, float x, float y = 1)
    {
        var e = Body(l, "Slug", x, y, 120, 50);
        var es = e.GetComponent<EnemyStats>();
        es.POISON_damage = 50;
        es.FIRE_damage = 130;
        var c = Build.Add<SlugCont>(e);
        Pace(c, 6);
        // Attack 2 strikes the weapon into the swamp that the slug stands in: the strike raises
        // dust (SlugWeapDust) that hurts.
        Swamp(l, "SlugSwamp", x, 40);
        var weapon = Blow(l, e, "Weapon", 15, 6, 2, 4);
        AnimClip(e, "Attack_1", weapon, 0.6f, 1.1f);
        AnimClip(e, "Attack_2", weapon, 0.8f, 1.2f, "attack_2_weapDustSound", 0.8f);
        c.weapDust = Build.Obj("SlugWeapDust", e, x + 6, y - 1);
        Build.Box(c.weapDust, 1, 0.5f, true);
        var dust = Build.Add<SlugWeapDust>(c.weapDust);
        dust.slug = e;
        dust.weapDust = Missile("SlugDust", 12, 0, 4, 3, 0.6f);
        dust.sound = new AudioClip("slugWeapDust");
        var feet = Ground<SlugGround>(e);
        feet.GetComponent<SlugGround>().waterSplash = Effect("SlugWaterSplash", 0.5f);
        Agr<SlugAgr>(l, e, 30, 8);
        return Done(l, e, c, 30);
    }

    public static GameObject Smasher(Location l, float x, float y = 1)
    {
        var e = Body(l, "Smasher", x, y, 140, 60);
        var es = e.GetComponent<EnemyStats>();
        es.HAMMER_damage = 80;
        es.LIGHTNING_damage = 130;
        var c = Build.Add<SmasherCont>(e);
        Pace(c, 7);
        var fists = Blow(l, e, "Fists", 16, 3, 2);
        AnimClip(e, "Attack_1", fists, 0.75f, 1.2f);
        AnimClip(e, "Attack_2", fists, 0.75f, 1.6f);
        AnimClip(e, "Attack_3", fists, 0.65f, 1.4f);
        AnimClip(e, "Dead", null, 0, 0, "DEADSOUND", 0.77f);
        Agr<SmasherAgr>(l, e, 30, 8);
        Ground<SmasherGround>(e);
        return Done(l, e, c, 30);
    }

    public static GameObject SwampGuard(Location l, float x, float y = 1)
    {
        var e = Body(l, "SwampGuard", x, y, 160, 65);
        var es = e.GetComponent<EnemyStats>();
        es.POISON_damage = 50;
        es.FIRE_damage = 130;
        var c = Build.Add<SwampGuardCont>(e);
        Pace(c, 7);
        // Attack 1: leaps and slams down (attack_1_down), then strikes the ground (Attack_1_2);
        // attack 2: a poison cloud (InstPoisCloud); attack 3: two spinning dashes.
        var blades = Blow(l, e, "Blades", 16, 3, 2.5f);
        AnimClip(e, "Attack_1", blades, 1.1f, 2.0f, "attack_1_down", 1.1f);
        AnimClip(e, "Attack_1_2", blades, 0, 0.4f, "attack_1_2_sound", 0f);
        c.cloud = Missile("SwampGuardCloud", 10, 0, 6, 4, 2.5f);
        c.cloud.GetComponent<EnemyDamage>().physical = false;
        c.cloudSpawn = Point(e, "CloudSpawn", 4, 1);
        AnimClip(e, "Attack_2", null, 0, 0, "attack_2_rdySound", 0.3f, "attack_2_Sound", 1.0f, "InstPoisCloud", 1.0f);
        AnimClip(e, "Attack_3", blades, 0.6f, 2.2f, "SCREWSound", 0.6f, "attack_3_1", 0.6f, "attack_3_2", 1.4f);
        AnimClip(e, "Dead", null, 0, 0, "DEADSOUND", 0.5f);
        Swamp(l, "SwampGuardSwamp", x, 40);
        var feet = Ground<SwampGuardGround>(e);
        feet.GetComponent<SwampGuardGround>().waterSplash = Effect("SwampGuardWaterSplash", 0.5f);
        Agr<SwampGuardAgr>(l, e, 40, 8);
        return Done(l, e, c, 30);
    }

    public static GameObject Toxic(Location l, float x, float y = 1)
    {
        var e = Body(l, "Toxic", x, y, 100, 40);
        var es = e.GetComponent<EnemyStats>();
        es.POISON_damage = 30;
        es.FIRE_damage = 130;
        var c = Build.Add<ToxicCont>(e);
        Pace(c, 7);
        // Its code throws two poison globs in attack 1; a glob bursts on the ground or the hero.
        c.ToxicMissile = Missile("ToxicMissile", 12, 0, 1, 1, 4);
        c.ToxicMissile.GetComponent<EnemyDamage>().MissileType = EnemyDamage.mt.destroy;
        c.ToxicMissile.AddComponent<Rigidbody2D>().gravityScale = 3;
        c.ToxicMissileSpawn = Point(e, "MissileSpawn", 1, 0.5f);
        Agr<ToxicAgr>(l, e, 40, 8);
        Ground<ToxicGround>(e);
        return Done(l, e, c, 30);
    }

    public static GameObject WarGolem(Location l, float x, float y = 1)
    {
        var e = Body(l, "WarGolem", x, y, 180, 70);
        var es = e.GetComponent<EnemyStats>();
        es.SWORD_damage = 70;
        es.HAMMER_damage = 130;
        es.OTHER_damage = 50;
        var c = Build.Add<WarGolemCont>(e);
        Pace(c, 6);
        c.trackObj = Effect("WarGolemTrack", 1);
        c.bktrackObj = Effect("WarGolemBackTrack", 1);
        var fist = Blow(l, e, "Fist", 18, 3, 2.5f);
        AnimClip(e, "Attack_1", fist, 0.8f, 1.4f, "WHOOSH_SOUND", 0.8f, "INST_TRACK", 1.0f);
        AnimClip(e, "Attack_2", fist, 0.5f, 1.0f, "Attack_2_rot", 0.4f, "DASH_SOUND", 0.5f, "Attack_2_Push", 0.5f, "Attack_2_PushSTOP", 0.9f);
        AnimClip(e, "BackJump", null, 0, 0, "INST_BKTRACK", 0.05f);
        Agr<WarGolemAgr>(l, e, 30, 8);
        Ground<WarGolemGround>(e);
        return Done(l, e, c, 30);
    }

    public static GameObject Werewolf(Location l, float x, float y = 1)
    {
        var e = Body(l, "Werewolf", x, y, 150, 65);
        var es = e.GetComponent<EnemyStats>();
        es.FIRE_damage = 130;
        es.BLOOD_damage = 70;
        var c = Build.Add<WerewolfCont>(e);
        Pace(c, 9);
        // Attack 1: a leap (AT_1) and, landed, a second one (AT_1_1); attack 2: a lunge (AT_2);
        // attack 3: a run (AT_3_RUN to AT_3_RUN_OFF).
        var claws = Blow(l, e, "Claws", 16, 3, 2);
        AnimClip(e, "Attack_1", claws, 0.5f, 1.1f, "AT_1", 0.5f);
        AnimClip(e, "Attack_1_1", claws, 0.2f, 0.8f, "AT_1_1", 0.2f, "STOPVELOCITY", 1.0f);
        AnimClip(e, "Attack_2", claws, 0.6f, 1.1f, "AT_2", 0.6f, "WHOOSHSOUND", 0.6f, "STOPVELOCITY", 1.1f);
        AnimClip(e, "Attack_3", claws, 0.5f, 1.2f, "WHOOSHSOUND", 0.5f, "AT_3_RUN", 0.5f, "AT_3_RUN_OFF", 1.2f);
        AnimClip(e, "Dead", null, 0, 0, "DEADWEAPDUST", 0.5f);
        Agr<WerewolfAgr>(l, e, 40, 8);
        Ground<WerewolfGround>(e);
        return Done(l, e, c, 30);
    }

    // Moriat waits in his room: the hero's coming opens a dialogue (MoriatAgr), whose answer
    // (the button MoriatFight) starts the fight. He throws knives (SHOT), and a cloud over the
    // room, woken by the answer, drops fire on the hero (MoriatCloud). At his death the room
    // closes and the dialogue after the fight opens.
    public static GameObject Moriat(Location l, float x, float y = 1)
    {
        var e = Body(l, "Moriat", x, y, 200, 0);
        e.GetComponent<Rigidbody2D>().simulated = false;
        var c = Build.Add<MoriatCont>(e);
        c.speed = 8;
        c.minCooldownDuration = 1;
        c.maxCooldownDuration = 2;
        c.dmgTakenDuration = 0.4f;
        c.dmgTakenPush = 10;
        c.dmgChance = 50;
        c.bossRoom = Build.Obj("MoriatRoom", l.roomObjects, x, y);
        c.bossRoomParent = l.roomObjects;
        c.trans = Build.Obj("MoriatExit", l.roomObjects, x + 20, y);
        c.lattice = Build.Obj("MoriatLattice", c.bossRoom, x - 20, y);
        Build.Add<Animator>(c.lattice).enabled = false;
        c.healthBarObj = Build.Ui<Slider>("MoriatHealth", l.canvas, false).gameObject;
        c.afterDialogue = Build.Ui<Image>("MoriatAfter", l.canvas, false).gameObject;
        c.textYouDied = Build.Text("YouDied", l.canv.gameOverObj).gameObject;
        c.textMoriatNotDie = Build.Text("MoriatNotDie", l.canv.gameOverObj, false).gameObject;
        c.missile = Missile("MoriatKnife", 14, 35, 1.5f, 0.5f, 2);
        c.missile.GetComponent<EnemyDamage>().MissileType = EnemyDamage.mt.onlyHero;
        c.missileSpawn = Point(e, "KnifeSpawn", 1, 0.5f);
        AnimClip(e, "Attack_1", null, 0, 0, "SHOT", 0.8f);
        var cloud = Build.Obj("MoriatCloud", c.bossRoom, x, y);
        var mc = Build.Add<MoriatCloud>(cloud);
        mc.hero = l.hero;
        mc.missile = Missile("MoriatFire", 12, 30, 1.5f, 1.5f, 2);
        mc.missile.GetComponent<EnemyDamage>().MissileType = EnemyDamage.mt.destroy;
        mc.cycleSpawn = 2.5f;
        mc.bossRoomParent = l.roomObjects;
        mc.TRUE = true;
        Build.FillAssets(mc);
        var agr = Build.Obj("MoriatAgr", l.roomObjects, x, y);
        Build.Box(agr, 40, 8, true);
        var ma = Build.Add<MoriatAgr>(agr);
        ma.hero = l.hero;
        ma.Moriat = e;
        ma.extractorScript = l.items[Location.Extractor];
        ma.dialogueWithoutExt = Build.Ui<Image>("MoriatDialogue", l.canvas, false).gameObject;
        ma.dialogueWithExt = Build.Ui<Image>("MoriatDialogueExt", l.canvas, false).gameObject;
        foreach (GameObject d in new[] { ma.dialogueWithoutExt, ma.dialogueWithExt })
        {
            GameObject dialogue = d;
            Build.Button("MoriatFight", dialogue, () =>
            {
                dialogue.SetActive(false);
                l.canv.ControlObject.SetActive(true);
                l.controller.contOn(true);
                c.AGR();
                cloud.SetActive(true);
            });
        }
        ma.blackBack = Build.Obj("MoriatBlackBack", l.canvas);
        Build.Add<Animator>(ma.blackBack);
        Build.Fill(ma);
        Build.Fill(e.GetComponent<EnemyStats>(), "CommonEnemy", "currentHealthBar");
        Build.Fill(c);
        cloud.SetActive(false);
        return e;
    }

    // A fire snake on the wall: its clip turns it to the hero (rot) and spits fire (spawnMissile)
    // over and over.
    public static GameObject FireSnake(Location l, float x, float y)
    {
        var s = Build.Obj("FireSnake", l.roomObjects, x, y);
        Build.Add<Animator>(s);
        Build.FillAssets(Build.Add<playSoundEvent>(s));
        s.GetComponent<playSoundEvent>().hero = l.hero;
        var c = Build.Add<FireSnakeCont>(s);
        c.missile = Missile("FireSnakeFire", 10, 20, 1, 1, 3);
        c.missile.GetComponent<EnemyDamage>().MissileType = EnemyDamage.mt.onlyHero;
        c.missileSpawn = Point(s, "Spawn", 1, 0);
        c.spawnSound = new AudioClip("fireSnakeSpawn");
        AnimClip(s, "", null, 0, 0, "rot", 0.5f, "spawnMissile", 1.0f).length = 2;
        return s;
    }

    // A trap that wakes on its own cycle (DamageDecor): its clip aims at the hero (look) and
    // shoots (InstMissile).
    public static GameObject DamageDecor(Location l, float x, float y)
    {
        var d = Build.Obj("DamageDecor", l.roomObjects, x, y);
        Build.Add<Animator>(d);
        var c = Build.Add<DamageDecor>(d);
        c.hero = l.hero;
        c.AnimDuration = 1;
        c.minCycle = 1;
        c.maxCycle = 2;
        c.onSound = new AudioClip("damageDecorOn");
        c.missile = Missile("DamageDecorMissile", 10, 25, 1, 1, 3);
        c.missile.GetComponent<EnemyDamage>().MissileType = EnemyDamage.mt.onlyHero;
        c.spawn = Point(d, "Spawn", 0, 0, -90);
        AnimClip(d, "On", null, 0, 0, "SOUND", 0.1f, "look", 0.3f, "InstMissile", 0.5f);
        return d;
    }

    // A blade that runs to and fro (cycleMoveObject) between the ends of its track (Finish_L,
    // Finish_R), hurting what it touches.
    public static GameObject CycleBlade(Location l, float x, float y, float track)
    {
        var b = Build.Obj("CycleBlade", l.roomObjects, x, y);
        b.tag = "EnemyDamage";
        Build.Box(b, 1.5f, 1.5f, true);
        Hurt(b, 10).hero = l.hero;
        Build.Add<Rigidbody2D>(b).bodyType = RigidbodyType2D.Kinematic; // it meets the ends of its track
        var m = Build.Add<cycleMoveObject>(b);
        m.minTime = 1.5f;
        m.maxTime = 3;
        m.speed = 6;
        foreach (var (tag, at) in new[] { ("Finish_L", x - track), ("Finish_R", x + track) })
        {
            var end = Build.Obj("CycleBlade" + tag, l.roomObjects, at, y);
            end.tag = tag;
            Build.Box(end, 0.5f, 3, true);
        }
        return b;
    }

    // A spawner that runs along the room leaving thorns behind it (ThornSpawner), until it
    // meets the room's Finish.
    public static GameObject ThornSpawner(Location l, float x, float y, float finish)
    {
        var t = Build.Obj("ThornSpawner", l.roomObjects, x, y);
        Build.Box(t, 1, 1, true);
        Build.Add<Rigidbody2D>(t).bodyType = RigidbodyType2D.Kinematic;
        var s = Build.Add<ThornSpawner>(t);
        s.hero = l.hero;
        s.thorn = Missile("Thorn", 10, 0, 1, 2, 1.5f);
        s.speed = 8;
        s.thornSpawnCycle = 0.3f;
        s.bossRoomParent = l.roomObjects;
        s.thornSpawn = new AudioClip("thornSpawn");
        var end = Build.Obj("ThornFinish", l.roomObjects, finish, y);
        end.tag = "Finish";
        Build.Box(end, 0.5f, 4, true);
        return t;
    }
}
