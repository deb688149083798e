/*
 * Runs a one-time reward sequence when YukiColliderTouched arrives. It blinks, flashes huCard,
 * shows the text box, and blinks again. It then flickers this sprite out, spawns sparkles and
 * unlocks the HuCard achievement. The whole sequence lasts about 10.6 s.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class YukiScript : MonoBehaviour {
	public GameObject yukiCollider;
	public bool wasTouched;
	public GameObject huCard, sparkleObj;
	public GameObject yukiTxt, yukiTxtBox;
	public tk2dSpriteAnimator anim; 
	
	/// <summary>
	/// The bool argument is ignored; wasTouched keeps the sequence from restarting.
	/// </summary>
	void YukiColliderTouched (bool tmp) {
		Debug.Log ("YukiColliderTouched()");
		if(!wasTouched){
			StartCoroutine(YukiAnimation());
		}
		wasTouched = true;
	
	}
	
	IEnumerator YukiAnimation (){
		anim.Play("YukiBlink");
		yield return new WaitForSeconds(2);
		
		// Ten on/off pairs of 0.04 s each take 0.8 s and end with the card hidden.
		for(int i=0;i<=9;i++){
			huCard.GetComponent<Renderer>().enabled = true;
			yield return new WaitForSeconds(0.04f);
			huCard.GetComponent<Renderer>().enabled = false;
			yield return new WaitForSeconds(0.04f);
		}
		MainGameScript.QueSound("CollectedItem");
		yield return new WaitForSeconds(1);
		
		yukiTxt.GetComponent<Renderer>().enabled = true;
		yukiTxtBox.GetComponent<Renderer>().enabled = true;
		yield return new WaitForSeconds(1);
		
		anim.Play("YukiBlink");
		yield return new WaitForSeconds(4);
		yukiTxt.GetComponent<Renderer>().enabled = false;
		yukiTxtBox.GetComponent<Renderer>().enabled = false;
		yield return new WaitForSeconds(1);
		for(int i=0;i<=9;i++){
			GetComponent<Renderer>().enabled = true;
			yield return new WaitForSeconds(0.04f);
			GetComponent<Renderer>().enabled = false;
			yield return new WaitForSeconds(0.04f);
		}
		MainGameScript.QueSound("CollectedItem");
		// Sparkles spawn one unit above at a fixed z of -3.
		Instantiate(sparkleObj, new Vector3(transform.position.x, transform.position.y +1 , -3), Quaternion.identity);
		GetComponent<Renderer>().enabled = false;
		Steam_Events.UnlockAchive("HuCard");
	}
	
	void Main () {
		anim = GetComponent(typeof(tk2dSpriteAnimator)) as tk2dSpriteAnimator;
	}
}
