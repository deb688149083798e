/*
 * Plays an ending cutscene as one Start coroutine: it places the tk2dCamera, pans it down, flies
 * the bird in, shakes it while spawning sparkle and poof effects, swaps it for the daughter
 * sprite, then starts the fade and leaf coroutines. Every step waits on timed yields, so the
 * sequence spans many frames and ends by setting didControllerMapperStartComplete.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public partial class GoodEndingScene1Script : MonoBehaviour
{
	IEnumerator Start()
	{
		GameObject.FindGameObjectWithTag("tk2dCamera").transform.position = new Vector3(-173.2f, -17.36f, -30.874f);
		
		int i=0;

		ksittinganim.Play("KSittingLookAtSky");
		
		StartCoroutine(FadeIn());
		
		yield return new WaitForSeconds(0.25f);

		// The camera drops 0.25 per 0.04 s step; from y -17.36 it needs 167 steps (about 6.7 s) to
		// pass -59, stopping near -59.11.
		while((GameObject.FindGameObjectWithTag("tk2dCamera")).transform.position.y > -59)
		{
			(GameObject.FindGameObjectWithTag("tk2dCamera")).transform.position = (GameObject.FindGameObjectWithTag("tk2dCamera")).transform.position.With(y:(GameObject.FindGameObjectWithTag("tk2dCamera")).transform.position.y-.25f);
			yield return new WaitForSeconds(0.04f);
		}
		
		(Bird).transform.position = (Bird).transform.position.With(x:-177.5f);
		(Bird).transform.position = (Bird).transform.position.With(y:-38);
		birdanim.Play("HelperBirdFly");
		
		// The bird falls 0.15 per step from -38, taking 174 steps to pass -64 and ending near
		// -64.1 before being set to -63.6.
		while((Bird).transform.position.y > -64)
		{
		 	(Bird).transform.position = (Bird).transform.position.With(y:(Bird).transform.position.y-.15f);
		 	yield return new WaitForSeconds(0.04f);
		}
		
		ksittinganim.Play("KSittingLookAtBird");
		
		(Bird).transform.position = (Bird).transform.position.With(y:-63.6f);
		birdanim.Play("HelperBirdIdle");
		yield return new WaitForSeconds(2.0f);

		// Runs 21 times (i from 0 to 20); each pass moves the bird right then back by 0.3, so it
		// ends at its starting x.
		for(i=0;i<=20;i++)
     	{
     		(Bird).transform.position = (Bird).transform.position.With(x:(Bird).transform.position.x+.3f);
     		yield return new WaitForSeconds(0.06f);

     		(Bird).transform.position = (Bird).transform.position.With(x:(Bird).transform.position.x-.3f);
     		yield return new WaitForSeconds(0.06f);
 		
			// With int arguments Random.Range excludes the max, so these offsets are -2, -1, 0 or
			// 1, and the third spawn's x is only -1 or 0.
			randX = Random.Range(-2, 2);
			randY = Random.Range(-2, 2);
		
 			Instantiate(MagicSparkle, new Vector3((Bird).transform.position.x + randX, (Bird).transform.position.y + randY, -12), Quaternion.identity);

			randX = Random.Range(-2, 2);
			randY = Random.Range(-2, 2);
		
 			Instantiate(WhitePoof, new Vector3((Bird).transform.position.x + randX, (Bird).transform.position.y + randY, -12), Quaternion.identity);
 	
			randX = Random.Range(-1, 1);
			randY = Random.Range(-2, 2);
		
 			Instantiate(WhitePoof, new Vector3((Bird).transform.position.x + randX, (Bird).transform.position.y + randY, -12), Quaternion.identity);
     	}
   		
     	(Bird).GetComponent<Renderer>().enabled = false;
		
     	(daughterSprite).GetComponent<Renderer>().enabled = true;
     	 
		yield return new WaitForSeconds(5.5f);

		ksittinganim.Play("KSittingHug");
		
		daughteranim.Play("DaughterTransform");
		
		yield return new WaitForSeconds(5.0f);
		
		yield return new WaitForSeconds(8.5f);

		StartCoroutine(FadeInTheEnd());
		StartCoroutine(LeafEmitter());
		
		yield return new WaitForSeconds(10.0f);

		didControllerMapperStartComplete = true;
		yield return null;
	}
}
