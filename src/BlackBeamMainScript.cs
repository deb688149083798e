/*
 * Moves a beam horizontally between x 357.6 and 399.7 and reacts to what it touches. InitBeam sets
 * mode to "move". While mode is "move" or "bounceToSungod", Update starts MoveBeam or
 * BounceToSunGod every frame, and each started coroutine moves the beam one step. A Boomerang or
 * WhipHitBox hit flips direction and sets isBounceBack. A bounced beam moving right switches to
 * "bounceToSungod" at the right edge and then travels left and upward. DestroyBeam sets mode to
 * "destroy", so Update starts no more steps, then bursts particles and removes the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang;
using System;

[Serializable]
public class BlackBeamMainScript : MonoBehaviour
{
    public GameObject trailObj = default(GameObject);
    public GameObject particlesObj = default(GameObject);
    /// <summary>
    /// 1 moves the beam left and 2 moves it right; any other value leaves it still.
    /// </summary>
    public int direction = 0;
    public string mode;
    /// <summary>
    /// Set by a Boomerang or whip hit; it decides whether reaching an edge destroys the beam or
    /// sends it back toward the sun god.
    /// </summary>
    public bool isBounceBack = false;
    /// <summary>
    /// Only the first Boomerang, whip or player contact counts, since either one clears this flag.
    /// </summary>
    public bool allowHit = false;

    /// <summary>
    /// tmp is not read; the call only resets state so the beam starts moving.
    /// </summary>
    public virtual void InitBeam(bool tmp)
    {
        Debug.Log("InitBeam().  started..");
        mode = "move";
        isBounceBack = false;
        allowHit = true;
    }

    public virtual void SetDirection(int tmp)
    {
        direction = tmp;
    }

    public virtual void Update()
    {
        // A new coroutine starts each frame and applies its 0.75 step at once, so the beam moves
        // 0.75 units per frame. The 0.05 s waits only delay each coroutine's edge check.
        if (mode == "move")
        {
            StartCoroutine(MoveBeam());
        }

        if (mode == "bounceToSungod")
        {
            StartCoroutine(BounceToSunGod());
        }
    }

    public virtual IEnumerator MoveBeam()
    {
        //left or right directions?
        if (direction == 1)
        {
            //move left!

            if (!(transform.position.x <= 357.6f))
            {
                {
                    Vector3 tempRef_position;
                    tempRef_position = transform.position;

                    float tempRef_x;
                    tempRef_x = transform.position.x - 0.75f;

                    tempRef_position.x = tempRef_x;
                    transform.position = tempRef_position;
                }
                yield return new WaitForSeconds(0.05f);
            }

            // A left-moving beam that has not been bounced is destroyed once it is left of x
            // 357.6.
            if (!isBounceBack)
            {
                if (!(transform.position.x >= 357.6f))
                {
                    StartCoroutine(DestroyBeam());
                }
            }
        }

        if (direction == 2)
        {
            //move right!

            if (!(transform.position.x >= 399.7f))
            {
                {
                    Vector3 tempRef_position2;
                    tempRef_position2 = transform.position;

                    float tempRef_x2;
                    tempRef_x2 = transform.position.x + 0.75f;

                    tempRef_position2.x = tempRef_x2;
                    transform.position = tempRef_position2;
                }
                yield return new WaitForSeconds(0.05f);
            }

            // Only a bounced beam turns at the right edge: at x 399.7 or beyond, mode becomes
            // bounceToSungod. An unbounced right-moving beam just stops there.
            if (isBounceBack)
            {
                if (!(transform.position.x < 399.7f))
                {
                    mode = "bounceToSungod";
                    StartCoroutine(BounceToSunGod());
                }
            }
        }
    }

    /// <summary>
    /// Acts only when direction is 2. Each call moves the beam 0.75 left and 0.31 up. A bounced
    /// beam that is left of 357.6 is destroyed.
    /// </summary>
    public virtual IEnumerator BounceToSunGod()
    {
        //move back down to sun god
        if (direction == 2)
        {
            if (!(transform.position.x <= 357.6f))
            {
                {
                    Vector3 tempRef_position;
                    tempRef_position = transform.position;

                    float tempRef_x;
                    tempRef_x = transform.position.x - 0.75f;

                    tempRef_position.x = tempRef_x;
                    transform.position = tempRef_position;
                }
                {
                    Vector3 tempRef_position2;
                    tempRef_position2 = transform.position;

                    float tempRef_y;
                    tempRef_y = transform.position.y + 0.31f;

                    tempRef_position2.y = tempRef_y;
                    transform.position = tempRef_position2;
                }
                yield return new WaitForSeconds(0.05f);
            }

            if (isBounceBack)
            {
                if (!(transform.position.x >= 357.6f))
                {
                    StartCoroutine(DestroyBeam());
                }
            }
        } //end direction  2
    }

    /// <summary>
    /// Sets direction like SetDirection; for 2 it also writes 180 into the y component of the
    /// rotation quaternion.
    /// </summary>
    public virtual void InitDirection(int tmp)
    {
        direction = tmp;

        if (tmp == 2)
        {
            int tempRef_y;
            tempRef_y = 180;

            Quaternion tempRef_rotation;
            tempRef_rotation = transform.rotation;

            float tempRef_y2;
            tempRef_y2 = tempRef_y;

            tempRef_rotation.y = tempRef_y2;
            transform.rotation = tempRef_rotation;
        }
    }

    /// <summary>
    /// Hiding the renderer and disabling the collider first stops further triggers during the
    /// particle tail, and mode "destroy" stops Update from starting movement.
    /// </summary>
    public virtual IEnumerator DestroyBeam()
    {
        GetComponent<Renderer>().enabled = false;
        GetComponent<Collider>().enabled = false;

        mode = "destroy";

        // Emits at 50 for 0.2 s, then stops emission and waits 1.5 s so the particles already
        // emitted can finish before the object is destroyed.
        particlesObj.GetComponent("ParticleSystem").GetComponent<ParticleSystem>().emissionRate=50;

        yield return new WaitForSeconds(0.2f);

        particlesObj.GetComponent("ParticleSystem").GetComponent<ParticleSystem>().emissionRate = 0;

        yield return new WaitForSeconds(1.5f);

        Destroy(gameObject);
    }

    /// <summary>
    /// timeScale 0.25 slows the game, and WaitForSeconds runs on scaled time, so the 0.065 s wait
    /// lasts about 0.26 real seconds before normal speed returns.
    /// </summary>
    public virtual IEnumerator SlowDown()
    {
        MainGameScript.ShakeScreen(5);
        Time.timeScale = 0.25f;
        yield return new WaitForSeconds(0.065f);

        Time.timeScale = 1;
    }

    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        // an object from the player coming into contact..
        
        if (other.tag == "Boomerang" || other.tag == "WhipHitBox")
        {
            // Cleared at once, so further trigger entries do not flip the beam again.
            if (allowHit == true)
            {
                allowHit = false;
                isBounceBack = true;

                MainGameScript.QueSound("EnemyHit");

                // Only a beam moving left gets the rotation and slowdown; one moving right just
                // switches to direction 1.
                if (direction == 1)
                {
                    direction = 2;

                    int tempRef_y;
                    tempRef_y = 180;
                    Quaternion tempRef_rotation;
                    tempRef_rotation = transform.rotation;

                    float tempRef_y2;
                    tempRef_y2 = tempRef_y;

                    tempRef_rotation.y = tempRef_y2;
                    transform.rotation = tempRef_rotation;

                    StartCoroutine(SlowDown());
                }

                else
                {
                    direction = 1;
                }
            } //end allowHit == true
        } //end tag

        //player sprite
        if (other.tag == "PlayerSprite")
        {
            if (allowHit == true)
            {
                // Player contact passes 3 to ChangePlayerHealth and destroys the beam; allowHit
                // stays false, so the beam cannot hit twice.
                PlayerScript.ChangePlayerHealth(3);
                allowHit = false;

                StartCoroutine(DestroyBeam());
            }
        } //end tag

        // A bounced beam reaching this prop is destroyed after 0.075 s; OnTriggerEnter runs as a
        // coroutine so it can wait.
        if (other.name == "CalendarBtlStrtSunGodProp")
        {
            if(isBounceBack==true)
            {
                yield return new WaitForSeconds(0.075f);
                StartCoroutine(DestroyBeam());
            }
        } //end sung god

    } // End OnTriggerEnter(

    public virtual void Main()
    {
    }
}
