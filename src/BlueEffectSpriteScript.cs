/*
 * Shows or hides the attached Renderer according to SetVisibility's argument, and does nothing
 * else.
 */
using UnityEngine;
using Boo.Lang;
using System;

[Serializable]
public class BlueEffectSpriteScript : MonoBehaviour
{
    public virtual void SetVisibility(bool tmp)
    {
        GetComponent<Renderer>().enabled = tmp;
    }

    public virtual void Main()
    {
    }
}
