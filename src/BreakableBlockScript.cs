using System;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;

/// <summary>
/// A breakable tile that takes damage from trigger hits, changes its sprite as damage builds, and
/// is then hidden and recorded in the map save. It may drop a small gem when it goes.
/// </summary>
[Serializable]
public class BreakableBlockScript : MonoBehaviour
{
	/// <summary>
	/// Damage taken so far. UpdateDamage reacts to exact values 1 and 2, and removes the block at 3
	/// or more.
	/// </summary>
	public int HitCount;

	/// <summary>
	/// Picks the sprite set. Values 0 to 7 use paired tile frames, and 9 uses the black stone
	/// frames, a smaller collider, rarer gems and no save ID.
	/// </summary>
	public int BlockColor;

	public Texture2D tmpTexture;

	/// <summary>
	/// Cleared while DamageBlock runs and set again 0.35 seconds later, so overlapping triggers
	/// within that window cause no extra damage.
	/// </summary>
	public bool AllowNextHit;

	public tk2dSprite tmpSprite;

	public GameObject smallGem;

	/// <summary>
	/// Built from the block's rounded-down x and y position. It is the key for this block's entry
	/// in the save.
	/// </summary>
	public string MapSaveItemID;

	public bool isVisible;

	/// <summary>
	/// Set once DisableThisBlock has run, even if no gem spawned. This keeps Update from removing
	/// the block again.
	/// </summary>
	public bool DidGiveGemOnRemove;

	/// <summary>
	/// Checked separately from BlockColor. When set, damage counts only if the player has the
	/// obsidian upgrade and is whipping.
	/// </summary>
	public bool isBlackBlock;

	public GameObject BlueGlowEffectObj;

	public GameObject YellowSparkObj;

	public GameObject BreakingBlockParticle;

	/// <summary>
	/// When true, DisableThisBlock spawns no gem, so a block that was already broken in the save
	/// gives no reward twice.
	/// </summary>
	public bool hideFromLoad;

	/// <summary>
	/// Stays at 1 after the first contact, so OnTriggerStay starts the obsidian break only once.
	/// </summary>
	private int BlackBlockHitCounter;

	/// <summary>
	/// Frame counter for Update. The z position is reset after 101 visible frames.
	/// </summary>
	public int updateZCounter;

	public virtual void Start()
	{
		isVisible = true;
		hideFromLoad = false;
		if (BlockColor != 9)
		{
			MapSaveItemID = MainGameScript.AssignMapSaveItemIdByPosition("BreakableBlock", (int)base.transform.position.x, (int)base.transform.position.y);
			// A block saved as broken (any value but missing or "True") goes on the first Update,
			// without its gem.
			string savedValue = PlayerPrefs.GetString(RuntimeServices.op_Addition(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_"), MapSaveItemID));
			if (savedValue != string.Empty && savedValue != "True")
			{
				SetHideFromLoad(true);
				isVisible = false;
			}
		}
		AllowNextHit = true;
		// Starts every block undamaged. Damage is not restored from the save, only the broken or
		// unbroken state.
		HitCount = 0;
		DidGiveGemOnRemove = false;
		if (BlockColor == 0)
		{
			tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/56");
		}
		else if (BlockColor == 1)
		{
			tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/58");
		}
		else if (BlockColor == 2)
		{
			tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/60");
		}
		else if (BlockColor == 3)
		{
			tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/62");
		}
		else if (BlockColor == 4)
		{
			tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/64");
		}
		else if (BlockColor == 5)
		{
			tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/66");
		}
		else if (BlockColor == 6)
		{
			tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/68");
		}
		else if (BlockColor == 7)
		{
			tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/70");
		}
		else if (BlockColor == 9)
		{
			tmpSprite.SetSprite("BlackStoneFrames/1");
			((BoxCollider)GetComponent(typeof(BoxCollider))).size = new Vector3(0.12f, 0.1f, 0.4f);
		}
	}

	public virtual void Update()
	{
		if (isVisible)
		{
			updateZCounter++;
			// On the 101st visible frame, z is forced back to -1.25 and counting starts over. Any
			// z drift lasts at most about 100 frames.
			if (updateZCounter > 100)
			{
				float z = -1.25f;
				Vector3 position = base.transform.position;
				base.transform.position = new Vector3(position.x, position.y, z);
				updateZCounter = 0;
			}
		}
		// Catches blocks hidden by Start from the save. It runs only once, because
		// DisableThisBlock sets DidGiveGemOnRemove.
		if (!isVisible && !DidGiveGemOnRemove)
		{
			SendMessageUpwards("RemoveObject");
			DisableThisBlock();
		}
	}

	public virtual void DisableThisBlock()
	{
		// Marks the block as collected in the save before hiding it, so it loads as broken next
		// time.
		MainGameScript.SetMapSaveItemCollected(MapSaveItemID);
		GetComponent<Collider>().enabled = false;
		GetComponent<Renderer>().enabled = false;
		isVisible = false;
		int num = 0;
		if (BlockColor != 9)
		{
			// The integer Range excludes its upper bound, so this gives 1 to 5 and a 3 in 5 gem
			// chance. Below, 1 to 20 gives a 3 in 20 chance.
			num = UnityEngine.Random.Range(1, 6);
		}
		else
		{
			num = UnityEngine.Random.Range(1, 21);
		}
		if (num < 4 && !hideFromLoad)
		{
			// The gem is offset right by 0.15 times the roll. For example, a roll of 2 places it
			// 0.3 units to the right.
			UnityEngine.Object.Instantiate(smallGem, new Vector3(base.transform.position.x + 0.15f * (float)num, base.transform.position.y - 0.025f, base.transform.position.z), Quaternion.identity);
		}
		DidGiveGemOnRemove = true;
	}

	public virtual int GetHitCount()
	{
		return HitCount;
	}

	public virtual void SetHideFromLoad(bool tmp)
	{
		hideFromLoad = tmp;
	}

	public virtual void AddDamage(int tmp)
	{
		// Damage only adds up. UpdateDamage must run afterwards for the sprite and removal to
		// follow.
		HitCount += tmp;
	}

	public virtual IEnumerator UpdateDamage()
	{
		// Checks exact values, so a bomb's 3 damage on a fresh block skips both sprite stages and
		// goes straight to removal.
		if (HitCount == 1)
		{
			int blockColor = BlockColor;
			if (blockColor == 0)
			{
				tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/57");
			}
			else if (blockColor == 1)
			{
				tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/59");
			}
			else if (blockColor == 2)
			{
				tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/61");
			}
			else if (blockColor == 3)
			{
				tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/63");
			}
			else if (blockColor == 4)
			{
				tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/65");
			}
			else if (blockColor == 5)
			{
				tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/67");
			}
			else if (blockColor == 6)
			{
				tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/69");
			}
			else if (blockColor == 7)
			{
				tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/71");
			}
			else if (blockColor == 9)
			{
				// The black stone variant is animated, so its animator is stopped at the first hit
				// to freeze the frame.
				GetComponent<tk2dSpriteAnimator>().Stop();
				GetComponent<tk2dSpriteAnimator>().enabled = false;
			}
			UnityEngine.Object.Instantiate(BreakingBlockParticle, new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z), Quaternion.identity);
		}
		if (HitCount == 2)
		{
			int blockColor2 = BlockColor;
			if (blockColor2 == 0)
			{
				tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/72");
			}
			else if (blockColor2 == 1)
			{
				tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/73");
			}
			else if (blockColor2 == 2)
			{
				tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/156");
			}
			else if (blockColor2 == 3)
			{
				tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/157");
			}
			else if (blockColor2 == 4)
			{
				tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/240");
			}
			else if (blockColor2 == 5)
			{
				tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/241");
			}
			else if (blockColor2 == 6)
			{
				tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/186");
			}
			else if (blockColor2 == 7)
			{
				tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/243");
			}
			else if (blockColor2 == 9)
			{
				tmpSprite.SetSprite("Mayan_Tiles1-7-4flat/72");
			}
			UnityEngine.Object.Instantiate(BreakingBlockParticle, new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z), Quaternion.identity);
			// Shows the second damaged sprite for 0.2 seconds, then raises the count so the check
			// below removes the block.
			yield return new WaitForSeconds(0.2f);
			HitCount = 3;
		}
		// A particle spawns on every call, on top of the one for each stage.
		UnityEngine.Object.Instantiate(BreakingBlockParticle, new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z), Quaternion.identity);
		if (HitCount >= 3)
		{
			SendMessageUpwards("RemoveObject");
			DisableThisBlock();
		}
	}

	public virtual IEnumerator DamageBlock(int damageCount, string damageType)
	{
		AllowNextHit = false;
		if (!isBlackBlock)
		{
			MainGameScript.QueSound("blockhit");
		}
		// Without the upgrade, a black block only sparks and clanks.
		if (isBlackBlock && !PlayerScript.hasObsidianUpgrade)
		{
			UnityEngine.Object.Instantiate(YellowSparkObj, new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z), Quaternion.identity);
			MainGameScript.QueSound("SndObsidianClank");
		}
		// damageType is the collider's tag for bombs and its name for other hits, as passed in by
		// OnTriggerEnter.
		if (isBlackBlock && (damageType == "BoomerangPrefab" || damageType == "SpearThrowPrefab(Clone)" || damageType == "ExplodingBomb"))
		{
			MainGameScript.QueSound("SndObsidianClank");
		}
		if (isBlackBlock && PlayerScript.hasObsidianUpgrade && PlayerScript.IsPlayerWhipping())
		{
			UnityEngine.Object.Instantiate(BreakingBlockParticle, new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z), Quaternion.identity);
			UnityEngine.Object.Instantiate(BreakingBlockParticle, new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z), Quaternion.identity);
			StartCoroutine(DestroyObsidianBlocks());
		}
		// Normal blocks always take damage. Black blocks take damage only when the upgrade and
		// whipping are both true, which also starts DestroyObsidianBlocks above.
		if (!isBlackBlock || (isBlackBlock && PlayerScript.hasObsidianUpgrade && PlayerScript.IsPlayerWhipping()))
		{
			AddDamage(damageCount);
			StartCoroutine(UpdateDamage());
		}
		StartCoroutine(ShakeObject());
		yield return new WaitForSeconds(0.35f);
		AllowNextHit = true;
	}

	public virtual IEnumerator DestroyObsidianBlocks()
	{
		// Reshapes the box collider twice at 0.1 second steps, first tall then wide, before the
		// block is removed with particles and glow.
		yield return new WaitForSeconds(0.1f);
		((BoxCollider)GetComponent(typeof(BoxCollider))).size = new Vector3(0.09f, 0.25f, 0.3f);
		yield return new WaitForSeconds(0.1f);
		((BoxCollider)GetComponent(typeof(BoxCollider))).size = new Vector3(0.26f, 0.09f, 0.3f);
		yield return new WaitForSeconds(0.1f);
		UnityEngine.Object.Instantiate(BreakingBlockParticle, new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z), Quaternion.identity);
		UnityEngine.Object.Instantiate(BlueGlowEffectObj, new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z), Quaternion.identity);
		MainGameScript.QueSound("blockhit");
		SendMessageUpwards("RemoveObject");
		DisableThisBlock();
		// Black blocks also send DestroyObject after the shared removal.
		if (isBlackBlock)
		{
			SendMessageUpwards("DestroyObject");
		}
	}

	public virtual IEnumerator ShakeObject()
	{
		// Saves the start position so the shake ends exactly where it began. The shake goes +0.05,
		// then -0.1, leaving a net -0.05 before the restore.
		Vector3 tmpOriginalPosition = default(Vector3);
		tmpOriginalPosition = base.transform.position;
		Vector3 position = base.transform.position;
		position.x = base.transform.position.x + 0.05f;
		base.transform.position = position;
		yield return new WaitForSeconds(0.05f);
		Vector3 position2 = base.transform.position;
		position2.x = base.transform.position.x - 0.1f;
		base.transform.position = position2;
		yield return new WaitForSeconds(0.05f);
		base.transform.position = tmpOriginalPosition;
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (AllowNextHit)
		{
			// Only these three tags can damage the block. Bombs deal 3 and the others deal 1.
			if (other.tag == "Boomerang" || other.tag == "WhipHitBox" || other.tag == "ExplodingBomb")
			{
				if (other.tag == "ExplodingBomb")
				{
					StartCoroutine(DamageBlock(3, other.tag));
				}
				else
				{
					StartCoroutine(DamageBlock(1, other.name));
				}
			}
			if (other.tag == "ExplodingBomb" && AllowNextHit && BlockColor < 9)
			{
				StartCoroutine(DamageBlock(3, other.name));
			}
		}
	}

	public virtual void OnTriggerStay(Collider other)
	{
		// A black stone block touching an ObsidianBlock-tagged collider starts its own break,
		// once.
		if (BlockColor == 9 && other.tag == "ObsidianBlock" && BlackBlockHitCounter == 0)
		{
			BlackBlockHitCounter++;
			StartCoroutine(DestroyObsidianBlocks());
		}
	}

	public virtual void Main()
	{
		// Start calls SetSprite on tmpSprite, so this field must hold the object's tk2dSprite
		// before Start runs.
		tmpSprite = (tk2dSprite)GetComponent(typeof(tk2dSprite));
	}
}
