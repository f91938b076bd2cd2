using UnityEngine;

// What the hero tests add to scene 1, on the host's builders.
public static class HeroScene
{
    // An enemy body with EnemyStats alone (no AI to move it), at x on the ground.
    public static EnemyStats Target(Location l, float x, float health = 1000)
    {
        GameObject e = Enemies.Body(l, "Target", x, 1, health, 0);
        var es = e.GetComponent<EnemyStats>();
        Build.Fill(es, "CommonEnemy", "bestiaryButton", "currentHealthBar", "trophyText_1", "trophyText_2");
        return es;
    }

    // Puts on piece i of the catalogue as the game does: opened, then equipped in the chosen set.
    public static Equipment Equip(Location l, int i)
    {
        var e = l.equipment[i].GetComponent<Equipment>();
        // The piece is opened before it is equipped, in the order the game uses.
        e.open();
        e.equip();
        return e;
    }

    // An enemy's damaging collider, a trigger (as wide as the hero unless told), at x.
    public static EnemyDamage Blow(Location l, float x, float damage, float width = 1)
    {
        GameObject go = Build.Obj("Blow", l.roomObjects, x, 1);
        // The tag is set as on the game's own enemy blows.
        go.tag = "EnemyDamage";
        Build.Box(go, width, 2, true);
        var d = Build.Add<EnemyDamage>(go);
        d.hero = l.hero;
        d.damage = damage;
        // A push of 20 each way is what throws the hero left and up in the blow cases.
        d.pushX = 20;
        d.pushY = 20;
        Build.FillAssets(d);
        return d;
    }
}
