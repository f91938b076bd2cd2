using UnityEngine;

// The first half of the regular enemy kinds (Archer to Giant; the ghoul is in Enemies.cs), each
// built with what its scripts read: its …Cont, aggro trigger and ground check, the prefabs that
// its attacks spawn (arrows, thorns, fireballs, pillars, spikes, dust) as plain objects carrying
// EnemyDamage, and an EnemyClip for each attack clip: the blow that the clip switches on and
// the animation events that it calls (ATTACK_1_SHOT, thornInst_1, WAVE, INSTSPIKES...).
public static partial class Enemies
{
    /// <summary>
    /// Every kind calls Body first, because the later lines read its EnemyStats and
    /// CapsuleCollider2D from e. Then come the …Cont, its prefabs and points, and the clips. Done
    /// is last in every kind except Citizen.
    /// </summary>
    public static GameObject Archer(Location l, float x, float y = 1)
    {
        var e = Body(l, "Archer", x, y, 100, 50);
        var c = Build.Add<ArcherCont>(e);
        Pace(c, 8);
        c.arrow_1 = Missile("Arrow", 15, 40, 1, 0.3f, 2);
        c.arrow_1.GetComponent<EnemyDamage>().MissileType = EnemyDamage.mt.destroy;
        c.arrow_1_Spawn = Point(e, "ArrowSpawn", 1, 0.3f);
        // Attack 2 looses three arrows high into the air.
        var volley = Build.Obj("ArrowVolley");
        var link = Build.Add<LinkToObjects>(volley);
        // The arrows sit at heights 0, -0.5 and 0.5 under the volley. Each has its own box and
        // EnemyDamage, and as children they follow whatever moves the volley.
        link.Obj_1 = VolleyArrow(volley, 1, 0);
        link.Obj_2 = VolleyArrow(volley, 2, -0.5f);
        link.Obj_3 = VolleyArrow(volley, 3, 0.5f);
        Build.Add<ObjectMove>(volley).speedX = 30;
        var end = Build.Add<ObjDestroy>(volley);
        end.timeToDestroy = 2;
        end.TimerOn = true;
        c.arrow_2 = Build.Prefab(volley);
        // After the blow and its two times, the rest are pairs of an event name and its time. With
        // no blow, both times stay 0.
        AnimClip(e, "Attack_1", null, 0, 0, "STRINGSOUND", 0.4f, "ATTACK_1_SHOT", 1.0f, "BACKJUMPAFT", 1.6f);
        AnimClip(e, "Attack_2", null, 0, 0, "STRINGSOUND", 0.4f, "ATTACK_2_SHOT", 1.0f);
        Agr<ArcherAgr>(l, e, 40, 8);
        Ground<ArcherGround>(e);
        return Done(l, e, c, 30);
    }

    /// <summary>
    /// Builds one arrow of the volley as a child at height dy, tagged EnemyDamage with its own box
    /// and damage, since the volley object itself carries none.
    /// </summary>
    static GameObject VolleyArrow(GameObject volley, int i, float dy)
    {
        var arrow = Build.Obj("ArrowVolley" + i, volley, 0, dy);
        arrow.tag = "EnemyDamage";
        Build.Box(arrow, 1, 0.3f, true);
        Hurt(arrow, 12).MissileType = EnemyDamage.mt.destroy;
        return arrow;
    }

    public static GameObject Arachnid(Location l, float x, float y = 1)
    {
        var e = Body(l, "Arachnid", x, y, 140, 60);
        var c = Build.Add<ArachnidCont>(e);
        Pace(c, 7);
        // Attack 2 raises six thorns out of the ground, one after another, further and further.
        var thorn = Missile("ArachnidThorn", 15, 0, 1.5f, 3, 0.6f);
        Build.FillAssets(Build.Add<playSoundEvent>(thorn));
        c.thorn = thorn;
        // The spawn points lie at x = 2 + 2.5·i, which is 4.5, 7, 9.5, 12, 14.5 and 17. Their
        // names are built as thornSpawn_1 to thornSpawn_6.
        for (int i = 1; i <= 6; i++) Set(c, "thornSpawn_" + i, Point(e, "ThornSpawn" + i, 2 + 2.5f * i, 0));
        AnimClip(e, "Attack_1", Blow(l, e, "Fangs", 15, 3, 2), 0.7f, 1.2f, "whooshSound", 0.7f);
        // thornInst_1 to thornInst_6 come 0.2 apart, from 0.6 to 1.6, one for each spawn point in
        // order.
        AnimClip(e, "Attack_2", null, 0, 0, "at_2_whooshSound", 0.4f, "thornInst_1", 0.6f, "thornInst_2", 0.8f,
            "thornInst_3", 1.0f, "thornInst_4", 1.2f, "thornInst_5", 1.4f, "thornInst_6", 1.6f);
        AnimClip(e, "Dead", null, 0, 0, "DEADSOUND", 0.3f);
        Agr<ArachnidAgr>(l, e, 50, 8);
        return Done(l, e, c, 30);
    }

    public static GameObject Berserk(Location l, float x, float y = 1)
    {
        var e = Body(l, "Berserk", x, y, 150, 70);
        var c = Build.Add<BerserkCont>(e);
        Pace(c, 8);
        // The axe: in attack 1's lunge, where it strikes the ground raising dust, and in attack 2's leap.
        var axe = Blow(l, e, "Axe", 20, 3, 2.2f);
        AnimClip(e, "Attack", axe, 0.75f, 1.5f);
        AnimClip(e, "Attack_2", axe, 0.05f, 0.9f);
        // BerserkWeaponDust goes on the axe's own object, which is what c.attack_1_dust holds.
        // BerserkCont reaches the dust through attack_1_dust.GetComponent<BerserkWeaponDust>() to
        // clear its cd before each lunge.
        var dust = Build.Add<BerserkWeaponDust>(axe.gameObject);
        dust.berserk = e;
        dust.weapDust = Missile("BerserkDust", 10, 0, 1, 1, 0.5f);
        dust.spawnPos = Point(e, "DustSpawn", 2.5f, -0.5f);
        dust.sound = new AudioClip("berserkDust");
        c.attack_1_dust = axe.gameObject;
        Agr<BerserkAgr>(l, e, 36, 8);
        Ground<BerserkGround>(e);
        return Done(l, e, c, 30);
    }

    public static GameObject Citizen(Location l, float x, float y = 1)
    {
        var e = Body(l, "Citizen", x, y, 90, 40);
        var c = Build.Add<CitizenCont>(e);
        Pace(c, 9);
        var blade = Blow(l, e, "Blade", 15, 2.5f, 2);
        AnimClip(e, "Attack_1", blade, 0.55f, 1.2f);
        AnimClip(e, "Attack_2", blade, 0.75f, 1.15f);
        AnimClip(e, "Attack_3", blade, 0.65f, 1.2f);
        // Done runs before the trophy lines read c.trophyObject_1, and before Agr and Ground. So
        // this kind returns e itself rather than Done's result.
        Done(l, e, c, 30);
        // Its first trophy is a piece of equipment, dropped until the hero has it.
        c.trophyObject_1.GetComponent<GetEquip>().equip = true;
        c.trophyScript_1 = l.equipment[8];
        Agr<CitizenAgr>(l, e, 30, 8);
        Ground<CitizenGround>(e);
        return e;
    }

    public static GameObject Dissected(Location l, float x, float y = 1)
    {
        var e = Body(l, "Dissected", x, y, 110, 50);
        var c = Build.Add<DissectedCont>(e);
        Pace(c, 6);
        c.missile = Missile("DissectedMissile", 10, 30, 0.8f, 0.8f, 2);
        c.missile.GetComponent<EnemyDamage>().MissileType = EnemyDamage.mt.destroy;
        c.missileSpawn = Point(e, "MissileSpawn", 1, 0.3f);
        AnimClip(e, "Attack_1", Blow(l, e, "Saw", 15, 3, 2), 0.8f, 1.6f, "WHOOSH", 0.8f);
        AnimClip(e, "Attack_2", null, 0, 0, "SCREW", 0.3f, "STARTMISSILES", 0.6f, "STOPMISSILES", 2.6f);
        Agr<DissectedAgr>(l, e, 30, 8);
        Ground<DissectedGround>(e);
        return Done(l, e, c, 30);
    }

    public static GameObject EliteExec(Location l, float x, float y = 1)
    {
        var e = Body(l, "EliteExec", x, y, 300, 150);
        var c = Build.Add<EliteExecCont>(e);
        Pace(c, 9);
        c.attack_1_Speed = 15;
        var axe = Blow(l, e, "Axe", 25, 3, 2.2f);
        // Attack 1: a run-up, a leap and the axe falling with it; attack 2: a leap straight up and
        // a blow that shakes the ground far around it; attack 3: a leap at the hero and a slam
        // where it lands.
        AnimClip(e, "Attack_1", axe, 0.6f, 1.4f, "AT_1_MOVE_ON", 0.2f, "AT_1_MOVE_OFF", 0.5f, "AT_1_JUMP", 0.6f,
            "WHOOSHSOUND", 0.6f, "RUBBING", 0.9f, "AT_1_END", 1.4f);
        // The ground blow is shared by two clips. In attack 2 it is live from 2.0 to 2.4. In
        // Attack_3_2, the slam clip after the attack 3 leap, it is live from its start to 0.4.
        var ground = Blow(l, e, "GroundBlow", 25, 30, 2, 0);
        AnimClip(e, "Attack_2", ground, 2.0f, 2.4f, "AT_2_JUMP", 0.8f);
        AnimClip(e, "Attack_3", null, 0, 0, "AT_3_JUMP", 0.5f);
        AnimClip(e, "Attack_3_2", ground, 0, 0.4f, "SLAM", 0.05f);
        AnimClip(e, "Dead", null, 0, 0, "DEADWEAPDUST", 0.5f);
        Agr<EliteExecAgr>(l, e, 40, 8);
        Ground<EliteExecGround>(e);
        return Done(l, e, c, 30);
    }

    public static GameObject EliteMage(Location l, float x, float y = 1)
    {
        var e = Body(l, "EliteMage", x, y, 250, 130);
        var c = Build.Add<EliteMageCont>(e);
        Pace(c, 8);
        // Attack 1's lightning flies at the hero: a LookAt on lookAtObj aims its spawn point.
        c.lghtMissile = Missile("EliteMageLightning", 15, 35, 1, 0.5f, 2);
        c.lghtMissile.GetComponent<EnemyDamage>().MissileType = EnemyDamage.mt.destroy;
        c.lookAtObj = Point(e, "LookAt", 0, 0.5f);
        // The spawn point is a child of lookAtObj, turned -90, so turning lookAtObj turns the
        // spawn point with it.
        c.lghtMissileSpawn = Point(c.lookAtObj.gameObject, "LightningSpawn", 0, 0, -90);
        // Attack 2's fire pillar rises where the hero stands.
        c.pillar = Missile("EliteMagePillar", 20, 0, 2, 4, 0.8f);
        Build.FillAssets(Build.Add<playSoundEvent>(c.pillar));
        // Three bolts, 0.6 apart, at 0.8, 1.4 and 2.0.
        AnimClip(e, "Attack_1", null, 0, 0, "LGHTMISSILE", 0.8f, "LGHTMISSILE", 1.4f, "LGHTMISSILE", 2.0f);
        AnimClip(e, "Attack_2", null, 0, 0, "PILLARSPAWN", 1.0f);
        AnimClip(e, "Attack_3", Blow(l, e, "Staff", 20, 3, 2), 0.6f, 1.0f, "WHOOSHSOUND", 0.6f);
        AnimClip(e, "Dead", null, 0, 0, "DEADWEAPDUST", 0.5f);
        Agr<EliteMageAgr>(l, e, 44, 8);
        Ground<EliteMageGround>(e);
        return Done(l, e, c, 30);
    }

    public static GameObject EliteWar(Location l, float x, float y = 1)
    {
        var e = Body(l, "EliteWar", x, y, 300, 150);
        var c = Build.Add<EliteWarCont>(e);
        Pace(c, 8);
        // Attack 1's wave rolls along the ground (decoy carries its fire power); it runs back
        // along its right, and WAVE turns it half round from the warrior, so it rolls the way the
        // warrior faces.
        c.wave = Missile("EliteWarWave", 20, -25, 2, 3, 1.5f);
        Build.Add<decoy>(c.wave);
        c.waveSpawn = Point(e, "WaveSpawn", 1.5f, 0);
        c.lookAtObj = Point(e, "LookAt", 0, 0.5f);
        // Attack 2's pillars rise from the ground six units before it.
        c.smallPillar = Missile("EliteWarSmallPillar", 15, 0, 2, 6, 0.8f);
        c.bigPillar = Missile("EliteWarBigPillar", 25, 0, 4, 6, 0.8f);
        Build.FillAssets(Build.Add<playSoundEvent>(c.smallPillar));
        Build.FillAssets(Build.Add<playSoundEvent>(c.bigPillar));
        // Attack 3's twenty sparks burst from the spawner before it.
        c.missiles = new[] { Missile("EliteWarSpark", 5, 0, 3, 3, 0.5f), Missile("EliteWarSparkSounding", 5, 0, 3, 3, 0.5f) };
        Build.FillAssets(Build.Add<playSoundEvent>(c.missiles[1]));
        c.spawner = Point(e, "Spawner", 4, 0).gameObject;
        AnimClip(e, "Attack_1", null, 0, 0, "WAVE", 1.5f);
        AnimClip(e, "Attack_2", null, 0, 0, "PILLAR", 0.6f);
        AnimClip(e, "Attack_3", null, 0, 0, "WHOOSHSOUND", 0.4f, "ANGELITO", 0.5f);
        AnimClip(e, "Dead", null, 0, 0, "DEADWEAPDUST", 0.5f);
        Agr<EliteWarAgr>(l, e, 44, 8);
        Ground<EliteWarGround>(e);
        return Done(l, e, c, 30);
    }

    public static GameObject Exper(Location l, float x, float y = 1)
    {
        var e = Body(l, "Exper", x, y, 200, 100);
        var c = Build.Add<ExperCont>(e);
        Pace(c, 8);
        var claws = Blow(l, e, "Claws", 20, 3, 2);
        // Attack 2 fires three shots at once; attack 4 a shell that sounds where it lands (groundSound).
        c.missile_2 = Missile("ExperShot", 12, 35, 0.8f, 0.8f, 2);
        c.missileSpawn_1 = Point(e, "ShotSpawn1", 1, 0.5f);
        c.missileSpawn_2 = Point(e, "ShotSpawn2", 1, 0);
        c.missileSpawn_3 = Point(e, "ShotSpawn3", 1, -0.5f);
        var shell = Missile("ExperShell", 20, 30, 1, 1, 3);
        // The sound object is a child of the shell and is linked as Obj_1. Build.Prefab is taken
        // only after both are added, so c.missile includes them.
        var sound = Build.Obj("ExperShellSound", shell);
        Build.FillAssets(Build.Add<groundSound>(sound));
        Build.Add<LinkToObjects>(shell).Obj_1 = sound;
        c.missile = Build.Prefab(shell);
        c.missileSpawn = Point(e, "ShellSpawn", 1, 0.3f);
        AnimClip(e, "Attack_1", claws, 0.6f, 1.2f, "PUSH_1", 0.6f, "WHOOSHSOUND", 0.6f);
        AnimClip(e, "Attack_2", null, 0, 0, "PUSH_2", 0.5f, "MISS_SPAWN_2", 1.0f);
        AnimClip(e, "Attack_3", claws, 0.5f, 1.6f, "PUSH_3", 0.5f, "PUSH_4", 1.0f, "WEAPDUSTSOUND", 1.6f);
        AnimClip(e, "Attack_4", null, 0, 0, "MISS_SPAWN", 1.0f);
        AnimClip(e, "Dead", null, 0, 0, "DEADEXP", 0.5f);
        Agr<ExperAgr>(l, e, 40, 8);
        Ground<ExperGround>(e);
        return Done(l, e, c, 30);
    }

    public static GameObject Fencer(Location l, float x, float y = 1)
    {
        var e = Body(l, "Fencer", x, y, 160, 80);
        var c = Build.Add<FencerCont>(e);
        Pace(c, 9);
        c.jumpX = 30;
        c.jumpY = 30;
        var rapier = Blow(l, e, "Rapier", 15, 3, 2);
        c.surik = Missile("Shuriken", 12, 35, 0.6f, 0.6f, 2);
        c.surik.GetComponent<EnemyDamage>().MissileType = EnemyDamage.mt.destroy;
        c.surikSpawn = Point(e, "SurikSpawn", 1, 0.3f);
        AnimClip(e, "Attack_1", rapier, 0.5f, 1.6f, "PUSH_1", 0.5f, "WHOOSHSOUND", 0.5f, "at_2_ice", 1.0f, "PUSH_2", 1.2f);
        AnimClip(e, "Attack_2", rapier, 0.6f, 1.6f, "AT_2_JUMP", 0.5f, "JUMPSOUND", 0.5f);
        AnimClip(e, "Attack_3", null, 0, 0, "TINKLESOUND", 0.6f, "INSTSURIK", 0.8f);
        Agr<FencerAgr>(l, e, 36, 8);
        Ground<FencerGround>(e);
        return Done(l, e, c, 30);
    }

    public static GameObject FireGolem(Location l, float x, float y = 1)
    {
        var e = Body(l, "FireGolem", x, y, 220, 110);
        // EnemyStats comes from Body, so these fire and ice values override it afterwards.
        // FireMage and Frostbitten do the same with their own values.
        var es = e.GetComponent<EnemyStats>();
        es.FIRE_damage = 0;
        es.ICE_damage = 150;
        var c = Build.Add<FireGolemCont>(e);
        Pace(c, 6);
        c.exp = Missile("FireGolemSplash", 20, 0, 6, 2, 0.5f);
        // Attack 1: a rush in flames; attack 2: three leaps, each ending in a fiery splash.
        AnimClip(e, "Attack_1", Blow(l, e, "Flames", 15, 3, 2.2f, 0.5f), 0.95f, 2.3f, "FIRESOUND", 0.9f);
        // Attack 2 is split in two: Attack_2 carries the jump and landing events, and Attack_2_1
        // the splash, 0.05 into that clip.
        AnimClip(e, "Attack_2", null, 0, 0, "JUMP", 0.3f, "Down", 0.8f);
        AnimClip(e, "Attack_2_1", null, 0, 0, "InstSplash", 0.05f);
        Agr<FireGolemAgr>(l, e, 36, 8);
        Ground<FireGolemGround>(e);
        return Done(l, e, c, 30);
    }

    public static GameObject FireMage(Location l, float x, float y = 1)
    {
        var e = Body(l, "FireMage", x, y, 130, 60);
        var es = e.GetComponent<EnemyStats>();
        es.FIRE_damage = 50;
        es.ICE_damage = 130;
        var c = Build.Add<FireMageCont>(e);
        Pace(c, 8);
        c.bigFireball = Missile("BigFireball", 20, 30, 1.5f, 1.5f, 2);
        c.bigFireball.GetComponent<EnemyDamage>().MissileType = EnemyDamage.mt.destroy;
        c.bigFireball.GetComponent<EnemyDamage>().physical = false;
        // Attack 3's fireballs are thrown: bodies that fall and burst on the ground.
        c.fireball_3 = Missile("Fireball", 15, 0, 1, 1, 3);
        c.fireball_3.GetComponent<EnemyDamage>().MissileType = EnemyDamage.mt.destroy;
        c.fireball_3.GetComponent<EnemyDamage>().physical = false;
        Build.Add<Rigidbody2D>(c.fireball_3).gravityScale = 3;
        c.fireballSpawn = Point(e, "FireballSpawn", 1, 0.5f);
        AnimClip(e, "Attack_2", Blow(l, e, "Flame", 20, 4, 2.5f, 2), 0.9f, 1.5f);
        Agr<FireMageAgr>(l, e, 40, 8);
        Ground<FireMageGround>(e);
        return Done(l, e, c, 30);
    }

    public static GameObject Frostbitten(Location l, float x, float y = 1)
    {
        var e = Body(l, "Frostbitten", x, y, 180, 90);
        var es = e.GetComponent<EnemyStats>();
        es.ICE_damage = 50;
        es.FIRE_damage = 150;
        Build.Add<Frostbitten>(e);
        var c = Build.Add<FrostbittenCont>(e);
        Pace(c, 8);
        // Attack 3 raises a crown of ice spikes over its head and runs at the hero under it.
        var spikes = Build.Obj("FrostSpikes");
        var link = Build.Add<LinkToObjects>(spikes);
        // Four spikes at x -1.5, 1.5, -3 and 3, all 4.5 below the group's origin. The group's
        // ObjDestroy is set to 3.5 with TimerOn.
        link.Obj_1 = Spike(spikes, 1, -1.5f);
        link.Obj_2 = Spike(spikes, 2, 1.5f);
        link.Obj_3 = Spike(spikes, 3, -3);
        link.Obj_4 = Spike(spikes, 4, 3);
        var end = Build.Add<ObjDestroy>(spikes);
        end.timeToDestroy = 3.5f;
        end.TimerOn = true;
        // The prefab is taken after all four spikes and the timer are in place, so c.SpikeObj
        // holds them all.
        c.SpikeObj = Build.Prefab(spikes);
        var claws = Blow(l, e, "Claws", 18, 3, 2);
        AnimClip(e, "Attack_1", claws, 0.6f, 1.0f, "PUSH_1", 0.6f, "WHOOSHSOUND", 0.6f, "STOPVELOCITY", 1.1f, "BACKJUMPAFT", 1.9f);
        // PUSH_2 fires twice, at 0.5 and 1.2, both inside the claws' window of 0.5 to 1.8.
        AnimClip(e, "Attack_2", claws, 0.5f, 1.8f, "PUSH_2", 0.5f, "PUSH_2", 1.2f, "STOPVELOCITY", 1.8f);
        AnimClip(e, "Attack_3", null, 0, 0, "INSTSPIKES", 0.3f, "SPIKES", 0.3f);
        Agr<FrostbittenAgr>(l, e, 36, 8);
        Ground<FrostbittenGround>(e);
        return Done(l, e, c, 30);
    }

    static GameObject Spike(GameObject spikes, int i, float dx)
    {
        // Each spike is a 1 by 2 box, a child of the group. Its damage is marked non-physical, and
        // Hurt returns that EnemyDamage.
        var spike = Build.Obj("FrostSpike" + i, spikes, dx, -4.5f);
        spike.tag = "EnemyDamage";
        Build.Box(spike, 1, 2, true);
        Hurt(spike, 12).physical = false;
        return spike;
    }

    public static GameObject Giant(Location l, float x, float y = 1)
    {
        var e = Body(l, "Giant", x, y, 400, 200);
        // This must follow Body, which supplies the capsule. The giant's body is widened to 3 by
        // 2.
        e.GetComponent<CapsuleCollider2D>().size = new Vector2(3, 2);
        var c = Build.Add<GiantCont>(e);
        Pace(c, 5);
        // A giant: its club reaches as far as it stands from the hero.
        var club = Blow(l, e, "Club", 30, 16, 2.5f, 8);
        AnimClip(e, "Attack_1", club, 0.8f, 1.3f, "whooshSound", 0.8f, "smallWeapDust", 1.3f);
        AnimClip(e, "Attack_2", club, 1.0f, 1.5f, "JUMPSOUND", 0.5f, "BigWeapDust", 1.5f);
        AnimClip(e, "Attack_3", club, 1.4f, 3.5f, "RUBBING", 0.5f, "whooshSound", 1.4f, "whooshSound", 3.0f);
        Agr<GiantAgr>(l, e, 40, 10);
        return Done(l, e, c, 30);
    }
}
