using UnityEngine;
using UnityEngine.UI;

// The hero's skills: the objects HeroMagic spawns, kept as prefabs, each with the parts the
// scripts read (a trigger tagged Missile whose SpellDamage carries the damage type, or the
// skill's own script that spawns such missiles), and the points they come out of.
public partial class Location
{
    void MakeSkills()
    {
        magic.FireballSkill_1_Spawn = Build.Obj("FireballSkill_1_Spawn", hero, 1.5f, 1).transform;
        magic.FireballSkill_2_Spawn = Build.Obj("FireballSkill_2_Spawn", hero, 1.5f, 1).transform;
        magic.FireballSkill_2_Spawn.rotation = Quaternion.Euler(0, 0, -15);
        magic.swordLight_1_spawn = Build.Obj("swordLight_1_spawn", hero, 1.5f, 1.5f).transform;
        magic.hammerMissileSpawn = Build.Obj("hammerMissileSpawn", hero, 1.5f, 1).transform;
        magic.iceDaggerSkill_1_Spawn = Build.Obj("iceDaggerSkill_1_Spawn", hero, 1.5f, 1).transform;
        magic.spearLight_1_spawn = Build.Obj("spearLight_1_spawn", hero, 2, 1).transform;

        // sword: fireballs, a slam that leaves a fire on the ground, a fire typhoon; lightning
        // bolts, a lightning slam, a cloud that strikes down
        magic.FireballSkill_1 = Build.Prefab(Missile("FireballSkill_1", SpellDamage.DamageType.Fire, 30, SpellDamage.MissileType.destroy, 2));
        magic.FireballSkill_2 = Slam("FireballSkill_2", SpellDamage.DamageType.Fire);
        var typhoon = Build.Add<FireTyphoon>(magic.fireTyphoon = Build.Obj("fireTyphoon"));
        typhoon.speed = 8;
        typhoon.spawnCycle = 0.25f;
        typhoon.fireball = Build.Prefab(Missile("TyphoonFireball", SpellDamage.DamageType.Fire, 30, SpellDamage.MissileType.destroy, 1.5f));
        typhoon.spawnSound = new AudioClip("fireTyphoonSpawn");
        Build.Prefab(magic.fireTyphoon);
        magic.swordLight_1 = Missile("swordLight_1", SpellDamage.DamageType.Lightning, 0, SpellDamage.MissileType.destroy, 2);
        var bolt = magic.swordLight_1.GetComponent<Rigidbody2D>();
        bolt.bodyType = RigidbodyType2D.Dynamic;
        bolt.gravityScale = 10;
        Build.Prefab(magic.swordLight_1);
        magic.swordLightSkill_2 = Slam("swordLightSkill_2", SpellDamage.DamageType.Lightning);
        magic.swordLight_3 = Spawner("swordLight_3", Missile("swordLight_3 bolt", SpellDamage.DamageType.Lightning, 40, SpellDamage.MissileType.none, 0.5f));

        // hammer: an ice split along the ground, ice circling the hero, a rain of icicles
        magic.hamIce_1 = Build.Obj("hamIce_1");
        Build.Add<ObjectMove>(magic.hamIce_1).speedX = 25;
        Timed(magic.hamIce_1, 1);
        Build.Add<LinkToObjects>(magic.hamIce_1).Obj_1 = Child(Missile("hamIce_1 split", SpellDamage.DamageType.Ice, 0, SpellDamage.MissileType.none, 0), magic.hamIce_1, 0, 0);
        Build.Prefab(magic.hamIce_1);
        magic.hamIce_2 = Ring("hamIce_2", SpellDamage.DamageType.Ice, 1);
        magic.hamIce_3 = Spawner("hamIce_3", Missile("hamIce_3 icicle", SpellDamage.DamageType.Ice, 50, SpellDamage.MissileType.destroy, 2));

        // dagger: a fan of lightning daggers, daggers that leave lightning traps, lightning
        // circling the hero
        magic.dagLight_1 = Build.Obj("dagLight_1");
        Timed(magic.dagLight_1, 1.5f);
        var fan = Build.Add<LinkToObjects>(magic.dagLight_1);
        fan.Obj_1 = Child(Missile("dagLight_1 dagger", SpellDamage.DamageType.Lightning, 30, SpellDamage.MissileType.destroy, 0), magic.dagLight_1, 0, 0, 0);
        fan.Obj_2 = Child(Missile("dagLight_1 dagger", SpellDamage.DamageType.Lightning, 30, SpellDamage.MissileType.destroy, 0), magic.dagLight_1, 0, 0, 5);
        fan.Obj_3 = Child(Missile("dagLight_1 dagger", SpellDamage.DamageType.Lightning, 30, SpellDamage.MissileType.destroy, 0), magic.dagLight_1, 0, 0, -5);
        fan.Obj_4 = Child(Missile("dagLight_1 dagger", SpellDamage.DamageType.Lightning, 30, SpellDamage.MissileType.destroy, 0), magic.dagLight_1, 0, 0, 10);
        Build.Prefab(magic.dagLight_1);
        magic.dagLight_2 = Build.Obj("dagLight_2");
        Build.Box(magic.dagLight_2, 0.5f, 0.5f, true);
        Build.Add<Rigidbody2D>(magic.dagLight_2).gravityScale = 10;
        Timed(magic.dagLight_2, 3);
        var trap = Build.Add<iceDagSkill_2>(magic.dagLight_2);
        trap.iceTrap = Missile("dagLight_2 trap", SpellDamage.DamageType.Lightning, 0, SpellDamage.MissileType.none, 2);
        Build.Box(trap.iceTrap, 3, 1, true);
        Build.Prefab(trap.iceTrap);
        trap.instSound = new AudioClip("dagLight_2Trap");
        Build.Prefab(magic.dagLight_2);
        magic.dagLight_3 = Ring("dagLight_3", SpellDamage.DamageType.Lightning, 6);

        // spear: a wall of fire ahead, a rain of fireballs; chain lightning ahead, lightning
        // around the hero, a storm that goes with him
        magic.spearFire_2 = Missile("spearFire_2", SpellDamage.DamageType.Fire, 0, SpellDamage.MissileType.none, 1);
        magic.spearFire_2.GetComponent<BoxCollider2D>().size = new Vector2(20, 3);
        Build.Prefab(magic.spearFire_2);
        var rain = Build.Add<fireSpear_3>(magic.spearFire_3 = Build.Obj("spearFire_3"));
        rain.spawnCycle = 0.05f;
        rain.fireball = Build.Prefab(Missile("spearFire_3 fireball", SpellDamage.DamageType.Fire, 40, SpellDamage.MissileType.destroy, 2));
        rain.spawnSound = new AudioClip("spearFire_3Spawn");
        Build.Prefab(magic.spearFire_3);
        magic.spearLight_1 = Missile("spearLight_1", SpellDamage.DamageType.Lightning, 0, SpellDamage.MissileType.none, 1.2f);
        var chain = Build.Add<LinkToObjects>(magic.spearLight_1);
        chain.Obj_1 = Child(Missile("spearLight_1 link", SpellDamage.DamageType.Lightning, 0, SpellDamage.MissileType.none, 0), magic.spearLight_1, 3, 0);
        chain.Obj_2 = Child(Missile("spearLight_1 link", SpellDamage.DamageType.Lightning, 0, SpellDamage.MissileType.none, 0), magic.spearLight_1, 6, 0);
        chain.Obj_3 = Child(Missile("spearLight_1 link", SpellDamage.DamageType.Lightning, 0, SpellDamage.MissileType.none, 0), magic.spearLight_1, 9, 0);
        Build.Prefab(magic.spearLight_1);
        magic.spearLight_2 = Aura("spearLight_2", 1.5f);
        magic.spearLight_3 = Aura("spearLight_3", 3);

        // each rune's cooldown images on the control panel, hidden until a skill is used
        foreach (GameObject rune in runes)
        {
            var r = rune.GetComponent<runeScript>();
            r.Skill_1_CooldownImage = Build.Ui<Image>(rune.name + "Cooldown1", canv.ControlObject, false);
            r.Skill_2_CooldownImage = Build.Ui<Image>(rune.name + "Cooldown2", canv.ControlObject, false);
            r.Skill_3_CooldownImage = Build.Ui<Image>(rune.name + "Cooldown3", canv.ControlObject, false);
        }
    }

    // A missile: a trigger tagged Missile on a kinematic body (so that it meets the ground and the
    // walls); SpellDamage flies it along its right at speed, its
    // type says whether the ground or an enemy ends it; a life above 0 ends it in time.
    static GameObject Missile(string name, SpellDamage.DamageType damageType, float speed, SpellDamage.MissileType type, float life)
    {
        var go = Build.Obj(name);
        go.tag = "Missile";
        Build.Box(go, 1, 1, true);
        Build.Add<Rigidbody2D>(go).bodyType = RigidbodyType2D.Kinematic;
        var s = Build.Add<SpellDamage>(go);
        s.damageType = damageType;
        s.speed = speed;
        s.type = type;
        s.DestroySound = new AudioClip(name + "Destroy");
        s.DamageSound = new AudioClip(name + "Damage");
        if (life > 0) Timed(go, life);
        return go;
    }

    static void Timed(GameObject go, float life)
    {
        var d = Build.Add<ObjDestroy>(go);
        d.timeToDestroy = life;
        d.TimerOn = true;
    }

    static GameObject Child(GameObject go, GameObject parent, float x, float y, float angle = 0)
    {
        go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = new Vector3(x, y, 0);
        go.transform.localRotation = Quaternion.Euler(0, 0, angle);
        return go;
    }

    // A slam: flies until it meets the ground and leaves a burning (or charged) patch there.
    static GameObject Slam(string name, SpellDamage.DamageType damageType)
    {
        var go = Build.Obj(name);
        Build.Box(go, 1, 1, true);
        Build.Add<Rigidbody2D>(go).bodyType = RigidbodyType2D.Kinematic;
        Timed(go, 3);
        var s = Build.Add<FireSwordSkill_2>(go);
        s.speed = 30;
        s.Bonefire = Missile(name + " bonefire", damageType, 0, SpellDamage.MissileType.none, 2);
        s.Bonefire.GetComponent<BoxCollider2D>().size = new Vector2(4, 2);
        Build.Prefab(s.Bonefire);
        s.DestroySound = new AudioClip(name + "Destroy");
        return Build.Prefab(go);
    }

    // A spawner that goes along and drops its missiles straight down.
    static GameObject Spawner(string name, GameObject thorn)
    {
        var go = Build.Obj(name);
        var s = Build.Add<iceDagSkill_1>(go);
        s.speed = 10;
        s.spawnCycle = 0.1f;
        s.maxNumber = 10;
        s.thorn = Build.Prefab(thorn);
        s.spawnSound = new AudioClip(name + "Spawn");
        return Build.Prefab(go);
    }

    // Missiles turning round the hero: HeroMagic keeps the ring on him.
    static GameObject Ring(string name, SpellDamage.DamageType damageType, int count)
    {
        var go = Build.Obj(name);
        Build.Add<objectRotate>(go).rot = 360;
        Timed(go, 3);
        var link = Build.Add<LinkToObjects>(go);
        string[] fields = { "Obj_1", "Obj_2", "Obj_3", "Obj_4", "Obj_5", "Obj_6" };
        for (int i = 0; i < count; i++)
        {
            float a = i * Mathf.PI * 2 / count;
            GameObject m = Child(Missile(name + " orb", damageType, 0, SpellDamage.MissileType.none, 0), go, 4 * Mathf.Cos(a), 4 * Mathf.Sin(a));
            typeof(LinkToObjects).GetField(fields[i]).SetValue(link, m);
        }
        return Build.Prefab(go);
    }

    // Lightning all round the hero.
    static GameObject Aura(string name, float life)
    {
        GameObject go = Missile(name, SpellDamage.DamageType.Lightning, 0, SpellDamage.MissileType.none, life);
        go.GetComponent<BoxCollider2D>().size = new Vector2(12, 4);
        return Build.Prefab(go);
    }
}
