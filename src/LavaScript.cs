/*
 * Moves a lava surface that starts at y=-9.4 and, while the static currState is lower, sinks to
 * y=-20. Touching it reports a health change of 60 for the player, and the player's
 * eventLavaLowered flag snaps it straight to -20.
 */
using System;
using UnityEngine;

[Serializable]
public class LavaScript : MonoBehaviour
{
    public LavaScript()
    {
        timer = 0.05f;
    }

    public virtual void Start()
    {
        currState = "idle";
        transform.position = new Vector3(transform.position.x, (float) (-9.4), transform.position.z);
    }


    public virtual void Update()
    {
        LavaUpdate();
    }

    public virtual void LavaUpdate()
    {
        // Steps at most once per frame; at 60 fps each frame exceeds the 0.01-second reset, so the
        // lava drops 0.03 per frame, about 1.8 units per second, taking roughly 6 seconds from
        // -9.4 to -20.
        timer -= Time.deltaTime;
        if (timer <= 0)
        {
            timer = (float) 0.01;
            if (currState == "lower" && (transform.position.y > -20f))
            {
                transform.position = new Vector3(transform.position.x, (transform.position.y - 0.03f),
                    transform.position.z);
            }
            else
            {
                // Because currState is static, reaching -20 ends lowering for every lava instance.
                currState = "idle";
            }
        }


        if (PlayerScript.eventLavaLowered)
        {
            transform.position = new Vector3(transform.position.x, (float) (-20), transform.position.z);
        }
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.tag == "PlayerController" || other.tag == "PlayerSprite")
        {
            PlayerScript.ChangePlayerHealth((int) 60);
        }
    }

    public virtual void Main()
    {
    }

    public Transform lava;

    [NonSerialized] public static string currState;

    public float timer;
}
