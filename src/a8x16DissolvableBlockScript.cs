/*
 * A block that wears down in three damage stages when the player sprite enters its trigger. Each
 * entry starts DamageBlock, which adds damage five times at 0.35 s intervals. UpdateDamage maps
 * HitCount and BlockColor to a tile sprite after every addition. Starting from zero, a damage of 1
 * gives HitCount 1 (cracked tile plus particle), then 2, then 3, which awards points and disables
 * this renderer and collider and the parent's collider. Reset8x16Disolving restores the block to
 * zero damage and shows it again after a delay.
 */
using System;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityEngine;
using System.Collections;

[Serializable]
public class a8x16DissolvableBlockScript : MonoBehaviour
{
	public int HitCount;

	public int _hitCount;

	public int BlockColor;

	public bool AllowNextHit;

	public int awardPoints;

	public tk2dSprite tmpSprite;

	public GameObject HitCubeParticle;


	public GameObject MyParent;

	public GameObject BreakingBlockParticle;

	/// <summary>
	/// Holds the starting sprite id; BlockColor 8 uses it to restore the original tile when
	/// undamaged.
	/// </summary>
	public int origTileNbr;

	public virtual void Start()
	{
		// tmpSprite must already be assigned here, since its spriteId is read first.
		origTileNbr = tmpSprite.spriteId;
		AllowNextHit = true;
		HitCount = 0;
		ForceColliderStartSize();
		UpdateDamage();
	}

	public virtual void Update()
	{
		// _hitCount only mirrors HitCount each frame; nothing in this class reads it.
		_hitCount = HitCount;
		var quantity = 0.3f;
		Vector3 position = transform.position;
		// Pins the block to z = 0.3 every frame.
		position.z = quantity;
		transform.position = position;
	}

	public virtual int GetHitCount()
	{
		return HitCount;
	}


	public virtual void AddDamage(int tmp)
	{
		HitCount += tmp;
	}


	/// <summary>
	/// Each stage has a sprite for BlockColor 0 to 8. Any other colour leaves the sprite unchanged
	/// for that stage, though the stage-1 particle still spawns.
	/// </summary>
	public virtual void UpdateDamage()
	{
		int noDamageColor;
		if (HitCount == 0)
		{
			noDamageColor = BlockColor;

			if (noDamageColor == 0)
			{
				tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/84");
			}
			else if (noDamageColor == 1)
			{
				tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/86");
			}
			else if (noDamageColor == 2)
			{
				tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/88");
			}
			else if (noDamageColor == 3)
			{
				tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/90");
			}
			else if (noDamageColor == 4)
			{
				tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/92");
			}
			else if (noDamageColor == 5)
			{
				tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/94");
			}
			else if (noDamageColor == 6)
			{
				tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/96");
			}
			else if (noDamageColor == 7)
			{
				tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/98");
			}
			else if (noDamageColor == 8)
			{
				tmpSprite.SetSprite(RuntimeServices.op_Addition("Mayan_Tiles1-7-4flat/", origTileNbr.ToString()));
			}
		}

		int firstHitColor;
		if (HitCount == 1)
		{
			firstHitColor = BlockColor;

			if (firstHitColor == 0)
			{
				tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/16");
			}
			else if (firstHitColor == 1)
			{
				tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/17");
			}
			else if (firstHitColor == 2)
			{
				tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/100");
			}
			else if (firstHitColor == 3)
			{
				tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/101");
			}
			else if (firstHitColor == 4)
			{
				tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/184");
			}
			else if (firstHitColor == 5)
			{
				tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/185");
			}
			else if (firstHitColor == 6)
			{
				tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/130");
			}
			else if (firstHitColor == 7)
			{
				tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/214");
			}
			else if (firstHitColor == 8)
			{
				tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/400");
			}

			// Spawned once per step that lands exactly on 1, whatever the colour.
			Instantiate(BreakingBlockParticle, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
		}

		int secondHitColor;
		if (HitCount == 2)
		{
			secondHitColor = BlockColor;

			if (secondHitColor == 0)
			{
				tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/44");
			}
			else if (secondHitColor == 1)
			{
				tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/45");
			}
			else if (secondHitColor == 2)
			{
				tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/128");
			}
			else if (secondHitColor == 3)
			{
				tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/129");
			}
			else if (secondHitColor == 4)
			{
				tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/212");
			}
			else if (secondHitColor == 5)
			{
				tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/213");
			}
			else if (secondHitColor == 6)
			{
				tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/158");
			}
			else if (secondHitColor == 7)
			{
				tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/242");
			}
			else if (secondHitColor == 8)
			{
				tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/428");
			}
		}

		// Uses >= because DamageBlock keeps adding damage past 3; the enabled collider limits the
		// break and its points to the first step that reaches 3.
		if (HitCount >= 3 && gameObject.GetComponent<Collider>().enabled)
		{
			tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/218");

			MainGameScript.AwardPoints(awardPoints);

			gameObject.GetComponent<Renderer>().enabled = false;

			gameObject.GetComponent<Collider>().enabled = false;

			MyParent.GetComponent<Collider>().enabled = false;
		}
	}

	/// <summary>
	/// HitCount is set to 0 before UpdateDamage runs, so the undamaged sprite is chosen and the
	/// break branch is skipped. The renderer comes back 1.3 s after the colliders, which are active
	/// again at once.
	/// </summary>
	public virtual IEnumerator Reset8x16Disolving()
	{
		HitCount = 0;
		UpdateDamage();
		GetComponent<Collider>().enabled = true;
		MyParent.GetComponent<Collider>().enabled = true;
		AllowNextHit = true;
		HitCount = 0;
		ForceColliderStartSize();
		yield return new WaitForSeconds(1.3f);
		GetComponent<Renderer>().enabled = true;
	}

	/// <summary>
	/// Start and Reset both call this, so the box collider always returns to these fixed
	/// dimensions.
	/// </summary>
	public virtual void ForceColliderStartSize()
	{
		((BoxCollider)((Component)this).GetComponent(typeof(BoxCollider))).size = new Vector3(0.025f, -0.01f, 0.2f);
		((BoxCollider)((Component)this).GetComponent(typeof(BoxCollider))).center = new Vector3(0f, 0.06f, 0f);
	}

	public virtual IEnumerator DamageBlock(int damageCount)
	{
		int i;
		i = default(int);

		// The shake takes 0.1 s, well within the first 0.35 s wait, so it ends before the second
		// damage step.
		StartCoroutine(ShakeObject());

		MainGameScript.QueSound("floorshake");

		i = 0;
		while (i < 5)
		{
			// AllowNextHit is false only during each 0.35 s wait and becomes true before the next
			// step. A trigger entry between steps can therefore start another DamageBlock that
			// runs alongside this one.
			AllowNextHit = false;
			AddDamage(damageCount);
			UpdateDamage();
			yield return new WaitForSeconds(0.35f);
			AllowNextHit = true;
			i++;
		}
	}

	/// <summary>
	/// Raises the block 0.05, then lowers it 0.1 (ending 0.05 below its start), then returns it to
	/// the saved position, 0.05 s per step.
	/// </summary>
	public virtual IEnumerator ShakeObject()
	{
		Vector3 tmpOriginalPosition;
		tmpOriginalPosition = default(Vector3);

		tmpOriginalPosition = transform.position;

		float raisedY = transform.position.y + 0.05f;
		Vector3 raisedPosition = transform.position;
		raisedPosition.y = raisedY;
		transform.position = raisedPosition;
		yield return new WaitForSeconds(0.05f);

		float loweredY = transform.position.y - 0.1f;
		Vector3 loweredPosition = transform.position;
		loweredPosition.y = loweredY;
		transform.position = loweredPosition;
		yield return new WaitForSeconds(0.05f);

		transform.position = tmpOriginalPosition;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		// Only the player sprite causes damage, and only while AllowNextHit is true.
		if (other.tag == "PlayerSprite" && AllowNextHit)
		{
			StartCoroutine(DamageBlock(1));
		}
	}

	public virtual void Main()
	{
		tmpSprite = (tk2dSprite)((Component)this).GetComponent(typeof(tk2dSprite));
	}
}
