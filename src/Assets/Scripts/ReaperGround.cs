/*
 * Keeps ReaperCont.OnGround true while this trigger touches a collider tagged Ground, and clears
 * it on leaving one.
 */
using UnityEngine;

public class ReaperGround : MonoBehaviour
{
	public GameObject enemy;

	void OnTriggerStay2D(Collider2D col)
	{
		if(col.tag == "Ground")
		{
			enemy.GetComponent<ReaperCont>().OnGround = true;
		}
	}

	void OnTriggerExit2D(Collider2D col)
	{
		if(col.tag == "Ground")
		{
			enemy.GetComponent<ReaperCont>().OnGround = false;
		}
	}
}
