/*
 * Drives an ECG animation from a static status code that every instance shares and that other code
 * sets through ChangeStatus. Each Update compares the code with last frame's copy, plays the
 * matching clip only when it has changed, and advances the animator by a fixed step.
 */
using UnityEngine;
using System;


public class ECGScript : MonoBehaviour
{
	public tk2dSpriteAnimator HudECGAnim;
	[NonSerialized]
	public static int currAnimation;
	public int _currAnimation;
	public int previousValue;
	public virtual void Start()
	{
		ECGScript.currAnimation = 1;
	}

	public virtual void Update()
	{
		// _currAnimation starts at 0 and Start sets the status to 1, so the first Update sees a
		// change and plays Green. Codes other than 1 to 4 play nothing.
		this.previousValue = this._currAnimation;
		this._currAnimation = ECGScript.currAnimation;
		if (this.previousValue != this._currAnimation)
		{
			if (this._currAnimation == 1 && !this.HudECGAnim.IsPlaying("Green"))
			{
				this.HudECGAnim.Play("Green");
			}
			if (this._currAnimation == 2 && !this.HudECGAnim.IsPlaying("Orange"))
			{
				this.HudECGAnim.Play("Orange");
			}
			if (this._currAnimation == 3 && !this.HudECGAnim.IsPlaying("Red"))
			{
				this.HudECGAnim.Play("Red");
			}
			if (this._currAnimation == 4 && !this.HudECGAnim.IsPlaying("Dead"))
			{
				this.HudECGAnim.Play("Dead");
			}
		}
		// The step is fixed per frame, not scaled by frame time.
		this.HudECGAnim.UpdateAnimation(0.00828f);
	}

	public static void ChangeStatus(int statusValue)
	{
		ECGScript.currAnimation = statusValue;
	}

	public virtual void Main()
	{
		this.HudECGAnim = (tk2dSpriteAnimator)this.GetComponent(typeof(tk2dSpriteAnimator));
	}
}
