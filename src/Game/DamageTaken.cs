/*
 * Applies enemy hits to the hero while a collider tagged EnemyDamage stays inside this trigger,
 * and pushes the hero sideways away from enemy heads. A hit goes through only if the
 * HeroController and HeroStats cached in Start show no damageTaken, no damageTakenCD, not Dead and
 * health above zero. The hit then passes the damage, knockback direction, rolled debuff, sound and
 * stamina loss to them. The two hit branches are told apart by damageOnRoll, and differ in whether
 * iframes blocks the hit and in the stamina divisor.
 */
using UnityEngine;

public class DamageTaken : MonoBehaviour
{
    public GameObject hero;
    public bool iframes;
    HeroController HC;
    HeroStats HS;
    /// <summary>
    /// HC and HS are cached here, and the trigger handler uses them without null checks.
    /// </summary>
    private void Start()
    {
        HC = hero.GetComponent<HeroController>();
        HS = hero.GetComponent<HeroStats>();
    }
    void OnTriggerStay2D(Collider2D col)
    {
        if(col.tag == "EnemyDamage" && !HC.damageTaken && !HC.damageTakenCD && !HC.Dead && HS.health > 0)
        {
            bool d = true;
            // While HC.roll is set, colliders flagged NoRollDamage deal nothing.
            if(HC.roll && col.GetComponent<EnemyDamage>().NoRollDamage)
            {
                d = false;
            }
            if(d)
            {
                // Ordinary hits are skipped while iframes is set; hits flagged damageOnRoll take
                // the second branch, which ignores iframes.
                if (!col.GetComponent<EnemyDamage>().damageOnRoll && !iframes && !HC.damageTakenCD && !HC.damageTaken)
                {
                    bool physical = col.GetComponent<EnemyDamage>().physical;
                    bool knockRight = false;
                    int side = 0;
                    float dist = (col.transform.position.x - hero.transform.position.x);
                    // Example: enemy at x=5 and hero at x=2 gives dist 3, so knockRight is false
                    // and side is 1 unless RotateLeft is set; at dist <= 0 knockRight is true and
                    // side flips.
                    if (dist > 0) { knockRight = false; if (HC.RotateLeft) { side = 0; } if (!HC.RotateLeft) { side = 1; } }
                    if (dist <= 0) { knockRight = true; if (HC.RotateLeft) { side = 1; } if (!HC.RotateLeft) { side = 0; } }


                    int debuff = 0;
                    // The integer Random.Range returns 0 to 99, so a DebuffChance of 30 succeeds
                    // on 31 of 100 rolls. A chance of 99 or more always succeeds, and a negative
                    // one never does. The debuff codes are 1 Frozen, 2 Poison, 3 Bleeding, 4
                    // Burning and 0 none.
                    int debuffNumb = Random.Range(0, 100);
                    if(col.GetComponent<EnemyDamage>().debuff ==EnemyDamage.Debuff.Frozen && col.GetComponent<EnemyDamage>().DebuffChance>=debuffNumb) { debuff = 1; }
                    if (col.GetComponent<EnemyDamage>().debuff == EnemyDamage.Debuff.Poison && col.GetComponent<EnemyDamage>().DebuffChance >= debuffNumb) { debuff = 2; }
                    if (col.GetComponent<EnemyDamage>().debuff == EnemyDamage.Debuff.Bleeding && col.GetComponent<EnemyDamage>().DebuffChance >= debuffNumb) { debuff = 3; }
                    // Burning also copies minusArmor into HS.burningMinus before the damage is
                    // applied.
                    if (col.GetComponent<EnemyDamage>().debuff == EnemyDamage.Debuff.Burning && col.GetComponent<EnemyDamage>().DebuffChance >= debuffNumb) { debuff = 4; HS.burningMinus = col.GetComponent<EnemyDamage>().minusArmor; }


                     HC.damage(col.GetComponent<EnemyDamage>().damage, physical, col.GetComponent<EnemyDamage>().pushX, col.GetComponent<EnemyDamage>().pushY, knockRight, side, debuff, col.GetComponent<EnemyDamage>().DebuffTime, col.GetComponent<EnemyDamage>().DebuffDamage);
                    HS.play(col.GetComponent<EnemyDamage>().damageSound);
                    if (col.GetComponent<EnemyDamage>().lightningDamage)
                    {
                        // In this branch, lightning hits drain stamina at damage / 1.5; for
                        // example, 30 damage removes 20 stamina.
                        HS.staminaChange(-(col.GetComponent<EnemyDamage>().damage / 1.5f), true, 0);
                    }
                    // Missiles of type destroy or onlyHero are removed after landing a hit.
                    if( col.GetComponent<EnemyDamage>().MissileType == EnemyDamage.mt.destroy || col.GetComponent<EnemyDamage>().MissileType == EnemyDamage.mt.onlyHero)
                       {
                        col.GetComponent<EnemyDamage>().destr();
                       }
                }
                
                // This branch is exclusive with the one above through damageOnRoll, and it applies
                // even while iframes is set.
                if (col.GetComponent<EnemyDamage>().damageOnRoll && !HC.damageTakenCD && !HC.damageTaken)
                {
                    bool physical = col.GetComponent<EnemyDamage>().physical;
                    bool knockRight = false;
                    int side = 0;
                    float dist = (col.transform.position.x - hero.transform.position.x);
                    if (dist > 0) { knockRight = false; if (HC.RotateLeft) { side = 0; } if (!HC.RotateLeft) { side = 1; } }
                    if (dist <= 0) { knockRight = true; if (HC.RotateLeft) { side = 1; } if (!HC.RotateLeft) { side = 0; } }

                    int debuff = 0;
                    int debuffNumb = Random.Range(0, 100);
                    if (col.GetComponent<EnemyDamage>().debuff == EnemyDamage.Debuff.Frozen && col.GetComponent<EnemyDamage>().DebuffChance >= debuffNumb) { debuff = 1; }
                    if (col.GetComponent<EnemyDamage>().debuff == EnemyDamage.Debuff.Poison && col.GetComponent<EnemyDamage>().DebuffChance >= debuffNumb) { debuff = 2; }
                    if (col.GetComponent<EnemyDamage>().debuff == EnemyDamage.Debuff.Bleeding && col.GetComponent<EnemyDamage>().DebuffChance >= debuffNumb) { debuff = 3; }
                    if (col.GetComponent<EnemyDamage>().debuff == EnemyDamage.Debuff.Burning && col.GetComponent<EnemyDamage>().DebuffChance >= debuffNumb) { debuff = 4; HS.burningMinus = col.GetComponent<EnemyDamage>().minusArmor; }

                    HC.damage(col.GetComponent<EnemyDamage>().damage, physical, col.GetComponent<EnemyDamage>().pushX, col.GetComponent<EnemyDamage>().pushY, knockRight, side, debuff, col.GetComponent<EnemyDamage>().DebuffTime,col.GetComponent<EnemyDamage>().DebuffDamage);
                    HS.play(col.GetComponent<EnemyDamage>().damageSound);
                    if (col.GetComponent<EnemyDamage>().lightningDamage)
                    {
                        // Here lightning stamina loss is half the damage instead of two thirds.
                        HS.staminaChange(-(col.GetComponent<EnemyDamage>().damage / 2), true, 0);
                    }
                    if (col.GetComponent<EnemyDamage>().MissileType == EnemyDamage.mt.destroy || col.GetComponent<EnemyDamage>().MissileType == EnemyDamage.mt.onlyHero)
                    {
                        col.GetComponent<EnemyDamage>().destr();
                    }
                }
            }
        }
        // Touching an enemy head while not rolling nudges the hero along the camera's right axis,
        // 25 units per second scaled by fixedDeltaTime. The nudge goes right when the head is left
        // of this object and left when it is right; at exactly zero distance there is no push.
        if(col.tag == "EnemyHead" && !HC.roll)
        {
            float dist = (col.transform.position.x - transform.position.x);
            if (dist < 0) { hero.transform.position -= hero.GetComponent<HeroController>().cam.transform.right * -25 * Time.fixedDeltaTime; }
            if (dist > 0) { hero.transform.position -= hero.GetComponent<HeroController>().cam.transform.right * 25 * Time.fixedDeltaTime; }
        }
    }
}
