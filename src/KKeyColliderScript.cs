/*
 * Holds one method, EnableCollider, which switches on this object's BoxCollider when called.
 */
using UnityEngine;

[System.Serializable]
public class KKeyColliderScript : MonoBehaviour {
    public KKeyColliderScript() {
        return;
    }
    public virtual void  EnableCollider () {
		((BoxCollider)gameObject.GetComponent<BoxCollider>()).enabled = true;
	}
    public virtual void  Main () {}
}
