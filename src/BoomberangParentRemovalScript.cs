/*
 * Lets the player catch a thrown boomerang: after a 0.5-second delay, touching the player sets the
 * catch flag and asks the parent chain to remove the object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class BoomberangParentRemovalScript : MonoBehaviour
{
    public bool AllowPlayerCollisionToRemoveObj;
    public virtual IEnumerator Start()
    {
        // Any player contact during the first 0.5 seconds after spawning is ignored.
        AllowPlayerCollisionToRemoveObj = false;
        yield return new WaitForSeconds(0.5f);
        AllowPlayerCollisionToRemoveObj = true;
    }
    public virtual void OnTriggerEnter(Collider other)
    {
        if (AllowPlayerCollisionToRemoveObj)
        {
            if ((other.tag == "PlayerSprite") || (other.tag == "PlayerController"))
            {
                PlayerScript._isCatchingBoomerang = true;
                Debug.Log("REMOVING boomerang --------------------------------");
                // SendMessageUpwards calls RemoveObject on this object and on each of its
                // ancestors that defines it.
                SendMessageUpwards("RemoveObject");
            }
        }
    }
    public virtual void Main()
    {
    }
}
