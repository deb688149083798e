/*
 * Plays the sun beam sound on spawn; when the player sprite or foot collider enters, it deals 1
 * damage with sunscreen or 99 without through PlayerScript.ChangePlayerHealth.
 */
using System;
using UnityEngine;

[Serializable]
public class SunBeamHurtTriggerScript : MonoBehaviour
{
    int damage;

    public SunBeamHurtTriggerScript()
    {
    }

    public virtual void Start() => MainGameScript.QueSound("SndSunBeam");

    public virtual void OnTriggerEnter(Collider other)
    {
        if (PlayerScript.hasSunScreen)
            damage = 1;
        else
            damage = 99;
        if (other.name == "PlayerSprite" || other.name == "FootCollider")
            PlayerScript.ChangePlayerHealth(damage);
        return;
    }

    public virtual void Main()
    {
    }
}
