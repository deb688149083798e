/*
 * Component whose Start and Main are empty, so it adds no behaviour.
 */
using UnityEngine;
using Boo.Lang;
using System;

[Serializable]
public class BlockFadeInScript : MonoBehaviour
{
    public virtual void Start()
    {

    }

    public virtual void Main()
    {
    }
}
