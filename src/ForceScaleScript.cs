/*
 * Sets the object's local scale to the three inspector values, once in Start and again whenever
 * SetScale is called.
 */
using UnityEngine;

[System.Serializable]
public class ForceScaleScript : MonoBehaviour
{
    public System.Single thisScaleX;
    public System.Single thisScaleY;
    public System.Single thisScaleZ;

    public virtual void Start()
    {
        //set scale
        float newScaleX = thisScaleX;
        // Each axis is written through its own copy of localScale, and the end result is simply
        // (thisScaleX, thisScaleY, thisScaleZ). Any axis left at 0 collapses to nothing.
        Vector3 scale = transform.localScale;
        scale.x = newScaleX;
        transform.localScale = scale;
        float newScaleY = thisScaleY;
        Vector3 scale2 = transform.localScale;
        scale2.y = newScaleY;
        transform.localScale = scale2;
        float newScaleZ = thisScaleZ;
        Vector3 scale3 = transform.localScale;
        scale3.z = newScaleZ;
        transform.localScale = scale3;
    }

    public virtual void SetScale()
    {
        // This repeats Start's steps so the inspector values can be applied again later, for
        // example after something else has changed the scale.
        float newScaleX = thisScaleX;
        Vector3 scale = transform.localScale;
        scale.x = newScaleX;
        transform.localScale = scale;
        float newScaleY = thisScaleY;
        Vector3 scale2 = transform.localScale;
        scale2.y = newScaleY;
        transform.localScale = scale2;
        float newScaleZ = thisScaleZ;
        Vector3 scale3 = transform.localScale;
        scale3.z = newScaleZ;
        transform.localScale = scale3;
    }
}
