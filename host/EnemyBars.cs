using UnityEngine;
using UnityEngine.UI;

// The bars that EnemyStats puts over a hit enemy (prefabs carrying barEnemy): its health bar
// (a slider) and a mark for each debuff (stun, bleeding, armour down), each following the enemy.
public static partial class Enemies
{
    static void Bars(EnemyStats es, GameObject e, float x, float y)
    {
        es.HealthBarPosition = Build.Obj(e.name + "HealthBarPos", e, x, y + 2).transform;
        es.DebuffPosition = Build.Obj(e.name + "DebuffPos", e, x, y + 2.5f).transform;
        es.healthBar = Bar<Slider>("HealthBar").gameObject;
        es.healthBar.GetComponent<barEnemy>().hpBar = true;
        es.stunEffect = Bar<Image>("StunBar").gameObject;
        es.stunEffect.GetComponent<barEnemy>().stun = true;
        es.bleedEffect = Bar<Image>("BleedBar").gameObject;
        es.bleedEffect.GetComponent<barEnemy>().bleed = true;
        es.minusArmorEffect = Bar<Image>("MinusArmorBar").gameObject;
        es.minusArmorEffect.GetComponent<barEnemy>().minusArmor = true;
    }

    static T Bar<T>(string name) where T : Component, new()
    {
        T t = Build.Ui<T>(name, null);
        Build.Add<barEnemy>(t.gameObject);
        Runtime.MakePrefab(t.gameObject);
        return t;
    }
}
