/*
 * Moves a fired shot in a straight line. SetDirection, SetStartPosition and SetShadowMode must
 * come before StartObj, because StartObj copies the stored position onto the transform and offsets
 * it by direction. StartObj only raises isActive. The next Update turns that into one StartAnim
 * coroutine, which slides the shot with falling speed, blinks it and destroys it. Trigger contacts
 * with chunks, water or screen bezels end it early, with a poof effect.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using UnityEngine;
using LanteNiaIsland;

[Serializable]
public class PlayerFireRingShotScript : MonoBehaviour
{
    public bool isActive;
    public int direction;
    public Vector3 position;
    public float speedOffset;
    public GameObject poofObj;
    public bool hitSomething = false;
    public bool isShadowMode;

    public PlayerFireRingShotScript()
    {
    }

    public virtual void StartObj(bool tmp)
    {
        hitSomething = false;

        transform.position = position;

        // Direction 1 means travelling left: the shot starts 4 units left of and 0.5 below the
        // stored position. Any other value is treated as right.
        if (direction == 1)
        {
            float num = transform.position.x - 4;
            Vector3 vector = transform.position;
            float num2 = vector.x = num;
            Vector3 vector3 = transform.position = vector;

            float num3 = transform.position.y - 0.5f;
            Vector3 vector4 = transform.position;
            float num4 = vector4.y = num3;
            Vector3 vector5 = transform.position = vector4;
        }
        else
        {
            float num = transform.position.x + 4;
            Vector3 vector = transform.position;
            float num2 = vector.x = num;
            Vector3 vector3 = transform.position = vector;

            float num3 = transform.position.y - 0.5f;
            Vector3 vector4 = transform.position;
            float num4 = vector4.y = num3;
            Vector3 vector5 = transform.position = vector4;

            int tt = 180;
            Quaternion quaternion = transform.rotation;
            float num5 = quaternion.y = tt;
            Quaternion quaternion2 = transform.rotation = quaternion;
        }
        isActive = true;
    }

    public virtual void SetDirection(int tmp)
    {
        direction = tmp;
    }

    public virtual void SetStartPosition(Vector3 tmp)
    {
        position = tmp;
    }

    /// <summary>
    /// The shadow boss throws its spear through this same script and sends this too: in shadow
    /// mode the shot is the shadow's and hurts the player it touches.
    /// </summary>
    public virtual void SetShadowMode(bool tmp)
    {
        isShadowMode = tmp;
    }

    public virtual void Update()
    {
        // isActive is a one-shot start signal. It is cleared before the coroutine starts, so each
        // StartObj call launches exactly one StartAnim.
        if (isActive)
        {
            isActive = false;
            StartCoroutine(StartAnim());
        }
    }

    public virtual IEnumerator StartAnim()
    {
        // Runs 41 steps (i from 0 to 40), each moving 0.06 plus speedOffset. At i of 10, 20 and 30
        // no branch matches, so the earlier speed carries over. Steps move 0.31 for i 0–10, 0.21
        // for 11–20, 0.16 for 21–30, 0.11 for 31–34 and 0.08 for 35–40, about 8.03 units in all.
        int i = 0;
        while (i <= 40)
        {

            if (i < 10)
                speedOffset = 0.25f;

            if (i > 10 && i < 20)
                speedOffset = 0.15f;

            if (i > 20 && i < 30)
                speedOffset = 0.1f;

            if (i > 30 && i < 35)
                speedOffset = 0.05f;

            if (i > 34 && i < 41)
                speedOffset = 0.02f;

            // Hidden at 30, 32, 34, 36 and 38 and visible between, so the shot blinks. At 40 it
            // stays hidden until it is destroyed.
            if (i == 30 || i == 32 || i == 34 || i == 36 || i == 38 || i >= 40)
                GetComponent<Renderer>().enabled = false;
            else
                GetComponent<Renderer>().enabled = true;

            if (direction == 1)
            {

                float num = transform.position.x - (0.06f + speedOffset);
                Vector3 vector = transform.position;

                float num2 = vector.x = num;
                Vector3 vector3 = transform.position = vector;
            }
            else
            {
                float num = transform.position.x + (0.06f + speedOffset);
                Vector3 vector = transform.position;
                float num2 = vector.x = num;
                Vector3 vector3 = transform.position = vector;
            }

            yield return new WaitForSeconds(0.02f);
            i++;
        }
        // A shot that runs its full course is destroyed with no poof.
        UnityEngine.Object.Destroy(gameObject);
    }

    public virtual void HitSomething(bool disableGravity)
    {
        // Destroy waits until the end of the frame, so the flag is set and the poof spawned before
        // the object and its coroutine go away.
        hitSomething = true;
        ShowPoof();

        UnityEngine.Object.Destroy(gameObject);
    }

    public virtual void ShowPoof()
    {

        // The poof appears 0.75 units ahead in the direction of travel, e.g. at x - 0.75 when
        // direction is 1.
        float poofOffset = 0;
        if (direction == 1)
            poofOffset -= 0.75f;
        else
            poofOffset += 0.75f;

        UnityEngine.Object.Instantiate(poofObj, new Vector3(transform.position.x + poofOffset, transform.position.y, transform.position.z), Quaternion.identity);
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        // As the shadow's whip (ShadowWhipColliderScript) does.
        if (isShadowMode && (other.name == "PlayerSprite" || other.name == "FootCollider"))
        {
            // Each of the two named colliders that enters counts as its own hit.
            PlayerScript.ChangePlayerHealth(1);
        }

        // Water ends the shot with a poof but does not set hitSomething.
        if (other.tag == "WaterCollider")
        {
            ShowPoof();
            UnityEngine.Object.Destroy(gameObject);
        }

        if (other.name.StartsWith("Chunk", StringComparison.Ordinal))
            HitSomething(true);

        // While the camera is moving, bezel contacts are ignored, so the shot survives the screen
        // change.
        if (other.tag == "LeftBezel" && !PlayerScript._CameraMoveInProgress)
            HitSomething(true);

        if (other.tag == "RightBezel" && !PlayerScript._CameraMoveInProgress)
            HitSomething(true);

        if (other.tag == "TopBezel" && !PlayerScript._CameraMoveInProgress)
            HitSomething(true);

        if (other.tag == "BottomBezel" && !PlayerScript._CameraMoveInProgress)
            HitSomething(true);


    }

    public virtual void OnTriggerStay(Collider other)
    {
        // Repeats the chunk check on every physics step while the overlap lasts.
        if (other.name.StartsWith("Chunk", StringComparison.Ordinal))
            HitSomething(true);
    }

    public virtual void Main()
    {
    }
}
