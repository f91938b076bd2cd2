using UnityEngine;

// What the regular enemy kinds share beyond the body: the aggro trigger and the ground check
// (each kind's own …Agr and …Ground script), the missiles and dust that attacks spawn, the
// trophies that a death drops, and the trigger at the room's start that wakes an enemy not yet
// killed (EnemyActive).
public static partial class Enemies
{
    // The kind's aggro trigger: its script (field enemy) on a box around the enemy.
    public static GameObject Agr<T>(Location l, GameObject e, float w, float h) where T : MonoBehaviour, new()
    {
        var agr = Build.Obj(e.name + "Agr", l.roomObjects, e.transform.position.x, e.transform.position.y);
        Build.Box(agr, w, h, true);
        Set(Build.Add<T>(agr), "enemy", e);
        return agr;
    }

    // The kind's ground check: a trigger at its feet.
    public static GameObject Ground<T>(GameObject e, float w = 1) where T : MonoBehaviour, new()
    {
        var ground = Build.Obj(e.name + "Ground", e, e.transform.position.x, e.transform.position.y - 1);
        Build.Box(ground, w, 0.2f, true);
        Set(Build.Add<T>(ground), "enemy", e);
        return ground;
    }

    // What hurts the hero: EnemyDamage with its blow and push.
    static EnemyDamage Hurt(GameObject go, float damage)
    {
        var d = Build.Add<EnemyDamage>(go);
        d.damage = damage;
        d.pushX = 20;
        d.pushY = 10;
        Build.FillAssets(d);
        return d;
    }

    // A missile, dust cloud or spike that an attack spawns: a prefab tagged EnemyDamage with a
    // trigger box, flying on with ObjectMove (on a kinematic body) when it has a speed, gone after
    // `life` seconds.
    public static GameObject Missile(string name, float damage, float speed, float w, float h, float life = 3)
    {
        var m = Build.Prefab(name);
        m.tag = "EnemyDamage";
        Build.Box(m, w, h, true);
        Hurt(m, damage);
        if (speed != 0)
        {
            Build.Add<ObjectMove>(m).speedX = speed;
            Build.Add<Rigidbody2D>(m).bodyType = RigidbodyType2D.Kinematic; // it meets the ground
        }
        var end = Build.Add<ObjDestroy>(m);
        end.timeToDestroy = life;
        end.TimerOn = true;
        return m;
    }

    // The trophies that the kind's death drops by chance: pick-ups (GetEquip) of two items, on a
    // body that falls to the ground.
    public static void Trophies(Location l, MonoBehaviour cont, int item_1, int item_2, int chance)
    {
        for (int i = 1; i <= 2; i++)
        {
            var t = Build.Prefab(cont.gameObject.name + "Trophy" + i);
            Build.Box(t, 1, 1, true);
            Build.Box(t, 1, 1);
            Build.Add<Rigidbody2D>(t);
            Build.Add<GetEquip>(t);
            Set(cont, "trophyObject_" + i, t);
            Set(cont, "trophyScript_" + i, l.items[i == 1 ? item_1 : item_2]);
        }
        Set(cont, "chanceToDrop", chance);
    }

    // The enemy waits, inactive, until the hero comes near (EnemyActive, a trigger that reaches 50
    // each way from it); one killed stays away, as its key is saved.
    public static void Waking(Location l, GameObject e)
    {
        e.SetActive(false);
        var wake = Build.Obj(e.name + "Active", l.roomObjects, e.transform.position.x, 1);
        Build.Box(wake, 100, 8, true);
        Build.Add<EnemyActive>(wake).enemy = e;
    }

    static void Set(object o, string field, object value)
    {
        o.GetType().GetField(field).SetValue(o, value);
    }
}
