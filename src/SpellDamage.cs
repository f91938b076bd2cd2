/*
 * Moves a projectile each physics step and removes it on contact. Ground hits end it through
 * destr, which spawns an impact effect and plays a sound through the hero's HeroController.
 * Leaving a "DestrMissiles" trigger removes it silently when destrMissile is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SpellDamage : MonoBehaviour
{

	public enum DamageType { Pure, Fire, Ice, Lightning, Poison, Earth, Blood, Laser,kickDown }
	public enum MissileType { none, destroy, onlyGround, onlyEnemy}
    public float speed;
    public GameObject hero;
    public float damage;
    public bool damagePosition;
    public bool SpearIce_1;
    public DamageType damageType;
    public MissileType type;
    public int SkillLevel;

    public GameObject DestroyEffect;
    public AudioClip DestroySound;
    public AudioClip DamageSound;

    public bool destrMissile;
    public bool destroyed;

   private void FixedUpdate()
   {
       // Travels along the object's local right axis, so its rotation sets the flight direction;
       // speed is in units per second.
       transform.position += transform.right * speed * Time.fixedDeltaTime;
    }

   

    private void OnTriggerEnter2D(Collider2D col)
    {
        
        if (col.tag == "Ground")
        {
           
           // With none or onlyEnemy the projectile passes through ground.
           if (type == MissileType.destroy || type == MissileType.onlyGround)
                {
                    destr();
                }
        }
    }
    

     private void OnTriggerExit2D(Collider2D col)
    {
        
        if (col.tag == "DestrMissiles")
        {
           if(destrMissile )
           {
               Destroy(gameObject);
           }
        }
      
    }

    public void destr()
    {
        if (DestroyEffect!= null)
        {
         Instantiate(DestroyEffect,transform.position,transform.rotation);   
        }
        
           
        if (hero != null)
        {
            hero.GetComponent<HeroController>().play(DestroySound);
        }
         // Unity defers Destroy to the end of the frame, so other scripts can still read destroyed
         // as true during this frame.
         destroyed = true;
        Destroy(gameObject);
    }
}
