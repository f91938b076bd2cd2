using UnityEngine;

// Enemies placed in a room, each with what its scripts read.
public static partial class Enemies
{
    // The parts that every enemy kind shares: the body, EnemyStats with its bars and its page in
    // the bestiary. Its key, which its death saves, is its own: its kind, scene and place.
    public static GameObject Body(Location l, string name, float x, float y, float health, float exp)
    {
        var e = Build.Obj(name, l.roomObjects, x, y);
        e.tag = "Enemy";
        Build.Add<Rigidbody2D>(e).gravityScale = 10;
        Build.Add<CapsuleCollider2D>(e).size = new Vector2(1.5f, 2);
        Build.Add<Animator>(e);
        var es = Build.Add<EnemyStats>(e);
        es.hero = l.hero;
        es.health = health;
        es.giveExp = exp;
        es.health_NG_Multiplier = 1;
        es.Exp_NG_Multiplier = 1;
        es.enemyKey = name + "_" + l.scene + "_" + x;
        es.DamagePosition = Build.Obj(name + "DamagePos", e, x, y + 1).transform;
        Bars(es, e, x, y);
        Bestiary(l, es, name);
        return e;
    }

    public static GameObject Ghoul(Location l, float x, float y)
    {
        var e = Body(l, "Ghoul", x, y, 120, 60);
        var g = Build.Add<GhoulCont>(e);
        g.speed = 8;
        g.MinCooldownDuration = 1;
        g.MaxCooldownDuration = 2;
        g.dmgTakenDuration = 0.3f;
        g.dmgChance = 50;
        Agr<GhoulAgr>(l, e, 24, 8);
        Ground<GhoulGround>(e);
        // The claws hit in the lunge of attack 1 and in the leap of attack 2; struck into the
        // ground, attack 1 raises dust (GhoulWeaponDust).
        var claws = Blow(l, e, "Claws", 20, 2.5f, 2.2f);
        AnimClip(e, "Attack", claws, 0.95f, 1.7f);
        AnimClip(e, "Attack_2", claws, 1.2f, 1.8f);
        var dust = Build.Add<GhoulWeaponDust>(claws.gameObject);
        dust.ghoul = e;
        dust.weapDust = Missile("GhoulDust", 10, 0, 3, 1, 0.5f);
        dust.spawnPos = Build.Obj("GhoulDustPos", claws.gameObject, x + 2, y - 0.5f).transform;
        dust.sound = new AudioClip("ghoulDust");
        Trophies(l, g, 0, 1, 30);
        Build.Fill(e.GetComponent<EnemyStats>(), "CommonEnemy", "currentHealthBar");
        Build.Fill(g);
        Waking(l, e);
        return e;
    }
}
