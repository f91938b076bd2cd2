/*
 * Makes aggressive enemies leap straight up while they overlap this object's trigger. Unity calls
 * OnTriggerStay2D for a collider overlapping the trigger, and the method tests that collider
 * against a series of enemy controller types. When a matching controller reports agr together with
 * cooldown (or, for a few types, an attack or retreat flag), the method overwrites the enemy's
 * Rigidbody2D velocity with a purely vertical one of size jump. No state is kept between calls, so
 * every decision reads the controller's flags at that moment.
 */
using UnityEngine;

public class EnemyJump : MonoBehaviour
{
    /// <summary>
    /// Vertical speed given to a qualifying enemy. Because the horizontal part is set to 0, an
    /// enemy moving at (3, -2) with jump 8 leaves at (0, 8). A negative value pushes it down, and
    /// zero stops it in place.
    /// </summary>
    public float jump;

    /// <summary>
    /// Runs on every physics step while col overlaps the trigger, so the velocity is reassigned
    /// each step for as long as the flags stay true, not only on entry. The type checks are
    /// separate ifs rather than else-if, so a collider carrying several listed controllers is
    /// tested against each one, and all branches write the same value.
    /// </summary>
    private void OnTriggerStay2D(Collider2D col)
    {
        // This is the rule most types below share: the jump fires only when agr and cooldown are
        // both true, and either being false leaves the velocity untouched.
        if (col.GetComponent<GhoulCont>() != null)
        {
            if (col.GetComponent<GhoulCont>().agr == true && col.GetComponent<GhoulCont>().cooldown == true)
            {
                // Each branch of this kind needs col to also carry a Rigidbody2D, which is the
                // body that receives the jump.
                col.GetComponent<Rigidbody2D>().velocity = new Vector2(0, jump);
            }
        }

        // Unlike the common rule, this type also jumps while runBack is true, so an aggressive
        // enemy that is retreating leaps even without cooldown.
        if (col.GetComponent<ToxicCont>() != null)
        {
            if (col.GetComponent<ToxicCont>().agr == true)
            {
                if (col.GetComponent<ToxicCont>().cooldown == true || col.GetComponent<ToxicCont>().runBack == true)
                {
                    col.GetComponent<Rigidbody2D>().velocity = new Vector2(0, jump);
                }
            }
        }

        // Here attack_2 is an alternative to cooldown: agr plus either flag is enough to trigger
        // the jump.
        if (col.GetComponent<BerserkCont>() != null)
        {
            if (col.GetComponent<BerserkCont>().agr == true)
            {
                if (col.GetComponent<BerserkCont>().cooldown == true || col.GetComponent<BerserkCont>().attack_2 == true)
                {
                    col.GetComponent<Rigidbody2D>().velocity = new Vector2(0, jump);
                }
            }
        }

        if (col.GetComponent<CitizenCont>() != null)
        {
            if (col.GetComponent<CitizenCont>().agr == true && col.GetComponent<CitizenCont>().cooldown == true)
            {
                col.GetComponent<Rigidbody2D>().velocity = new Vector2(0, jump);
            }
        }

        if (col.GetComponent<FireMageCont>() != null)
        {
            if (col.GetComponent<FireMageCont>().agr == true && col.GetComponent<FireMageCont>().cooldown == true)
            {
                col.GetComponent<Rigidbody2D>().velocity = new Vector2(0, jump);
            }
        }

        if (col.GetComponent<iceDogCont>() != null)
        {
            if (col.GetComponent<iceDogCont>().agr == true && col.GetComponent<iceDogCont>().cooldown == true)
            {
                col.GetComponent<Rigidbody2D>().velocity = new Vector2(0, jump);
            }
        }

        if (col.GetComponent<SmasherCont>() != null)
        {
            if (col.GetComponent<SmasherCont>().agr == true && col.GetComponent<SmasherCont>().cooldown == true)
            {
                col.GetComponent<Rigidbody2D>().velocity = new Vector2(0, jump);
            }
        }

        if (col.GetComponent<SlugCont>() != null)
        {
            if (col.GetComponent<SlugCont>().agr == true && col.GetComponent<SlugCont>().cooldown == true)
            {
                col.GetComponent<Rigidbody2D>().velocity = new Vector2(0, jump);
            }
        }

        if (col.GetComponent<SwampGuardCont>() != null)
        {
            if (col.GetComponent<SwampGuardCont>().agr == true && col.GetComponent<SwampGuardCont>().cooldown == true)
            {
                col.GetComponent<Rigidbody2D>().velocity = new Vector2(0, jump);
            }
        }

        if (col.GetComponent<FireGolemCont>() != null)
        {
            if (col.GetComponent<FireGolemCont>().agr == true && col.GetComponent<FireGolemCont>().cooldown == true)
            {
                col.GetComponent<Rigidbody2D>().velocity = new Vector2(0, jump);
            }
        }

        if (col.GetComponent<WarGolemCont>() != null)
        {
            if (col.GetComponent<WarGolemCont>().agr == true && col.GetComponent<WarGolemCont>().cooldown == true)
            {
                col.GetComponent<Rigidbody2D>().velocity = new Vector2(0, jump);
            }
        }

        if (col.GetComponent<FencerCont>() != null)
        {
            if (col.GetComponent<FencerCont>().agr == true && col.GetComponent<FencerCont>().cooldown == true)
            {
                col.GetComponent<Rigidbody2D>().velocity = new Vector2(0, jump);
            }
        }

        if (col.GetComponent<ArcherCont>() != null)
        {
            if (col.GetComponent<ArcherCont>().agr == true && col.GetComponent<ArcherCont>().cooldown == true)
            {
                col.GetComponent<Rigidbody2D>().velocity = new Vector2(0, jump);
            }
        }

        if (col.GetComponent<ReaperCont>() != null)
        {
            if (col.GetComponent<ReaperCont>().agr == true && col.GetComponent<ReaperCont>().cooldown == true)
            {
                col.GetComponent<Rigidbody2D>().velocity = new Vector2(0, jump);
            }
        }

        if (col.GetComponent<DissectedCont>() != null)
        {
            if (col.GetComponent<DissectedCont>().agr == true && col.GetComponent<DissectedCont>().cooldown == true)
            {
                col.GetComponent<Rigidbody2D>().velocity = new Vector2(0, jump);
            }
        }

        // Same pattern as above, with attack_3 as the alternative to cooldown.
        if (col.GetComponent<FrostbittenCont>() != null)
        {
            if (col.GetComponent<FrostbittenCont>().agr == true)
            {
                if (col.GetComponent<FrostbittenCont>().cooldown == true || col.GetComponent<FrostbittenCont>().attack_3 == true)
                {
                    col.GetComponent<Rigidbody2D>().velocity = new Vector2(0, jump);
                }
            }
        }

        // The branch is selected by an IceCreatureJump component on the collider, but the flags
        // and the Rigidbody2D that gets the jump belong to the object referenced by
        // LinkToObjects.Obj_1, so the colliding object itself is not moved. The collider must
        // therefore carry LinkToObjects, and its Obj_1 must hold both an IceCreatureCont and a
        // Rigidbody2D.
        if (col.GetComponent<IceCreatureJump>() != null)
        {
            if (col.GetComponent<LinkToObjects>().Obj_1.GetComponent<IceCreatureCont>().agr == true && col.GetComponent<LinkToObjects>().Obj_1.GetComponent<IceCreatureCont>().cooldown == true)
            {
                col.GetComponent<LinkToObjects>().Obj_1.GetComponent<Rigidbody2D>().velocity = new Vector2(0, jump);
            }
        }

        // Елита

        if (col.GetComponent<ExperCont>() != null)
        {
            // The types from here on follow the common agr-and-cooldown rule with no alternative
            // flags.
            if (col.GetComponent<ExperCont>().agr == true && col.GetComponent<ExperCont>().cooldown == true)
            {
                col.GetComponent<Rigidbody2D>().velocity = new Vector2(0, jump);
            }
        }

        if (col.GetComponent<EliteWarCont>() != null)
        {
            if (col.GetComponent<EliteWarCont>().agr == true && col.GetComponent<EliteWarCont>().cooldown == true)
            {
                col.GetComponent<Rigidbody2D>().velocity = new Vector2(0, jump);
            }
        }

        if (col.GetComponent<EliteMageCont>() != null)
        {
            if (col.GetComponent<EliteMageCont>().agr == true && col.GetComponent<EliteMageCont>().cooldown == true)
            {
                col.GetComponent<Rigidbody2D>().velocity = new Vector2(0, jump);
            }
        }

        if (col.GetComponent<EliteExecCont>() != null)
        {
            if (col.GetComponent<EliteExecCont>().agr == true && col.GetComponent<EliteExecCont>().cooldown == true)
            {
                col.GetComponent<Rigidbody2D>().velocity = new Vector2(0, jump);
            }
        }

        // Елита Рэйд Боссы

        if (col.GetComponent<WerewolfCont>() != null)
        {
            // This is the final check; like the ones before it, it is evaluated even if an earlier
            // branch already set the velocity during this call.
            if (col.GetComponent<WerewolfCont>().agr == true && col.GetComponent<WerewolfCont>().cooldown == true)
            {
                col.GetComponent<Rigidbody2D>().velocity = new Vector2(0, jump);
            }
        }
    }
}
