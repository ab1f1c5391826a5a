/*
 * Keeps the first child facing the player and, in boss mode, fires the bossattack trigger on the
 * first enemy on a timer; BossAttack takes 2 from num_lifetime and plays playerbeaten.
 */
using UnityEngine;

public class bosscontrol : MonoBehaviour {
	float bosstime = 3.5f;
	
	void FixedUpdate () {
		transform.GetChild(0).LookAt (playercontrol._instance.transform.position);
		if (playercontrol._instance.isboss)
		{
			bosstime -= Time.deltaTime;
			if (bosstime<=0)
			{
				floorcreat.enmylist[0].GetComponent<Animator>().SetTrigger("bossattack");
				// First attack comes after 3.5 seconds, then every 4.
				bosstime = 4f;
			}
		}

	}

	public void BossAttack()
	{

		GameManger.num_lifetime -= 2;
		StartCoroutine (playercontrol._instance.PlayerAnimation(playercontrol._instance.gameObject, "playerbeaten", true));
		StartCoroutine (playercontrol._instance.PlayerAnimation(playercontrol._instance.gameObject, "playerbeaten", false));
		


	}

}
