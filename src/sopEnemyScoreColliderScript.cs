/*
 * Awards awardPoints once when the player lingers in this trigger. The collider is switched off,
 * points are given after 0.35 s unless the player has died, and the collider is re-enabled 5.5 s
 * later.
 */
using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class sopEnemyScoreColliderScript : MonoBehaviour
{
	public int awardPoints;

	public virtual IEnumerator OnTriggerStay(Collider other)
	{
		if (other.tag == "sopPlayerSprite" || other.tag == "PlayerController")
		{
			((Collider)GetComponent<Collider>()).enabled = false;
			yield return new WaitForSeconds(0.35f);
			if (!sopPlayerScript._isDead)
				sopMainGameScript.AwardPoints(awardPoints);
			yield return new WaitForSeconds(5.5f);
			((Collider)GetComponent<Collider>()).enabled = true;
		}
	}

	public virtual void Main()
	{
	}
}
