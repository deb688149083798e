/*
 * Makes a projectile fly toward the player, then either damages the player on contact or removes
 * itself after a fixed time. Start captures the target, waits, and then turns on okToUpdate.
 * Update then moves the object toward the target only while that flag and
 * PlayerScript.AllowPlayerControl are both true. Both the timeout and a hit spawn the poof object
 * and send RemoveObject up the hierarchy.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GateHeadFireBallHomingScript : MonoBehaviour
{
    public UnityEngine.GameObject poof;
    public System.Single amplitudeX;
    public System.Single amplitudeY;
    public System.Single omegaX = 1.0f;
    public System.Single omegaY;
    public System.Single index;
    public System.Single initWait = .25f;
    public System.Single x;
    public System.Single y;
    public FireBall fireBall;
    public System.Single height;
    public System.Boolean okToUpdate;
    public System.Boolean inFocus;
    public System.Single prevXPos;
    public UnityEngine.GameObject tmpTargetTransform;
    public System.Single speed;
    public Vector3 targetPos;
    public System.Single OriginX;
    public System.Single OriginY;
    public Transform TargetPos;

    public virtual IEnumerator Start()
    {
        // The player's position is read once, so the ball heads for where the player was when it
        // spawned and does not follow later movement.
        targetPos = GameObject.FindGameObjectWithTag("PlayerSprite").transform.position;
        okToUpdate = false;
        amplitudeX = transform.position.x;
        amplitudeY = transform.position.y;
        // A zero or negative initWait falls back to 0.25 seconds. That wait is used twice, so with
        // the default, movement starts 0.5 seconds after spawn.
        if (initWait <= 0)
            initWait = .25f;
        inFocus = true;
        yield return new WaitForSeconds(initWait);
        okToUpdate = false;
        prevXPos = 0;
        //calculate how far up,down,left,right to go from invoke origin
        OriginX = transform.position.x;
        OriginY = transform.position.y;

        // This creates a new empty GameObject and puts its transform 14 units past the player in x
        // and 6 units past in y, on the side away from the ball. For example, a ball at x=2 with
        // the player at x=10 gives a target x of 24.
        TargetPos = new GameObject().transform;

        //calc x pos for target
        if (transform.position.x < GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x)
        {
            float newValue = GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x + 14;
            Vector3 pos = TargetPos.position;
            pos.x = newValue;
            TargetPos.position = pos;
        }
        else
        {
            float newValue = GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x - 14;
            Vector3 pos = TargetPos.position;
            pos.x = newValue;
            TargetPos.position = pos;
        }

        //calc y pos for target
        if (transform.position.y < GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.y)
        {
            float newValue = GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.y + 6;
            Vector3 pos = TargetPos.position;
            pos.y = newValue;
            TargetPos.position = pos;
        }
        else
        {
            float newValue = GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.y - 6;
            Vector3 pos = TargetPos.position;
            pos.y = newValue;
            TargetPos.position = pos;
        }

        // A speed of 0 becomes 8.5 units per second.
        if (speed == 0)
            speed = 8.5f;
        inFocus = false;
        okToUpdate = false;
        yield return new WaitForSeconds(initWait);

        okToUpdate = true;
        omegaY = 1.25f;

        if (height <= 0)
            height = 10;

        // The ball lives 2.25 seconds after it starts moving, about 2.75 seconds in total with the
        // default wait, unless a player hit removes it sooner.
        yield return new WaitForSeconds(2.25f);

        Instantiate(poof, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
        SendMessageUpwards("RemoveObject");
    }

    public virtual void Update()
    {
        if (okToUpdate && PlayerScript.AllowPlayerControl)
        {
            // MoveTowards never overshoots, so the ball stops on targetPos. At 8.5 units per
            // second and 60 frames per second, it covers about 0.14 units per frame.
            transform.position = Vector3.MoveTowards(transform.position, targetPos, speed * Time.deltaTime);

            // z is fixed at -3 after every step, so movement toward targetPos only changes x and
            // y.
            float newZ = -3;
            Vector3 pos = transform.position;
            pos.z = newZ;
            transform.position = pos;
        }
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.tag == "FocusPlane")
            inFocus = true;

        if (other.tag == "PlayerSprite")
        {
            // A hit on the player calls ChangePlayerHealth(1), spawns poof at the ball's position
            // and asks a parent to remove the ball.
            PlayerScript.ChangePlayerHealth(1);

            Instantiate(poof, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
            SendMessageUpwards("RemoveObject");
        }
    }

    public virtual void OnTriggerExit(Collider other)
    {
        // inFocus only mirrors whether the ball is inside a FocusPlane trigger. Start also sets it
        // true at first and false after computing the helper target.
        if (other.tag == "FocusPlane")
            inFocus = false;
    }
}
