/*
 * Reports trigger entry and exit by an object tagged PlayerSprite to this object and its parents
 * through SendMessageUpwards, passing colliderType so a receiver like StoreScript can tell the
 * main area from each item.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class StoreCollidersScript : MonoBehaviour
{
    public int colliderType;

    public StoreCollidersScript()
    {
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.tag == "PlayerSprite") SendMessageUpwards("IncomingColliderEvent", colliderType);
        return;
    }

    public virtual void OnTriggerExit(Collider other)
    {
        if (other.tag == "PlayerSprite") SendMessageUpwards("IncomingColliderExit", colliderType);
        return;
    }

    public virtual void Main()
    {
    }
}
