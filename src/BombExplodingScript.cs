/*
 * Runs a timed bomb that follows a parent object, then explodes and removes itself. Start drives
 * the sequence: it keeps both colliders off for 1.5 seconds, freezes the body and slides the box
 * collider's centre. It then runs the shadow check, a screen shake and a proximity hit on the
 * player, switches the colliders back on and destroys the object 1.3 seconds later. Update runs
 * every frame alongside this, so the bomb stays on parentObj the whole time. isShadowBomb, set
 * through SetShadowBombState, changes both the visual and the value passed to the player's health
 * change.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class BombExplodingScript : MonoBehaviour
{
    /// <summary>
    /// Must be assigned before the first frame, because Update reads its position from the first
    /// frame on.
    /// </summary>
    public GameObject parentObj;
    public bool isShadowBomb;
    public GameObject poofPrefab;
    public GameObject explosionTrigger;
    public virtual IEnumerator Start()
    {
        (GetComponent<Collider>()).enabled = false;
        explosionTrigger.GetComponent<Collider>().enabled = false;
        yield return new WaitForSeconds(1.5f);
        // Freezing stops physics from moving the body, so only Update's copy of the parent
        // position places it.
        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        int i = 1;
        // The collider centre is a struct, so it is read, changed in x and written back. It moves
        // to x = 1, then 0.1 seconds later to x = -10.
        Vector3 tmp = ((GetComponent(typeof(BoxCollider)) as BoxCollider).center);
        tmp.x = i;
        ((GetComponent(typeof(BoxCollider)) as BoxCollider).center) = tmp;
        yield return new WaitForSeconds(0.1f);
        int i2 = -10;
        Vector3 tmp2 = ((GetComponent(typeof(BoxCollider)) as BoxCollider).center);
        tmp2.x = i2;
        ((GetComponent(typeof(BoxCollider)) as BoxCollider).center) = tmp2;
        CheckIfShadowBomb();
        MainGameScript.ShakeScreen(10);
        CheckForPlayerCollision();
        (GetComponent<Collider>()).enabled = true;
        explosionTrigger.GetComponent<Collider>().enabled = true;
        (GetComponent<Collider>()).enabled = false;
        explosionTrigger.GetComponent<Collider>().enabled = false;
        (GetComponent<Collider>()).enabled = true;
        explosionTrigger.GetComponent<Collider>().enabled = true;
        yield return new WaitForSeconds(1.3f);
        Destroy(gameObject);
    }
    public virtual void SetShadowBombState(bool tmp)
    {
        isShadowBomb = tmp;
    }
    public virtual void CheckIfShadowBomb()
    {
        if (isShadowBomb)
        {
            // The bomb's own sprite is hidden, so only the poof spawned at its position is seen.
            GetComponent<Renderer>().enabled = false;
            GameObject poof = null;
            poof = ((GameObject)(Object.Instantiate(poofPrefab, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity)) as GameObject);
            float i = 0;
            // The poof's first child sprite is turned black by zeroing red, green and blue one at
            // a time; alpha keeps the prefab's value.
            Color tmpCol = (poof.GetComponentInChildren<tk2dSprite>()).color;
            tmpCol.r = i;
            (poof.GetComponentInChildren<tk2dSprite>()).color = tmpCol;
            i = 0;
            tmpCol = (poof.GetComponentInChildren<tk2dSprite>()).color;
            tmpCol.g = i;
            (poof.GetComponentInChildren<tk2dSprite>()).color = tmpCol;
            i = 0;
            tmpCol = (poof.GetComponentInChildren<tk2dSprite>()).color;
            tmpCol.b = i;
            (poof.GetComponentInChildren<tk2dSprite>()).color = tmpCol;
        }
    }
    public virtual void Update()
    {
        (transform).position = ((parentObj.transform.position));
        // The parent's position is copied each frame and z is then forced to -1.6, so the bomb
        // draws at a fixed depth whatever the parent's z is.
        float i = -1.6f;
        Vector3 tmp = ((transform).position);
        tmp.z = i;
        (transform).position = (tmp);
    }
    public virtual void CheckForPlayerCollision()
    {
        // This is a 3-unit box test on the coordinate differences. For example, a bomb at x = -2 and a
        // player at x = 2 give |-2 - 2| = 4, so they do not count as close.
        if (!(Mathf.Abs(((transform).position.x - (GameObject.FindGameObjectWithTag("PlayerController") as GameObject).transform.position.x)) >= 3))
        {
            // Together with the x test, the player must be under 3 units away on both axes, which
            // is a square, not a circle. A difference of exactly 3 counts as out of range.
            if (!(Mathf.Abs(((transform).position.y - (GameObject.FindGameObjectWithTag("PlayerController") as GameObject).transform.position.y)) >= 3))
            {
                if (!isShadowBomb)
                {
                    PlayerScript.ChangePlayerHealth(1);
                }
                else
                {
                    // A shadow bomb passes 2 instead of the 1 used for a normal bomb.
                    PlayerScript.ChangePlayerHealth(2);
                }
            }
        }
    }
    public virtual void OnCollisionEnter(Collision collision)
    {
        // On touching the player sprite, both colliders are switched off and straight back on
        // within the same call.
        if ((collision.transform).tag == "PlayerSprite")
        {
            (GetComponent<Collider>()).enabled = false;
            explosionTrigger.GetComponent<Collider>().enabled = false;
            (GetComponent<Collider>()).enabled = true;
            explosionTrigger.GetComponent<Collider>().enabled = true;
        }
    }
    public virtual void Main()
    {
    }
}
