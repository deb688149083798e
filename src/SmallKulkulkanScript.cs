/*
 * Wraps the object's tk2dSpriteAnimator so other code can play the start, kneeling end and
 * turn-to-stone clips; Start caches the animator, which every play method relies on.
 */
using UnityEngine;

[System.Serializable]
public class SmallKulkulkanScript : MonoBehaviour
{
	public tk2dSpriteAnimator anim; 

	public virtual void Start () 
	{
		anim = (tk2dSpriteAnimator)GetComponent(typeof(tk2dSpriteAnimator));				
	}
	

	public virtual void StartAppearAnimSeq ()
	{
		anim.Play("SmallBattleStart");
	}

	public virtual void AnimManager ()
	{
		// Replays the start clip only when it is not already playing, so repeated calls don't
		// restart it.
		if(!anim.IsPlaying("SmallBattleStart"))
		{
			Debug.Log("ANIM START : StartAppear...... ");
			anim.Play("SmallBattleStart");
		}
	}

	public virtual void StartEndBattleKneeling ()
	{
		Debug.Log("StartEndBattleKneeling() Started....");
		anim.Play("SmallBattleEnd");
	}

	public virtual void StartTurnToStone ()
	{
		anim.Play("SmallKTurnToStone");
	}

	public virtual void Main () { anim = (tk2dSpriteAnimator)GetComponent(typeof(tk2dSpriteAnimator)); }
}
