/*
 * Records whether the player has entered this trigger and exposes it through a static flag that
 * other code can read with getStartBattleStatus.
 */
using UnityEngine;

[System.Serializable]
public class GateHeadBattleStartTriggerScript : MonoBehaviour
{
    public System.Boolean startBattleTrigger;
    [System.NonSerialized]
    public static System.Boolean _startBattleTrigger;

    public virtual void Start()
    {
        startBattleTrigger = false;
        // Both flags begin false. After that, only a PlayerSprite entering the trigger sets the
        // instance flag, and nothing here sets it back.
        _startBattleTrigger = false;
    }

    public virtual void Update()
    {
        // Each Update copies the instance flag into the static one, so the static flag can lag the
        // trigger by up to one frame.
        _startBattleTrigger = startBattleTrigger;
    }

    public static System.Boolean getStartBattleStatus()
    {
        return _startBattleTrigger;
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if ( other.tag == "PlayerSprite")
            startBattleTrigger = true;
    }
}
