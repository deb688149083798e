/*
 * Controls a breakable tile that weapon hits damage in stages. Start picks the intact sprite from
 * BlockColor. OnTriggerEnter gates hits on the mask upgrade, the linked animation sprite's focus
 * flag and the AllowNextHit cooldown, then DamageBlock adds damage and UpdateDamage swaps to
 * cracked sprites and removes the block at three. Black blocks take damage only from a whip with
 * the obsidian upgrade, which also runs DestroyObsidianBlocks; OnTriggerStay starts that same
 * sequence when a BlockColor 9 block touches a collider tagged ObsidianBlock. Each removal path
 * sends RemoveObject upwards and calls DisableThisBlock, which hides the block, may drop a gem and
 * sets DidGiveGemOnRemove.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BreakableMysticBlockScript : MonoBehaviour
{
	/// <summary>
	/// Accumulated damage: 1 and 2 select cracked sprites in UpdateDamage, and any value of 3 or
	/// more removes the block.
	/// </summary>
	public int HitCount;
	/// <summary>
	/// Overwritten with HitCount on every Update, so writing to it has no lasting effect.
	/// </summary>
	public int _hitCount;
	/// <summary>
	/// Values 0 to 7 pick a tile pair in Start and UpdateDamage and 9 marks a black stone block;
	/// any other value keeps whatever sprite the object already had.
	/// </summary>
	public int BlockColor;
	public Texture2D tmpTexture;
	/// <summary>
	/// Cleared while DamageBlock runs and set again 0.35 seconds later, so hits in between are
	/// ignored.
	/// </summary>
	public bool AllowNextHit;
	public tk2dSprite tmpSprite;
	public GameObject smallGem;
	public bool isVisible;
	public bool DidGiveGemOnRemove;
	/// <summary>
	/// Checked by DamageBlock independently of BlockColor 9, which Start, UpdateDamage and
	/// OnTriggerStay check instead.
	/// </summary>
	public bool isBlackBlock;
	public GameObject BlueGlowEffectObj;
	public GameObject YellowSparkObj;
	public GameObject BreakingBlockParticle;
	/// <summary>
	/// Non-zero once the obsidian break has been started by a whip hit or by OnTriggerStay, which
	/// only starts it while this is still zero.
	/// </summary>
	private int BlackBlockHitCounter;
	public GameObject mysticAnimSprite;

	public BreakableMysticBlockScript ()
	{
	}

	public virtual void  Start()
	{
		isVisible = true;
		
		AllowNextHit = true;
		HitCount = 0;
		DidGiveGemOnRemove = false;
		
		// These two scenes override any BlockColor set on the object, so every block there uses
		// the color 5 tiles.
		if(SceneIDScript._thisSceneFileName == "Challenge1")
			this.BlockColor = 5;
		
		if(SceneIDScript._thisSceneFileName ==  "OutsideTemple1")
			this.BlockColor = 5;
		
		if (BlockColor == 0) {
			tmpSprite.SetSprite ("Mayan_Tiles1-7-4flat/56");
			
			return;
		}
		if (BlockColor == 1) {
			tmpSprite.SetSprite ("Mayan_Tiles1-7-4flat/58");
			
			return;
		}
		if (BlockColor == 2) {
			tmpSprite.SetSprite ("Mayan_Tiles1-7-4flat/60");
			
			return;
		}
		if (BlockColor == 3) {
			tmpSprite.SetSprite ("Mayan_Tiles1-7-4flat/62");
			
			return;
		}
		if (BlockColor == 4) {
			tmpSprite.SetSprite ("Mayan_Tiles1-7-4flat/64");
			
			return;
		}
		if (BlockColor == 5) {
			tmpSprite.SetSprite ("Mayan_Tiles1-7-4flat/66");
			
			return;
		}
		if (BlockColor == 6) {
			tmpSprite.SetSprite ("Mayan_Tiles1-7-4flat/68");
			
			return;
		}
		if (BlockColor == 7) {
			tmpSprite.SetSprite ("Mayan_Tiles1-7-4flat/70");
			
			return;
		}
		
		// black blocks
		if (BlockColor == 9) {
			// Black stone blocks also get a smaller box collider of 0.12 by 0.1 by 0.4.
			tmpSprite.SetSprite ("BlackStoneFrames/1");
			
			( (BoxCollider)base.GetComponent(typeof( BoxCollider )) ).size = new Vector3(0.12f, 0.1f, 0.4f);
			return;
		}
	}

	public virtual void  Update ()
	{
		_hitCount = HitCount;
		
		Vector3 newPosition = this.transform.position;
		// Keeps the block at depth -1.25 every frame, including after ShakeObject restores its
		// saved position.
		newPosition.z = -1.25f;
		this.transform.position = newPosition;
		
		
		// Handles isVisible being cleared from outside; DisableThisBlock sets DidGiveGemOnRemove,
		// so this branch stops firing after one run.
		if(!isVisible && !DidGiveGemOnRemove)
		{
			this.SendMessageUpwards("RemoveObject");
			DisableThisBlock();
		}
	}
	
	public virtual void  DisableThisBlock ()
	{
		this.GetComponent<Collider>().enabled = false;
		this.GetComponent<Renderer>().enabled = false;
		
		isVisible = false;
		
		int randomization;
		
		// Integer Random.Range excludes the upper bound: 1 to 5 for normal blocks, 1 to 20 for
		// black ones, so rolls of 1 to 3 give a gem with odds of 3 in 5 or 3 in 20.
		if(BlockColor != 9)
			randomization = Random.Range(1,6);
		else
			randomization = Random.Range(1,21);
		
		// The roll also shifts the gem right: a roll of 2 places it 0.30 to the right of the block
		// and 0.025 lower.
		if(randomization < 4)
			Instantiate(smallGem, new Vector3(this.transform.position.x + 0.15f * randomization, this.transform.position.y - 0.025f, this.transform.position.z), Quaternion.identity);
		
		DidGiveGemOnRemove = true;
		Destroy(mysticAnimSprite);
	}
	
	public virtual int GetHitCount ()
	{
		return HitCount;
	}
	
	public virtual void  AddDamage (int tmp)
	{
		HitCount += tmp;
	}
	
	public virtual IEnumerator UpdateDamage ()
	{
		// At a damage of 1 the block shows its cracked tile, while a black block stops and
		// disables its sprite animator instead.
		if (HitCount == 1) {
			if (BlockColor == 0) {
				tmpSprite.SetSprite ("Mayan_Tiles1-7-4flat/57");
			} else if (BlockColor == 1) {
				tmpSprite.SetSprite ("Mayan_Tiles1-7-4flat/59");
			} else if (BlockColor == 2) {
				tmpSprite.SetSprite ("Mayan_Tiles1-7-4flat/61");
			} else if (BlockColor == 3) {
				tmpSprite.SetSprite ("Mayan_Tiles1-7-4flat/63");
			} else if (BlockColor == 4) {
				tmpSprite.SetSprite ("Mayan_Tiles1-7-4flat/65");
			} else if (BlockColor == 5) {
				tmpSprite.SetSprite ("Mayan_Tiles1-7-4flat/67");
			} else if (BlockColor == 6) {
				tmpSprite.SetSprite ("Mayan_Tiles1-7-4flat/69");
			} else if (BlockColor == 7) {
				tmpSprite.SetSprite ("Mayan_Tiles1-7-4flat/71");
			} else if (BlockColor == 9) {
				this.GetComponent<tk2dSpriteAnimator>().Stop();
				this.GetComponent<tk2dSpriteAnimator>().enabled = false;
			}
			
			
			
			Instantiate (BreakingBlockParticle, new Vector3 (this.transform.position.x, this.transform.position.y, this.transform.position.z), Quaternion.identity);
			
			
		}
		
		// At 2 the block shows its last damage stage, then after 0.2 seconds HitCount is forced to
		// 3 so the check below removes it.
		if (HitCount == 2) {
			if (BlockColor == 0) {
				tmpSprite.SetSprite ("Mayan_Tiles1-7-4flat/72");
			} else if (BlockColor == 1) {
				tmpSprite.SetSprite ("Mayan_Tiles1-7-4flat/73");
			} else if (BlockColor == 2) {
				tmpSprite.SetSprite ("Mayan_Tiles1-7-4flat/156");
			} else if (BlockColor == 3) {
				tmpSprite.SetSprite ("Mayan_Tiles1-7-4flat/157");
			} else if (BlockColor == 4) {
				tmpSprite.SetSprite ("Mayan_Tiles1-7-4flat/240");
			} else if (BlockColor == 5) {
				tmpSprite.SetSprite ("Mayan_Tiles1-7-4flat/241");
			} else if (BlockColor == 6) {
				tmpSprite.SetSprite ("Mayan_Tiles1-7-4flat/186");
			} else if (BlockColor == 7) {
				tmpSprite.SetSprite ("Mayan_Tiles1-7-4flat/243");
			} else if (BlockColor == 9) {
				tmpSprite.SetSprite ("Mayan_Tiles1-7-4flat/72");
			}
			
			
			Instantiate (BreakingBlockParticle, new Vector3 (this.transform.position.x, this.transform.position.y, this.transform.position.z), Quaternion.identity);
			
			yield return new WaitForSeconds(0.2f);
			HitCount = 3;
		}
		
		// Runs on every call, so a hit reaching 1 or 2 spawns two particles; a bomb on a fresh
		// block jumps straight to 3, skips both branches and is removed with this single particle.
		Instantiate (BreakingBlockParticle, new Vector3 (this.transform.position.x, this.transform.position.y, this.transform.position.z), Quaternion.identity);
		
		// Checked after the 0.2 second wait, so the value at that moment decides removal.
		if (HitCount >= 3) {
			this.SendMessageUpwards("RemoveObject");
			DisableThisBlock();
		}
	}
	
	public virtual IEnumerator DamageBlock (int damageCount)
	{
		AllowNextHit = false;
		
		if(!isBlackBlock)
			MainGameScript.QueSound("blockhit");
		
		// A black block without the obsidian upgrade only sparks and shakes; it takes no damage.
		if(isBlackBlock && !PlayerScript.hasObsidianUpgrade)
			Instantiate(YellowSparkObj, new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z), Quaternion.identity);
		
		// A whip hit with the upgrade starts the timed obsidian break and still adds the normal
		// damage below.
		if(isBlackBlock && PlayerScript.hasObsidianUpgrade && PlayerScript.IsPlayerWhipping())
		{
			Instantiate (BreakingBlockParticle, new Vector3 (this.transform.position.x, this.transform.position.y, this.transform.position.z), Quaternion.identity);
			Instantiate (BreakingBlockParticle, new Vector3 (this.transform.position.x, this.transform.position.y, this.transform.position.z), Quaternion.identity);
			BlackBlockHitCounter ++;
			StartCoroutine(DestroyObsidianBlocks());
		}
		
		if(!isBlackBlock || (isBlackBlock && PlayerScript.hasObsidianUpgrade && PlayerScript.IsPlayerWhipping()))
		{
			AddDamage(damageCount);
			StartCoroutine(UpdateDamage());
		}
		StartCoroutine(ShakeObject());
		
		yield return new WaitForSeconds(0.35f);
		AllowNextHit = true;
	}

	/// <summary>
	/// Grows the collider in two steps 0.1 seconds apart, first tall then wide, so it can reach
	/// neighbouring objects, then after another 0.1 seconds removes the block with a glow effect.
	/// </summary>
	public virtual IEnumerator DestroyObsidianBlocks ()
	{
		yield return new WaitForSeconds(0.1f);
		( (BoxCollider)base.GetComponent(typeof( BoxCollider )) ).size = new Vector3(0.08f, 0.24f, 0.3f);
		yield return new WaitForSeconds(0.1f);
		( (BoxCollider)base.GetComponent(typeof( BoxCollider )) ).size = new Vector3(0.26f, 0.08f, 0.3f);
		yield return new WaitForSeconds(0.1f);
		
		Instantiate (BreakingBlockParticle, new Vector3 (this.transform.position.x, this.transform.position.y, this.transform.position.z), Quaternion.identity);
		Instantiate (BlueGlowEffectObj, new Vector3 (this.transform.position.x, this.transform.position.y, this.transform.position.z), Quaternion.identity);
		
		MainGameScript.QueSound("blockhit");
		
		this.SendMessageUpwards("RemoveObject");
		DisableThisBlock();
	}
	
	public virtual IEnumerator ShakeObject ()
	{
		Vector3 tmpOriginalPosition;

		// Restored at the end, so the shake moves +0.05, then to -0.05 from the start, then back
		// to exactly where it began.
		tmpOriginalPosition = this.transform.position;
		
		Vector3 newPosition = this.transform.position;
		newPosition.x = this.transform.position.x + 0.05f;
		this.transform.position = newPosition;
		
		yield return new WaitForSeconds (0.05f);
		Vector3 newPosition2 = this.transform.position;
		newPosition2.x = this.transform.position.x - 0.10f;
		this.transform.position = newPosition2;
		yield return new WaitForSeconds (0.05f);
		this.transform.position = tmpOriginalPosition;
	}
	
	
	public virtual void  OnTriggerEnter (Collider other)
	{
		// Hits count only with the mask upgrade and while the linked animation sprite's
		// inPlayerFocus is true.
		if (PlayerScript.hasMaskUpgrade && ((MysticBlockAnimScript)mysticAnimSprite.GetComponent(typeof(MysticBlockAnimScript))).inPlayerFocus == true){
			
			if ((other.tag == "Boomerang" || other.tag == "WhipHitBox" || other.tag == "ExplodingBomb")) {
				
				if (AllowNextHit) {
					// A bomb deals 3, enough to remove an undamaged block at once; whip and
					// boomerang deal 1.
					if (other.tag == "ExplodingBomb")
						StartCoroutine (DamageBlock(3));
					else
						StartCoroutine (DamageBlock(1));
					
					return;
				}
			}}
		
	}
	
	public virtual void  OnTriggerStay (Collider other)
	{	
		// BlackBlockHitCounter limits this to one start per block even though OnTriggerStay fires
		// on every physics step.
		if(other.tag == "ObsidianBlock" && BlackBlockHitCounter == 0 && BlockColor == 9)
		{
			BlackBlockHitCounter ++;
			StartCoroutine(DestroyObsidianBlocks());
		}
		
		
		
	}
	
	public virtual void  Main ()
	{
		// Fills tmpSprite from this object's tk2dSprite, which Start and UpdateDamage call
		// SetSprite on.
		tmpSprite = (tk2dSprite)GetComponent(typeof(tk2dSprite));
	}
}
