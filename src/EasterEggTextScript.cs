/*
 * Rotates a list of lines shown in the TextMesh on this object, moving the starting line one place
 * every two seconds. Update starts TimerUpdate each frame. Once two seconds have passed since tt,
 * it calls ResetTimer, which restarts the clock and rebuilds the text through ChangeText.
 */
using UnityEngine;
using System.Collections;


public class EasterEggTextScript : MonoBehaviour
{
	public float tt;
	public float elapsed;
	public float roundTimeLeft;
	public float TimeOffset;
	public string[] names;
	public int i = 0;
	public virtual void Start()
	{
		// Subtracting TimeOffset backdates the clock, so the first rotation comes 2 - TimeOffset
		// seconds after Start.
		this.tt = Time.time - this.TimeOffset;
		this.names = new string[10]{
		"XA", 
		"XB", 
		"XC", 
		"XD", 
		"XE", 
		"XF", 
		"..", 
		null, 
		null, 
		null};
	}

	public virtual void Update()
	{
		this.StartCoroutine(this.TimerUpdate());
	}

	public virtual IEnumerator TimerUpdate()
	{
		this.roundTimeLeft = Time.time - this.tt;
		// The check and reset run before the first yield, so they finish within the frame that
		// started the coroutine.
		if (!(this.roundTimeLeft < 2))
		{
			this.ResetTimer();
			yield return new UnityEngine.WaitForSeconds(0.1f);
		}
	}

	public virtual void ResetTimer()
	{
		this.tt = Time.time;
		this.roundTimeLeft = 0;
		this.ChangeText();
	}

	public virtual void ChangeText()
	{
		( this.GetComponent(typeof(TextMesh)) as TextMesh ).text = string.Empty;
		int num;
		// Only indices 0 to 5 are ever read. With i = 2, the lines are entries 2, 3, 4, 5 and then
		// 0, 1.
		for (num = this.i; num < 6; num++)
		{
			( this.GetComponent(typeof(TextMesh)) as TextMesh ).text = Boo.Lang.Runtime.RuntimeServices.op_Addition(( this.GetComponent(typeof(TextMesh)) as TextMesh ).text, Boo.Lang.Runtime.RuntimeServices.op_Addition(this.names[num], "\n"));
		}
		for (num = 0; num < this.i; num++)
		{
			( this.GetComponent(typeof(TextMesh)) as TextMesh ).text = Boo.Lang.Runtime.RuntimeServices.op_Addition(( this.GetComponent(typeof(TextMesh)) as TextMesh ).text, Boo.Lang.Runtime.RuntimeServices.op_Addition(this.names[num], "\n"));
		}
		this.i++;
		// This wraps i back to 0 after six rotations.
		if (this.i >= 6)
		{
			this.i = 0;
		}
	}

	public virtual void Main()
	{
	}
}
