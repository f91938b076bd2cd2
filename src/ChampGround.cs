/*
 * Keeps the enemy's ChampCont OnGround flag true while this trigger overlaps a Ground-tagged
 * collider, and clears it on exit.
 */
using UnityEngine;

public class ChampGround : MonoBehaviour {

    public GameObject enemy;
    void OnTriggerStay2D (Collider2D col){
        if(col.tag=="Ground"){
            enemy.GetComponent<ChampCont> ().OnGround = true;
        }
    }

    /// <summary>
    /// Leaving one of two overlapping Ground colliders clears the flag until the next stay callback
    /// sets it again.
    /// </summary>
    void OnTriggerExit2D(Collider2D col){
        if (col.tag == "Ground"){
            enemy.GetComponent<ChampCont> ().OnGround = false;
        }
    }

}
