/*
 * In Start, zeroes the y component of the local rotation quaternion when the world rotation
 * quaternion's y is not zero.
 */
using UnityEngine;

[System.Serializable]
public class ForceYRotationToZeroScript : MonoBehaviour
{
    public virtual void Start()
    {
        //keep y rotation at 0
        if (transform.rotation.y != 0)
        {
            System.Int32 newRotationAmount = 0;
            Quaternion rot = transform.localRotation;
            rot.y = newRotationAmount;
            transform.localRotation = rot;
        }
    }
}
