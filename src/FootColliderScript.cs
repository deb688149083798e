/*
 * When this object hits a collider tagged FireWall, or enters a trigger tagged SpikesFloor, it
 * calls ChangePlayerHealth(80).
 */
using UnityEngine;

[System.Serializable]
public class FootColliderScript : MonoBehaviour
{
    public virtual void OnCollisionEnter(Collision collision)
    {
        if (collision.transform.tag == "FireWall")
        {
            Debug.Log("Foot Collider Hit : " + collision.transform.tag);
            // isInvincible is cleared before the call, so the health change runs with the flag
            // off.
            PlayerScript.isInvincible = false;
            PlayerScript.ChangePlayerHealth(80);
        }
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if ( other.tag == "SpikesFloor")
        {
            PlayerScript.isInvincible = false;
            PlayerScript.ChangePlayerHealth(80);
        }
    }
}
