using UnityEngine;

[System.Serializable]
public class ForceYRotateToZeroOnUpdateScript : MonoBehaviour
{
    //keep this object's y rotation matched to the parent transform's y rotation on fixed update

    public Transform parentTransform;
    public System.Single parentRotateY;

    public virtual void FixedUpdate()
    {
        // Copies the parent's local y euler angle. x and z angles stay as they
        // were. parentTransform must be assigned.
        float newYRot = parentTransform.transform.localEulerAngles.y;
        Vector3 rot = transform.localEulerAngles;
        rot.y = newYRot;
        transform.localEulerAngles = rot;
    }
}
