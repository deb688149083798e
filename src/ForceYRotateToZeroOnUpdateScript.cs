using UnityEngine;

[System.Serializable]
public class ForceYRotateToZeroOnUpdateScript : MonoBehaviour
{
    //keep this object's y rotation matched to the parent transform's y rotation on fixed update

    public Transform parentTransform;
    public System.Single parentRotateY;

    public virtual void FixedUpdate()
    {
        // Copies the parent's raw quaternion y component, not a y angle. x, z and w stay as they
        // were. parentTransform must be assigned.
        float newYRot = parentTransform.transform.localRotation.y;
        Quaternion rot = transform.localRotation;
        rot.y = newYRot;
        transform.localRotation = rot;
    }
}
