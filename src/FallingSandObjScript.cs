/*
 * A sand clump that narrows its x scale by 0.1 every unpaused frame. It destroys itself on
 * reaching the bottom catch collider, or on touching the player after dealing 1 damage.
 */
using UnityEngine;

[System.Serializable]
public class FallingSandObjScript : MonoBehaviour {
    // Use this for initialization

    public virtual void Start() {
        
        ((BoxCollider)(GetComponent(typeof(BoxCollider)))).size = new Vector3(0.12f, 0.095f, 6.0f);
    }

    public virtual void Update() {
        // The step is per frame, not per second, so the shrink rate follows frame rate. Frames are
        // skipped while timeScale is 0.1 or lower.
        if (Time.timeScale > 0.1f)
        {
            Vector3 _tmp3;
            float _tmp2;
            Vector3 _tmp1;
            _tmp1 = transform.localScale;
            float _tmp;
            _tmp2 = _tmp = transform.localScale.x - 0.1f;
            _tmp3 = _tmp1;
            _tmp2 = _tmp3.x = _tmp;
            transform.localScale = _tmp3;
        }
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.name == "BottomSandCatchCollider")
            Destroy(gameObject);

        if (other.tag == "PlayerSprite")
            {
            PlayerScript.ChangePlayerHealth(1);
            Destroy(gameObject);
            }    

    }
}
