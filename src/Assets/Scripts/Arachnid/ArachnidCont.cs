/*
 * Runs one enemy's fight logic in a 2D scene. Each frame, Update checks the death and stun flags
 * that the sibling EnemyStats reports. It runs the short flinch after a hit and plays one of two
 * timed attacks. During cooldown it faces and measures the hero, picks Run or Idle, and starts the
 * next attack once the cooldown timer runs out. FixedUpdate moves the enemy only in that cooldown
 * phase, using the distances Update last measured. Other scripts call AGR, DMG and roomUpdate; the
 * thorn and sound methods are public for outside callers.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class ArachnidCont : MonoBehaviour
{
    /// <summary>
    /// Set by AGR; while false the attack branch in Update does not advance.
    /// </summary>
    public bool agr;
    /// <summary>
    /// Units per second along transform.right, applied in FixedUpdate.
    /// </summary>
    public float speed;
    /// <summary>
    /// Hero x minus own x, so a positive value means the hero is to the right; refreshed in the
    /// cooldown branch, rot and DMG.
    /// </summary>
    public float rangeToHero;
    /// <summary>
    /// Hero y minus own y; refreshed only in the cooldown branch.
    /// </summary>
    public float heightToHero;
    /// <summary>
    /// rotateReady and rotateTimer delay a turn by 0.4 s after the hero crosses to the other side
    /// during cooldown.
    /// </summary>
    private bool rotateReady;
    private float rotateTimer;
    /// <summary>
    /// True while the enemy is rotated 180 degrees around Y, which makes transform.right point
    /// left.
    /// </summary>
    public bool rotateLeft;
    /// <summary>
    /// Shared by both attacks and reset to 0 when an attack ends, on stun and on a hit.
    /// </summary>
    private float attackTimer;
    public bool attack_1;
    public bool attack_2;
    
    public GameObject thorn;

    /// <summary>
    /// Six spawn points for the thorn prefab, one per thornInst method.
    /// </summary>
    public Transform thornSpawn_1;
    public Transform thornSpawn_2;
    public Transform thornSpawn_3;
    public Transform thornSpawn_4;
    public Transform thornSpawn_5;
    public Transform thornSpawn_6;

    /// <summary>
    /// In this class it is only cleared, never set or acted on.
    /// </summary>
    public bool attack_3;
    private float cooldownTimer;
    /// <summary>
    /// Re-rolled between MinCooldownDuration and MaxCooldownDuration each time an attack starts, a
    /// stun ends or a flinch ends.
    /// </summary>
    private float cooldownDuration;
    public float MinCooldownDuration;
    public float MaxCooldownDuration;
    public bool cooldown;

    /// <summary>
    /// Local copy of enStats.stun, so the stun sound plays once on entry instead of every frame.
    /// </summary>
    private bool stun;
    private bool dmgTaken;
    private float dmgTakenTimer;
    public float dmgTakenDuration;
    /// <summary>
    /// Percent chance that a hit passing DMG's percent check makes the enemy flinch.
    /// </summary>
    public float dmgChance;

    public GameObject trophyObject_1;
    public GameObject trophyObject_2;

    public GameObject  trophyScript_1;
    public GameObject trophyScript_2;
    /// <summary>
    /// Percent chance, checked against a roll of 0 to 100, that dead spawns a trophy.
    /// </summary>
    public int chanceToDrop;

    private EnemyStats enStats;
    /// <summary>
    /// Obj_1 of the hero's next room; its parent becomes the parent of spawned thorns and trophies.
    /// </summary>
    private GameObject room;
    /// <summary>
    /// Latches once dead has run, so death handling happens only once and later Update branches
    /// stop.
    /// </summary>
    private bool oneDead;
    public GameObject fightZone;

    [Header("ЗВУКИ")]
    public AudioClip whoosh;
    public AudioClip whoosh_at_2;
    public AudioClip dmgTakenSound;
    public AudioClip deadSound;

    // Start is called before the first frame update
    void Start()
    {
        enStats = GetComponent<EnemyStats>();

        // The hero's nextRoomObjects must already be set here, or the room lookup fails.
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;
        // Difficulty 1 stretches both cooldown bounds to 130%, for example 2..4 s becomes 2.6..5.2
        // s; other values except 3 leave them unchanged.
        if(PlayerPrefs.GetInt("Diff") == 1)
        {
            MinCooldownDuration = (MinCooldownDuration/100) *130;
            MaxCooldownDuration = (MaxCooldownDuration/100) *130;
        }
        if(PlayerPrefs.GetInt("Diff") == 3)
        {
            // Difficulty 3 halves the cooldown bounds and cuts dmgChance to 80% of its value, for
            // example 50 becomes 40.
            MinCooldownDuration = (MinCooldownDuration/100) *50;
            MaxCooldownDuration = (MaxCooldownDuration/100) *50;
            dmgChance = (dmgChance/100) *80;
        }
        cooldownDuration = UnityEngine.Random.Range(MinCooldownDuration,MaxCooldownDuration);

    }

    // Update is called once per frame
    void Update()
    {
        // Health at or below zero triggers dead exactly once because dead sets oneDead.
        if(enStats.health <=0 && oneDead ==false)
        {
            dead();
        }
        // Fires only on the frame stun begins, since the local stun flag is set right after.
        if(enStats.stun && !stun && oneDead ==false)
        {
        enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);          
            stun = true;
        }

        // Flinch timer: when it reaches dmgTakenDuration the enemy goes back to cooldown with a
        // new random duration.
        if(dmgTaken)
        {
            dmgTakenTimer = dmgTakenTimer + Time.deltaTime;

            if(dmgTakenTimer >= dmgTakenDuration)
            {
                dmgTakenTimer =0;
                dmgTaken = false;
                GetComponent<Animator>().SetBool("DmgTaken",false);
                cooldownDuration = UnityEngine.Random.Range(MinCooldownDuration,MaxCooldownDuration);
                cooldown = true;
            }           
        }
        // While stunned, every frame forces the DmgTaken animation with dType 1 and clears all
        // attack, cooldown and flinch state; the stun ends only when EnemyStats clears its flag.
        if(stun && oneDead ==false)
        {
            GetComponent<Animator>().SetBool("Idle",false);
            GetComponent<Animator>().SetBool("Run",false);
            GetComponent<Animator>().SetBool("Attack_1", false);
            GetComponent<Animator>().SetBool("Attack_2", false);
            GetComponent<Animator>().SetBool("Attack_3", false);
            GetComponent<Animator>().SetBool("DmgTaken",true);
            GetComponent<Animator>().SetFloat("dType",1f);
            attack_1 = false;
            attack_2 = false;
            attack_3 = false;
            attackTimer = 0;
            cooldown = false;
            cooldownTimer = 0;
            dmgTaken = false;
            dmgTakenTimer =0;

            if(!enStats.stun)
            {
                GetComponent<Animator>().SetBool("DmgTaken",false);
                stun = false;
                cooldownDuration = UnityEngine.Random.Range(MinCooldownDuration,MaxCooldownDuration);
                cooldown = true;
            }        
        }

        if(agr && oneDead ==false && !stun && !dmgTaken)
        {

            if(attack_1)
            {
                attackTimer = attackTimer +Time.deltaTime;

                // The animator bool is set inside the 0.1 to 0.5 s window. At 2.2 s the enemy
                // shows Idle, and at 2.4 s the attack ends, cooldown resumes and the enemy turns
                // to the hero.
                if(attackTimer >= 0.1 && attackTimer <=0.5)
                {
                    GetComponent<Animator>().SetBool("Attack_1",true);
                }
                if(attackTimer >= 2.2)
                {
                    
                    GetComponent<Animator>().SetBool("Attack_1", false);
                    GetComponent<Animator>().SetBool("Idle",true);
                }
                if(attackTimer >= 2.4)
                {
                    attackTimer = 0;
                    attack_1 = false;
                    cooldown = true;
                    rot();
                }
            }

            if(attack_2)
            {
                attackTimer = attackTimer +Time.deltaTime;

                if(attackTimer >= 0.1 && attackTimer <=0.5)
                {
                    GetComponent<Animator>().SetBool("Attack_2",true);
                }
                if(attackTimer >= 2.2)
                {
                    GetComponent<Animator>().SetBool("Attack_2", false);
                    GetComponent<Animator>().SetBool("Idle",true);
                }
                if(attackTimer >= 2.4)
                {
                    attackTimer = 0;
                    attack_2 = false;
                    cooldown = true;
                    rot();
                }
            }
        }

        // Cooldown phase: turn toward the hero, choose Run or Idle, and start an attack when the
        // timer allows.
        if(cooldown && oneDead ==false && !stun )
        {
            if(rotateReady)
            {
                rotateTimer = rotateTimer + Time.deltaTime;

                // After 0.4 s the facing follows the current side. If rangeToHero is exactly 0,
                // neither branch runs, yet rotateReady is still cleared.
                if(rotateTimer>0.4f)
                {
                    rotateReady = false;

                if(rangeToHero >0)
                {
                    transform.rotation = Quaternion.Euler(0,0,0);
                    rotateLeft = false;                   
                }
                

                if(rangeToHero <0)
                {
                    transform.rotation = Quaternion.Euler(0,180f,0);
                    rotateLeft = true;                  
                }
                rotateTimer =0;
                }          
            }
            // Measured after the turn check, so the delayed turn acts on the previous frame's
            // distance.
            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;
            heightToHero = GetComponent<EnemyStats>().hero.transform.position.y - transform.position.y;

            // The delay starts only when the hero is behind the current facing.
            if(rangeToHero > 0 && rotateLeft && !rotateReady)
            {
                rotateReady = true;
            }

            if(rangeToHero < 0 && !rotateLeft && !rotateReady)
            {
                rotateReady = true;
            }
            cooldownTimer = cooldownTimer + Time.deltaTime;

            // Running matches FixedUpdate's movement rule: the enemy runs when more than 16 units
            // away horizontally, or when closer but the hero is more than 1 below or more than 4
            // above.
            if((rangeToHero < -16) || rangeToHero > 16)
            {
                GetComponent<Animator>().SetBool("Run",true);
                GetComponent<Animator>().SetBool("Idle",false);
            }
            if((rangeToHero >= -16) && rangeToHero <= 16)
            {
                if(heightToHero < -1 || heightToHero > 4)
                {
                    GetComponent<Animator>().SetBool("Run",true);
                    GetComponent<Animator>().SetBool("Idle",false);
                }
                else
                {
                    GetComponent<Animator>().SetBool("Idle",true);
                    GetComponent<Animator>().SetBool("Run",false);
                }
            }

            // Within 23 units and with height strictly between -2 and 4, the integer
            // Random.Range(1,3) returns 1 or 2, so either attack is picked with equal odds.
            if((rangeToHero >= -23 && rangeToHero <= 23 )&& cooldownTimer >= cooldownDuration && (heightToHero > -2 && heightToHero <4))
            {
                int randomInt = UnityEngine.Random.Range(1,3);
                if(randomInt == 1)
                {
                    attack_1 = true;
                }
                if(randomInt == 2)
                {
                    attack_2 = true;
                }
                rot();
                cooldownDuration = UnityEngine.Random.Range(MinCooldownDuration,MaxCooldownDuration);
                cooldown = false;
                cooldownTimer =0;
                GetComponent<Animator>().SetBool("Run",false);
                GetComponent<Animator>().SetBool("Idle",false);
            }
            // Between 23 and 40 units, Random.Range(1,2) always returns 1, so only attack_2 is
            // used; beyond 40 units no attack starts and the enemy keeps running.
            if((rangeToHero >= -40 && rangeToHero < -23) || (rangeToHero <= 40 && rangeToHero > 23))
            {
                if(cooldownTimer >= cooldownDuration && (heightToHero > -2 && heightToHero <4))
                {
                    int randomInt = UnityEngine.Random.Range(1,2);
                    if(randomInt == 1)
                    {
                        attack_2 = true;
                    }
                    rot();
                    cooldownDuration = UnityEngine.Random.Range(MinCooldownDuration,MaxCooldownDuration);
                    cooldown = false;
                    cooldownTimer =0;
                    GetComponent<Animator>().SetBool("Run",false);
                    GetComponent<Animator>().SetBool("Idle",false);
                }
            }
        }
    }
    private void FixedUpdate()
    {
        // Moves only during cooldown, when not stunned or flinching. The distance thresholds
        // repeat Update's Run checks so that motion and animation agree.
        if( oneDead ==false && cooldown && !stun && !dmgTaken)
        {
            if((rangeToHero < -16) || rangeToHero > 16)
            {
                // transform.right follows the 180-degree flip, so the same line moves the enemy
                // toward either side.
                transform.position = transform.position + (transform.right  * speed * Time.fixedDeltaTime);
            }
            if((rangeToHero >= -16) && rangeToHero <= 16)
            {
                if(heightToHero < -1 || heightToHero > 4)
                {
                    transform.position = transform.position + (transform.right  * speed * Time.fixedDeltaTime);
                }
            }
        }
    }
    void dead()
    {
        // Stores the kill under the enemy's key in PlayerPrefs.
        PlayerPrefs.SetInt(enStats.enemyKey, 1);
        // fightZone is optional; when it is set, it is told about the death.
        if(fightZone != null)
        {
            fightZone.GetComponent<FightZone>().enemyDead();
        }
        agr = false;
        enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);
        enStats.hero.GetComponent<HeroController>().play(enStats.hero.GetComponent<HeroController>().Blood);
        GetComponent<Animator>().SetBool("Idle",false);
        GetComponent<Animator>().SetBool("Run",false);
        GetComponent<Animator>().SetBool("Attack_1", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("Attack_3", false);
        GetComponent<Animator>().SetBool("DmgTaken",false);
        enStats.hero.GetComponent<HeroStats>().kills ++;
        enStats.bestiaryButton.GetComponent<EnemyBestiary>().IsOpen = true;
        enStats.bestiaryButton.interactable = true;
        // Russian, Ukrainian and Belarusian system languages show stateText; every other language
        // shows EngStateText.
        if(Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text =enStats.bestiaryButton.GetComponent<EnemyBestiary>().stateText;
        }
        else
        {
            enStats.bestiaryButton.GetComponent<EnemyBestiary>().buttonText.text =enStats.bestiaryButton.GetComponent<EnemyBestiary>().EngStateText;
        } 
        enStats.hero.GetComponent<HeroStats>().giveExp(enStats.giveExp);

        // The roll is 0 to 100 inclusive, so chanceToDrop 100 always drops and 0 drops only on a
        // roll of 0.
        int randNum = UnityEngine.Random.Range(0,101);
        if(chanceToDrop >= randNum )
        {
            // Picks trophy 0 or 1 with equal odds.
            int randTroph = UnityEngine.Random.Range(0,2);

            if(randTroph == 0)
            {
                // Spawned 4 units above the enemy and parented to the room's parent; the trophy is
                // linked to its item and its bestiary entry is unlocked.
                GameObject trophy = Instantiate(trophyObject_1,new Vector2 (transform.position.x,transform.position.y +4),Quaternion.identity,room.transform.parent);
                trophy.GetComponent<GetEquip>().itemScript = trophyScript_1;

                enStats.trophyText_1.GetComponent<EnemyBestiary>().IsOpen = true;
                if(Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
                {
                    enStats.trophyText_1.text =enStats.trophyText_1.GetComponent<EnemyBestiary>().stateText;
                }
                else
                {
                    enStats.trophyText_1.text =enStats.trophyText_1.GetComponent<EnemyBestiary>().EngStateText;
                }
            }
            if(randTroph ==1)
            {
                GameObject trophy = Instantiate(trophyObject_2,new Vector2 (transform.position.x,transform.position.y +4),Quaternion.identity,room.transform.parent);
                trophy.GetComponent<GetEquip>().itemScript = trophyScript_2;
                enStats.trophyText_2.GetComponent<EnemyBestiary>().IsOpen = true;
                if(Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Ukrainian || Application.systemLanguage == SystemLanguage.Belarusian)
                {
                    enStats.trophyText_2.text =enStats.trophyText_2.GetComponent<EnemyBestiary>().stateText;
                }
                else
                {
                    enStats.trophyText_2.text =enStats.trophyText_2.GetComponent<EnemyBestiary>().EngStateText;
                }
            }
        }
        GetComponent<Animator>().SetBool("Dead", true);
         // Set last, after all death effects, so the guards in Update and rot block further
         // behaviour from the next frame on.
         oneDead = true;
    }

    /// <summary>
    /// Only the first call has an effect: it enters cooldown and faces the hero; repeat calls are
    /// ignored.
    /// </summary>
    public void AGR()
    {
        if(agr == false)
        {
            agr = true;
            cooldown = true;
            rot();
        }
    }
    /// <summary>
    /// Turns the enemy to the hero at once. If the x positions are equal, the facing is left
    /// unchanged.
    /// </summary>
    void rot()
    {
        if(oneDead ==false)
        {
            rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

            if(rangeToHero >0)
            {
                transform.rotation = Quaternion.Euler(0,0,0);
                rotateLeft = false;               
            }
            if(rangeToHero <0)
            {
                transform.rotation = Quaternion.Euler(0,180f,0);
                rotateLeft = true;              
            }
        }
    }

    public void DMG(int percent)
    {
        // Both rolls are integers from 0 to 99, so percent 100 always passes its check and
        // dmgChance 0 passes only on a roll of 0.
        float randNum = UnityEngine.Random.Range(0,100);
        float randDmgCof = UnityEngine.Random.Range(0,100);
        // Hits are ignored while the enemy is stunned or has no health left.
        if(percent >= randNum  && dmgChance >= randDmgCof && enStats.health>0 && !enStats.stun)
        {
            
        rangeToHero = GetComponent<EnemyStats>().hero.transform.position.x - transform.position.x;

        enStats.hero.GetComponent<HeroController>().play(dmgTakenSound);

        GetComponent<Animator>().SetBool("Idle",false);
        GetComponent<Animator>().SetBool("Run",false);
        GetComponent<Animator>().SetBool("Attack_1", false);
        GetComponent<Animator>().SetBool("Attack_2", false);
        GetComponent<Animator>().SetBool("Attack_3", false);
        GetComponent<Animator>().SetBool("DmgTaken",true);
        // dType 0 marks the hit flinch, while stun uses 1 for the same DmgTaken state.
        GetComponent<Animator>().SetFloat("dType",0);

        attack_1 = false;
        attack_2 = false;
        attack_3 = false;
        attackTimer = 0;
        cooldown = false;
        // Pre-fills the cooldown timer to 40% of the current duration, so after the flinch the
        // next attack comes sooner. The duration is re-rolled when the flinch ends, for example a
        // timer pre-filled to 2 s with a new duration of 4 s leaves 2 s of waiting.
        cooldownTimer = cooldownDuration/2.5f;   
        dmgTaken = true;
        }
    }
    /// <summary>
    /// Spawns a thorn at the first spawn point under the room's parent and gives its damage and
    /// sound components the hero reference; room must already be set.
    /// </summary>
    public void thornInst_1()
    {
        GameObject thornObj= Instantiate(thorn, thornSpawn_1.position,Quaternion.identity, room.transform.parent);
        thornObj.GetComponent<EnemyDamage>().hero = enStats.hero;
        thornObj.GetComponent<playSoundEvent>().hero = enStats.hero;
    }
    public void thornInst_2()
    {
         GameObject thornObj= Instantiate(thorn, thornSpawn_2.position,Quaternion.identity, room.transform.parent);
        thornObj.GetComponent<EnemyDamage>().hero = enStats.hero;
        thornObj.GetComponent<playSoundEvent>().hero = enStats.hero;
    }
    public void thornInst_3()
    {
         GameObject thornObj= Instantiate(thorn, thornSpawn_3.position,Quaternion.identity, room.transform.parent);
        thornObj.GetComponent<EnemyDamage>().hero = enStats.hero;
        thornObj.GetComponent<playSoundEvent>().hero = enStats.hero;
    }
    public void thornInst_4()
    {
         GameObject thornObj= Instantiate(thorn, thornSpawn_4.position,Quaternion.identity, room.transform.parent);
        thornObj.GetComponent<EnemyDamage>().hero = enStats.hero;
        thornObj.GetComponent<playSoundEvent>().hero = enStats.hero;
    }
    public void thornInst_5()
    {
         GameObject thornObj= Instantiate(thorn, thornSpawn_5.position,Quaternion.identity, room.transform.parent);
        thornObj.GetComponent<EnemyDamage>().hero = enStats.hero;
        thornObj.GetComponent<playSoundEvent>().hero = enStats.hero;
    }
    public void thornInst_6()
    {
         GameObject thornObj= Instantiate(thorn, thornSpawn_6.position,Quaternion.identity, room.transform.parent);
        thornObj.GetComponent<EnemyDamage>().hero = enStats.hero;
        thornObj.GetComponent<playSoundEvent>().hero = enStats.hero;
    }

    /// <summary>
    /// Sounds play through the hero's HeroController rather than a source on this object.
    /// </summary>
    public void whooshSound()
    {
        enStats.hero.GetComponent<HeroController>().play(whoosh);
    }

    public void at_2_whooshSound()
    {
         enStats.hero.GetComponent<HeroController>().play(whoosh_at_2);
    }
    public void DEADSOUND()
    {
        enStats.hero.GetComponent<HeroController>().play(deadSound);
    }
    /// <summary>
    /// Re-reads room from the hero's nextRoomObjects, which changes where later thorns and trophies
    /// are parented.
    /// </summary>
    public void roomUpdate()
    {
        room = enStats.hero.GetComponent<HeroStats>().nextRoomObjects.GetComponent<LinkToObjects>().Obj_1;
    }
}
