/*
 * Short-lived poof that destroys itself 0.4 s after Start. If moveDir is nonzero, it also drifts
 * by moveDir on x every 0.03 s until then, roughly 13 steps.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class WhitePoofScript : MonoBehaviour {
	
	public float moveDir;
	
	IEnumerator Start () {
		if(moveDir != 0){
			StartCoroutine(MovePoof());
		}
		yield return new WaitForSeconds(0.4f);
		Destroy(gameObject);
	}
	
	IEnumerator MovePoof(){
		for(int i = 0; i<=50;i++){
			float tmp = transform.position.x + moveDir;
			Vector3 tmp2 = transform.position;
			tmp2.x = tmp;
			transform.position = tmp2;
			yield return new WaitForSeconds(0.03f);
		}
	}
	
	/// <summary>
	/// moveDir is read once in Start, so set it before Start runs, for example right after
	/// Instantiate.
	/// </summary>
	public void SetMoveDir (float tmp){
		moveDir = tmp;
	}
}
