/*
 * In Start, moves the object to the world z given by zCordToForce, keeping x and y.
 */
using UnityEngine;

[System.Serializable]
public class ForceZCordScript : MonoBehaviour
{
    public System.Single zCordToForce;

    public virtual void Start()
    {
        float newPos = zCordToForce;
        Vector3 pos = transform.position;
        pos.z = newPos;
        transform.position = pos;
    }
}
