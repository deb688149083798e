/*
 * Runs a statue that takes six hits from a boomerang or whip hit box, changing sprite and throwing
 * stone debris as it cracks, and destroys itself on the last hit. Trigger entry starts
 * UpdateHealth as a coroutine, which spends health, picks the crack sprite and spawns particles
 * through ShowHitParticles. allowHit is shared by the trigger and the coroutine, and it blocks new
 * hits for 0.4 seconds after a hit that does not destroy the statue.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BreakableStatueScript : MonoBehaviour
{
	public int health;


	public bool inFocus;

	public bool allowHit;

	public GameObject statueSprite;


	public bool shotYN;

	public int shotObjType;

	public int direction;

	public GameObject EnemyHitParticle;

	public float roundTimeLeft;

	public string ParticleColor;

	public GameObject whitePoofPrefab;

	public tk2dSprite tmpSprite;

	public tk2dSpriteAnimator anim;

	public GameObject BreakingBlockParticle;

	public virtual void  Start ()
	{
		// Six hits break the statue, and UpdateHealth's sprite steps at 5, 3 and 1 count down from
		// this value.
		health = 6;
		allowHit = true;
		// anim and tmpSprite must already be set, from the inspector or by Main, because Start and
		// UpdateHealth use them without checks.
		anim.Play("BreakableStatueGlow");
	}
	
	public virtual void  Update ()
	{
		// Pins the statue to depth -2 every frame, whatever moves it.
		float newZ = -2;
		Vector3 newPosition = transform.gameObject.transform.position;
		newPosition.z = newZ;
		transform.gameObject.transform.position = newPosition;
	}
	
	public virtual void  ShowHitParticles()
	{
		GameObject TmpParticle = null;

		float xOffSetMem;
		float yOffSetMem;

		// set putoffs for particle
		xOffSetMem = Random.Range(0.1f, 0.23f);
		yOffSetMem = Random.Range(0f, 0.2f);

		Instantiate (whitePoofPrefab, new Vector3 (transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
		// The hit particle spawns 0.75 units toward the player, with direction 2 when the player
		// is to the left and 1 otherwise.
		if (GameObject.FindGameObjectWithTag ("PlayerSprite").transform.position.x < this.transform.position.x) 
		{
			direction = 2;
			TmpParticle = Instantiate (EnemyHitParticle, new Vector3 (transform.position.x - 0.75f, transform.position.y + 0.5f, transform.position.z), Quaternion.identity) as GameObject;	
		} 
		else 
		{
			direction = 1;
			TmpParticle = Instantiate (EnemyHitParticle, new Vector3 (transform.position.x + 0.75f, transform.position.y + 0.5f, transform.position.z), Quaternion.identity) as GameObject;	
		}


		//Change Color for this particle system
		Color particleColor = TmpParticle.GetComponentInChildren<tk2dSprite>().color;
		// Tints the particle's child sprite mid-grey and keeps its alpha; the yellow case below
		// replaces the tint.
		particleColor.r = 0.5f;
		particleColor.g = 0.5f;
		particleColor.b = 0.5f;
		TmpParticle.GetComponentInChildren<tk2dSprite>().color = particleColor;

		if (ParticleColor == "yellow")
		{
			particleColor = TmpParticle.GetComponentInChildren<tk2dSprite>().color;
			particleColor.r = 1f;
			particleColor.g = 1f;
			particleColor.b = 0.3f;
			TmpParticle.GetComponentInChildren<tk2dSprite>().color = particleColor;
		}

		// SendMessage calls these methods on the particle's components, and shotObjType goes out
		// as both the texture and the shot type.
		TmpParticle.SendMessage ("SetXoffset", xOffSetMem);
		TmpParticle.SendMessage ("SetYoffset", yOffSetMem);
		TmpParticle.SendMessage ("SetTexture", shotObjType);
		TmpParticle.SendMessage ("SetDirection", direction);
		TmpParticle.SendMessage ("SetShotType", shotObjType);

		TmpParticle.SendMessage ("SetGravity", true);

	}

	public virtual IEnumerator UpdateHealth ()
	{
		shake();
		ShowHitParticles();
		ShowHitParticles();
		ShowHitParticles();

		// Counting down from 6: the first hit leaves 5 (sprite 9, two debris), the third leaves 3
		// (sprite 10), the fifth leaves 1 (sprite 11, three debris), and the sixth leaves 0
		// (sprite 11 again), and the statue is destroyed.
		health --;
		MainGameScript.QueSound("SndZombieHit");

		if (health == 5)
		{
			anim.Stop();
			tmpSprite.SetSprite("LargeStoneBreakableStatue/9");
			Instantiate (BreakingBlockParticle, new Vector3 (transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
			Instantiate (BreakingBlockParticle, new Vector3 (transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);

		}

		if (health == 3)
		{
			anim.Stop();
			tmpSprite.SetSprite("LargeStoneBreakableStatue/10");
			Instantiate (BreakingBlockParticle, new Vector3 (transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
			Instantiate (BreakingBlockParticle, new Vector3 (transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
		}

		if (health == 1 || health <= 0)
		{
			anim.Stop();
			tmpSprite.SetSprite("LargeStoneBreakableStatue/11");

			Instantiate (BreakingBlockParticle, new Vector3 (transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
			Instantiate (BreakingBlockParticle, new Vector3 (transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
			Instantiate (BreakingBlockParticle, new Vector3 (transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
		}

		// Four more particles (i from 0 to 3), so each hit shows seven with the three above.
		for (int i=0; i<=3; i++)
		{
			ShowHitParticles();
		}

		if (health <= 0)
		{
			// Thirteen extra particles (0 to 12) for the final burst; no wait follows, so the
			// coroutine ends with the destroy.
			for (int i=0; i<=12; i++)
			{
				ShowHitParticles();
			}

			Destroy(gameObject);
		}

		else
		{
			// For 0.4 seconds, any further trigger entry from a hit box is ignored.
			allowHit = false;
			yield return new WaitForSeconds(0.4f);
			allowHit = true;
		}


	}
	
	public virtual void shake ()
	{
	}
	
	public virtual void OnTriggerEnter (Collider other)
	{
		if (other.tag == "FocusPlane")
			inFocus = true;
		if (other.tag == "Boomerang" || other.tag == "WhipHitBox")
			if (allowHit) StartCoroutine( UpdateHealth() );
	}

	public virtual void OnCollisionStay ( Collision collision )
	{
		// While the player's foot collider touches the statue, the player controller moves 0.2
		// units further from the statue's centre on each physics step, which slides the player off
		// the top.
		if(collision.transform.tag == "PlayerFootCollider")
		{
			Vector3 playerPosition = GameObject.FindGameObjectWithTag ("PlayerController").transform.position;
			if (GameObject.FindGameObjectWithTag ("PlayerController").transform.position.x < this.gameObject.transform.position.x) 
			{
				playerPosition.x = GameObject.FindGameObjectWithTag ("PlayerController").transform.position.x - 0.2f;
			} 
			else 
			{
				playerPosition.x = GameObject.FindGameObjectWithTag ("PlayerController").transform.position.x + 0.2f;
			}
			GameObject.FindGameObjectWithTag ("PlayerController").transform.position = playerPosition;
		}
	}
	
	public virtual void OnTriggerExit (Collider other)
	{
		if (other.tag == "FocusPlane")
			inFocus = false;
	}

//############################# FUNCTIONS END 
	
	public virtual void Main () {
		tmpSprite = (tk2dSprite)GetComponent(typeof(tk2dSprite));
		anim = (tk2dSpriteAnimator)GetComponent(typeof(tk2dSpriteAnimator));
	}

}
