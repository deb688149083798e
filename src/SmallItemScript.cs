/*
 * Runs a collectible pickup that, when its Start coroutine runs, picks one of eleven coin, gem or
 * stone looks and the points that go with it. Unless it is marked as floating, the item stops its
 * animation after half a second, waits 6.5 seconds, blinks and destroys itself. Each frame it is
 * pinned to z = 0, and touching a FireWall or SpikesFloor collider replaces it with the Poof
 * effect.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using Boo.Lang;
[Serializable]
public class SmallItemScript : MonoBehaviour
{

	/// <summary>
	/// Every instance shares this field and each Start overwrites it, so it holds the points of the
	/// most recently started item.
	/// </summary>
	[NonSerialized]
	public static int _awardPoints = 0;
	public int awardPoints = 0;

	public int InventoryIdNbr=0;
	public bool IsInventoryItem=false;

	public int TorchType=0;

	public tk2dSprite tmpSprite;
	public GameObject Poof;
	public GameObject TriggerObj;

	public bool inFocus;
	public bool isFloatingGem;
	public Vector3 origPOS;
	public int refreshCounter=0;


	
	
	//Cuando el jugador recoge la gema, una animación se reproduce 
	//para destruir automáticamente estos objetos momento después. 
	
	public virtual System.Collections.IEnumerator Start()
	{
		int i=0;
		inFocus = true;
		refreshCounter = 0;
	
		
	   
		//COINS, GEMS
		i = UnityEngine.Random.Range(0,11);
		if( ((i==1) || (i==2) || (i==3)) )
		{
			i = UnityEngine.Random.Range(0,11);
		}
		
		
		
		// Each case plays an animation on the first tk2dSpriteAnimator found in this object or its
		// children; only one case can match.
		if(i == 0){ 
			((tk2dSpriteAnimator) this.GetComponentInChildren(typeof(tk2dSpriteAnimator))).Play("LargeCoin");
			awardPoints=25;
			}
		if(i == 1){
			((tk2dSpriteAnimator) this.GetComponentInChildren(typeof(tk2dSpriteAnimator))).Play("LargeDiamondBlue");
			awardPoints=10;
			}
		if(i == 2){
			((tk2dSpriteAnimator) this.GetComponentInChildren(typeof(tk2dSpriteAnimator))).Play("LargeDiamondGreen");
			awardPoints=12;
			}
		if(i == 3){
			((tk2dSpriteAnimator) this.GetComponentInChildren(typeof(tk2dSpriteAnimator))).Play("LargeDiamondRed");
			awardPoints=15;
			}
		if(i == 4){
			((tk2dSpriteAnimator) this.GetComponentInChildren(typeof(tk2dSpriteAnimator))).Play("SmallCoin");
			awardPoints=1;
			}
		if(i == 5){
			((tk2dSpriteAnimator) this.GetComponentInChildren(typeof(tk2dSpriteAnimator))).Play("SmallGemBlue");
			awardPoints=5;
			}
		if(i == 6){
			((tk2dSpriteAnimator) this.GetComponentInChildren(typeof(tk2dSpriteAnimator))).Play("SmallGemGreen");
			awardPoints=5;
			}
		if(i == 7){
			((tk2dSpriteAnimator) this.GetComponentInChildren(typeof(tk2dSpriteAnimator))).Play("SmallGemYellow");
			awardPoints=5;
			}
		if(i == 8){
			((tk2dSpriteAnimator) this.GetComponentInChildren(typeof(tk2dSpriteAnimator))).Play("TallStoneBlue");
			awardPoints=8;
			}
		if(i == 9){
			((tk2dSpriteAnimator) this.GetComponentInChildren(typeof(tk2dSpriteAnimator))).Play("TallStonePurple");
			awardPoints=8;
			}
		if(i == 10){
			((tk2dSpriteAnimator) this.GetComponentInChildren(typeof(tk2dSpriteAnimator))).Play("TallStoneRed");
			awardPoints=8;
			}
		
	     _awardPoints = awardPoints;
		
		//Atención : estos intems no deben tener animación iniclal ni parpadear
		//cuando flotan en el aire, o cuelgan de un árbol.
	     
	     if(!isFloatingGem)
	     {
			    //Animate, make gems sparkle (this setup doesn't need a tween)
			        yield return new WaitForSeconds (0.2f);
			        
			        // The sparkle stops 0.5 seconds after Start, then the item stays put for 6.5
			        // seconds before blinking.
			        yield return new WaitForSeconds (0.3f);
			        ((tk2dSpriteAnimator) this.GetComponentInChildren(typeof(tk2dSpriteAnimator))).Stop();
			        yield return new WaitForSeconds (6.5f);
							    			        
			    	        		       
			    //Blink out
			    for(i = 0; i<=8; i++) {
				    ((MeshRenderer) this.GetComponentInChildren(typeof(MeshRenderer))).enabled = false;
				    // Nine off/on cycles of 0.2 seconds make the blink last 1.8 seconds, so a
				    // grounded item is removed about 8.8 seconds after Start.
				    yield return new WaitForSeconds (0.1f);
				    ((MeshRenderer) this.GetComponentInChildren(typeof(MeshRenderer))).enabled = true;
				    yield return new WaitForSeconds (0.1f);
		        }
		  	
				UnityEngine.Object.Destroy(gameObject);
		     }
		     
		// Floating gems reach this line at once, so origPOS holds their spawn position; grounded
		// ones only reach it after blinking out.
		origPOS = this.gameObject.transform.position;
	}
	
		

	public virtual void Update () 
	{
	
		// Resetting z every frame undoes any depth drift caused by physics.
		Vector3 tmp = this.gameObject.transform.position;
		float tmpz = 0;
		tmp.z = tmpz;
		this.gameObject.transform.position = tmp;
		
	}
	
	public virtual void OnCollisionEnter(Collision collision)
	{
		 
		if( ((collision.transform.tag == "FireWall") ||
			    (collision.transform.tag == "SpikesFloor")) )
		{
				// The Poof effect appears at the item's position with no rotation, and then the
				// item is removed.
				GameObject obj = (GameObject)GameObject.Instantiate(Poof, new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z), Quaternion.identity);
				UnityEngine.Object.Destroy(gameObject);
		}
		
	}
	
	public virtual void Main()
	{
	}
}
