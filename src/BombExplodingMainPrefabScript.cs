/*
 * Runs a timed bomb. 1.55 s after Start it freezes the Rigidbody and queues the explosion sound,
 * then destroys itself 1.25 s later, 2.8 s in all.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang;
using System;

[Serializable]
public class BombExplodingMainPrefabScript : MonoBehaviour
{
    public bool InflictDamage = false;

    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(1.55f);

        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;

        MainGameScript.QueSound("bombexplosion");

        yield return new WaitForSeconds(1.25f);

        Destroy(gameObject);
    }

    //if something runs into it...
    public virtual void OnCollisionEnter(Collision collision)
    {
        // Player contact is only logged here; no damage is applied in this method.
        if (collision.transform.tag == "PlayerSprite")
        {
            Debug.Log("PlayerSprite OnCollisionEnter BombExplodingMainPrefabScript");
        }
    }

    public virtual void Main()
    {
    }
}
