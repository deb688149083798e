using UnityEngine;
using System.Collections;

[System.Serializable]


public class FireBKGEffectMainPrefabScript : MonoBehaviour{
	public FireBKGEffectMainPrefabScript(){
	}
	
	public virtual IEnumerator Start (){
		yield return new WaitForSeconds(2);

		if (SceneIDScript._thisSceneFileName != "Challenge1"){
			// The wait delays the check, so the effect shows for two seconds on every level before
			// it is destroyed.
			Destroy(this.gameObject); //Only shows up for the last level.
		}
	}
	
}
