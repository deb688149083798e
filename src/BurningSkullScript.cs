/*
 * Runs a breakable skull whose fire emits only while the skull overlaps the focus plane. When a
 * boomerang, whip hit box or exploding bomb strikes it, it drops three small blue jewels, shows a
 * poof, queues a hit sound and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class BurningSkullScript : MonoBehaviour
{
	public GameObject SmallBlueJewel;
	
	public GameObject Poof;
	
	public GameObject FireParticle;
	
	public bool inFocus;

	public virtual void  Start ()
	{
		inFocus = false;
		// The fire stays off until the skull enters the focus plane trigger.
		FireParticle.GetComponent("ParticleSystem").GetComponent<ParticleSystem>().enableEmission = false;
	}
	
	public virtual void  OnTriggerEnter(Collider other)
	{
		if (other.tag == "FocusPlane")
		{	
			inFocus = true;
			FireParticle.GetComponent("ParticleSystem").GetComponent<ParticleSystem>().enableEmission = true;
		}
		
		if (other.tag == "Boomerang" || other.tag == "WhipHitBox" || other.tag == "ExplodingBomb")
		{
			// The jewels land in a row: one 0.35 units left and slightly lower, one at the centre,
			// and one 0.35 units right and slightly higher.
			Instantiate (SmallBlueJewel , new Vector3 (transform.position.x - 0.35f, 
			                                           transform.position.y - 0.025f, 
			                                           transform.position.z), 
			             Quaternion.identity);

			Instantiate (SmallBlueJewel , new Vector3 (transform.position.x, 
			                                           transform.position.y, 
			                                           transform.position.z), 
			             Quaternion.identity);

			Instantiate (SmallBlueJewel , new Vector3 (transform.position.x + 0.35f, 
			                                           transform.position.y + 0.025f, 
			                                           transform.position.z), 
			             Quaternion.identity);

			Instantiate (Poof, new Vector3 (transform.position.x, 
			                                           transform.position.y, 
			                                           transform.position.z), 
			             Quaternion.identity);

			MainGameScript.QueSound ("blockhit");
			Destroy(this.gameObject);
		}
	}
	
	/// <summary>
	/// Leaving the focus plane turns emission off again, so the fire shows only while the skull is
	/// in focus.
	/// </summary>
	public virtual void  OnTriggerExit ( Collider other)
	{
		if (other.tag == "FocusPlane")
		{	
			inFocus = false;
			FireParticle.GetComponent("ParticleSystem").GetComponent<ParticleSystem>().enableEmission = false;
		}
	}
//#########################
	public virtual void Main () {}
}
