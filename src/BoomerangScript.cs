/*
 * Steers a boomerang toward the player sprite at a fixed speed each frame while the sub-menu is
 * closed. It picks its left or right flying animation from a static value shared by every
 * boomerang.
 */
using UnityEngine;

[System.Serializable]
public class BoomerangScript : MonoBehaviour
{
    /// <summary>
    /// Within this class, anim is assigned only in Main.
    /// </summary>
    public tk2dSpriteAnimator anim;
    public string targetTag;
    public Transform target;
    public float speed;
    [System.NonSerializedAttribute]
    public static int directionAnimation;
    public virtual void Start()
    {
        GameObject tmpObj = null;
        tmpObj = (GameObject.FindGameObjectWithTag("PlayerSprite") as GameObject);
        // If no player sprite is found, target is left unassigned.
        if ((bool)tmpObj)
        {
            target = (tmpObj.transform);
        }
        // This means 25 units per second, because Update scales the move by Time.deltaTime.
        speed = 25;
    }
    public virtual void Update()
    {
        if (!PlayerScript.subMenuVisible)
        {
            (transform).LookAt(target);
            (transform).Translate(Vector3.forward * speed * Time.deltaTime);
            int i = 0;
            // After LookAt has aimed the forward move, the rotation's x, y and z parts are zeroed,
            // so the facing is not kept on the object.
            Quaternion tmp = ((transform).rotation);
            tmp.x = i;
            (transform).rotation = (tmp);
            i = 0;
            tmp = ((transform).rotation);
            tmp.y = i;
            (transform).rotation = (tmp);
            i = 0;
            tmp = ((transform).rotation);
            tmp.z = i;
            (transform).rotation = (tmp);
            // z is pinned to -0.5 after the move, so the homing step never changes the boomerang's
            // depth.
            float j = -0.5f;
            Vector3 k = (transform.position);
            k.z = j;
            (transform).position = (k);
            // The IsPlaying check keeps the clip from restarting every frame.
            if ((BoomerangScript.directionAnimation == 1) && (!anim.IsPlaying("FlyingBoomerangLeft")))
            {
                anim.Play("FlyingBoomerangLeft");
            }
            if ((BoomerangScript.directionAnimation == 2) && (!anim.IsPlaying("FlyingBoomerangRight")))
            {
                anim.Play("FlyingBoomerangRight");
            }
        }
    }
    public virtual void Main()
    {
        anim = this.GetComponent(typeof(tk2dSpriteAnimator)) as tk2dSpriteAnimator;
    }
}
