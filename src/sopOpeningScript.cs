/*
 * Opening splash scene that plays the box-art animation while a coroutine builds a message in
 * timed steps. Start launches both, and Update polls the animation each frame, loading the title
 * scene once it stops. Neither the coroutine nor the animation waits on the other. The scene
 * change depends only on the animation, so a clip shorter than the text sequence cuts the text
 * short.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class sopOpeningScript : MonoBehaviour
{
	// Use this for initialization
	public virtual void Start()
	{
		// Started before Play, and StartCoroutine returns at its first yield, so the text sequence
		// runs alongside the animation.
		this.StartCoroutine(this.textInfo());
		object @object = GameObject.FindGameObjectWithTag("boxart");
		Animation component = ((GameObject)@object).GetComponent<Animation>();
		object expression = component;
		((Animation)expression).Play("OpeningAnimation");
	}

	public virtual IEnumerator textInfo()
	{
		// The first text appears after 1 s, and each later step adds 0.15 s, so the last text is
		// set at 1 + 5 × 0.15 = 1.75 s.
		yield return new WaitForSeconds((float)1);
		// The tagged object is looked up again at each step rather than kept from the step before.
		object @object = GameObject.FindGameObjectWithTag("MessageTxt");
		Component component = ((GameObject)@object).GetComponent(typeof(TextMesh));
		object expression = component;
		((TextMesh)expression).text = "Coll";
		yield return new WaitForSeconds(0.15f);
		object object2 = GameObject.FindGameObjectWithTag("MessageTxt");
		Component component2 = ((GameObject)object2).GetComponent(typeof(TextMesh));
		object expression2 = component2;
		((TextMesh)expression2).text = "Collecto";
		yield return new WaitForSeconds(0.15f);
		object object3 = GameObject.FindGameObjectWithTag("MessageTxt");
		Component component3 = ((GameObject)object3).GetComponent(typeof(TextMesh));
		object expression3 = component3;
		((TextMesh)expression3).text = "CollectorVis";
		yield return new WaitForSeconds(0.15f);
		object object4 = GameObject.FindGameObjectWithTag("MessageTxt");
		Component component4 = ((GameObject)object4).GetComponent(typeof(TextMesh));
		object expression4 = component4;
		((TextMesh)expression4).text = "PridaLia";
		yield return new WaitForSeconds(0.15f);
		object object5 = GameObject.FindGameObjectWithTag("MessageTxt");
		Component component5 = ((GameObject)object5).GetComponent(typeof(TextMesh));
		object expression5 = component5;
		((TextMesh)expression5).text = "PridaLia\nPres";
		yield return new WaitForSeconds(0.15f);
		object object6 = GameObject.FindGameObjectWithTag("MessageTxt");
		Component component6 = ((GameObject)object6).GetComponent(typeof(TextMesh));
		object expression6 = component6;
		((TextMesh)expression6).text = "PridaLia\nPresents";
		yield return new WaitForSeconds(0.15f);
		// These trailing waits only prolong the coroutine; nothing runs after them, and its end
		// does not trigger the scene change.
		yield return new WaitForSeconds((float)2);
	}

	// Update is called once per frame
	public virtual void Update()
	{
		object @object = GameObject.FindGameObjectWithTag("boxart");
		Component component = ((GameObject)@object).GetComponent(typeof(Animation));
		object expression = component;
		// num is 1 only once the animation has stopped playing.
		int num = (!((Animation)expression).isPlaying) ? 1 : 0;
		if (num != 0)
		{
			// Start has already called Play before the first Update, so this only runs after the
			// clip finishes.
			Application.LoadLevel("sopTitleScene");
		}
	}
}
