using UnityEngine;

// Enemies placed in a room, each with what its scripts read.
public static partial class Enemies
{
    // The parts that every enemy kind shares: the body, EnemyStats, an aggro trigger.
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
        es.enemyKey = name;
        es.DamagePosition = Build.Obj(name + "DamagePos", e, x, y + 1).transform;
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
        var agr = Build.Obj("GhoulAgr", l.roomObjects, x, y);
        Build.Box(agr, 24, 8, true);
        Build.Add<GhoulAgr>(agr).enemy = e;
        Build.Fill(e.GetComponent<EnemyStats>(), "CommonEnemy", "bestiaryButton", "currentHealthBar", "trophyText_1", "trophyText_2");
        Build.Fill(g);
        return e;
    }
}
