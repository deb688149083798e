/*
 * Moves a projectile by per-frame offsets. With Gravity on, Update adds Yoffset to y and lowers
 * it; with AllowXoffsetUpdate on, it adds Xoffset to x and nudges it. Both happen only while
 * inFocus, no camera move is running and the game is not paused. Spawners configure it through the
 * setters, and SetShotType applies presets by sprite number. Touching the player deals 1 damage
 * and destroys it, as does leaving the focus plane.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class enemySpitScript : MonoBehaviour {

    public int Xdirection;
    public float Xoffset;
    public float Yoffset;
    public bool Gravity;
    public bool AllowXoffsetUpdate;
    public bool inFocus;
    public tk2dSprite objTexture;
    bool poofOnHit;
    public GameObject poofObj;

    public virtual void SetPoofOnHit(bool tmp)
    {
        poofOnHit = tmp;
    }

    public virtual void SetGravity(bool tmp)
    {
        Gravity = tmp;
    }

    public virtual void SetXoffsetUpdate(bool tmp)
    {
        AllowXoffsetUpdate = tmp;
    }

    public virtual void SetTexture(int textureNumber)
    {
        objTexture.SetSprite(textureNumber);
    }

    /// <summary>
    /// Both branches switch on gravity and x movement. Dir 1 negates the current Xoffset and writes
    /// raw quaternion y 180; any other value keeps Xoffset and zeroes y.
    /// </summary>
    public virtual void SetDirection(int dir)
    {
        Gravity = true;
        AllowXoffsetUpdate = true;

        if (dir == 1)
        {
            Xoffset *= -1;
            Quaternion rot = transform.rotation;
            rot.y = 180;
            transform.rotation = rot;
        }
        else
        {
            Xoffset = Xoffset;
            Quaternion rot = transform.rotation;
            rot.y = 0;
            transform.rotation = rot;
        }
        Xdirection = dir;
    }

    public virtual IEnumerator SetShotType(int tmpType)
    {
        int i;
        float RandTmp;

        // Type 44 swaps to sprite 45 after one second.
        if (tmpType == 44)
        {
            yield return new WaitForSeconds(1.0f);
            objTexture.SetSprite(45);
        }

        if(tmpType == 134)
        {
            // The int overload yields 0 to 3, so values 0 or 1 pick dir 1 half the time.
            RandTmp = Random.Range(0, 4);
            if (RandTmp <= 1)
            {
                SetDirection(1);
                // SetXoffset then overwrites the sign change from SetDirection. Dir 1 ends with a
                // rightward offset between 0.1 and 0.3, dir 2 with a leftward one.
                RandTmp = Random.Range(0.3f, 0.1f);
                SetXoffset(RandTmp);
            }
            else
            {
                SetDirection(2);
                RandTmp = Random.Range(-0.3f, -0.1f);
                SetXoffset(RandTmp);
            }

            RandTmp = Random.Range(0.3f, 0.1f);
            SetYoffset(RandTmp);

            SetGravity(true);
            // Thirty-one cycles of seven 0.1 s frames animate for about 21.7 s.
            for (i = 0; i <= 30; i++)
            {
                yield return new WaitForSeconds(0.1f);
                objTexture.SetSprite(135);
                yield return new WaitForSeconds(0.1f);
                objTexture.SetSprite(136);
                yield return new WaitForSeconds(0.1f);
                objTexture.SetSprite(137);
                yield return new WaitForSeconds(0.1f);
                objTexture.SetSprite(138);
                yield return new WaitForSeconds(0.1f);
                objTexture.SetSprite(139);
                yield return new WaitForSeconds(0.1f);
                objTexture.SetSprite(140);
                yield return new WaitForSeconds(0.1f);
                objTexture.SetSprite(141);
            }

        }

        if(tmpType == 361)
        {
            RandTmp = Random.Range(0, 4);
            if (RandTmp <= 1)
            {
                SetDirection(1);
                RandTmp = Random.Range(0.3f, 0.1f);
                SetXoffset(RandTmp);
            }
            else
            {
                SetDirection(2);
                RandTmp = Random.Range(-0.3f, -0.1f);
                SetXoffset(RandTmp);
            }

            RandTmp = Random.Range(0.3f, 0.1f);
            SetYoffset(RandTmp);
            SetGravity(true);
            // Thirty-one cycles of four 0.1 s frames animate for about 12.4 s.
            for (i = 0; i <= 30; i++)
            {
                yield return new WaitForSeconds(0.1f);
                objTexture.SetSprite(361);
                yield return new WaitForSeconds(0.1f);
                objTexture.SetSprite(362);
                yield return new WaitForSeconds(0.1f);
                objTexture.SetSprite(363);
                yield return new WaitForSeconds(0.1f);
                objTexture.SetSprite(364);
            }
        }
    }

    public virtual void SetXoffset(float tmpXoffset)
    {
        Xoffset = tmpXoffset;
    }

    public virtual void SetYoffset(float tmpYoffset)
    {
        Yoffset = tmpYoffset;
    }


    // Update is called once per frame
    public virtual void Update()
    {
        // Until the projectile first enters a FocusPlane trigger, inFocus is false and it stays
        // still.
        if (inFocus && PlayerScript._PlayerCameraMoveInProgress == false && Time.timeScale > 0.1f)
        {
            if (Gravity)
            {
                // Steps are per frame. For example, Yoffset 0.2 keeps rising for 40 frames (0.2 /
                // 0.005), then falls faster each frame.
                Vector3 pos = transform.position;
                pos.y = transform.position.y + Yoffset;
                transform.position = pos;
                Yoffset -= 0.005f;
            }
            if (AllowXoffsetUpdate)
            {
                // Xdirection 1 pairs with a positive Xoffset, so both directions drift toward zero
                // and then reverse. An offset of 0.2 reaches 0 after 200 frames.
                if (Xdirection == 1)
                    Xoffset -= 0.001f;
                else
                    Xoffset += 0.001f;
                Vector3 pos = transform.position;
                pos.x = transform.position.x + Xoffset;
                transform.position = pos;
            }
        }
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.tag == "FocusPlane")
            inFocus = true;

        if (other.tag == "PlayerSprite")
        {
            PlayerScript.ChangePlayerHealth(1);
            // poofOnHit stays false unless SetPoofOnHit(true) was called.
            if (poofOnHit)
                Instantiate(poofObj, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.Euler(0, 0, 0));
            Destroy(gameObject);
        }
    }

    public virtual void OnTriggerExit(Collider other)
    {
        // Leaving the focus plane destroys the projectile, so it never outlives the visible area.
        if (other.tag == "FocusPlane")
        {
            inFocus = false;
            Destroy(gameObject);
        }
    }

}
