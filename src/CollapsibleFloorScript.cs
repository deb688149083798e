/*
 * Collapses a floor made of 22 tile objects by sending Unity messages to them in timed waves.
 * StartFalling waits, then tells every tile to begin its removal in three waves, and finally
 * destroys a hidden collider. StartSmokeEffect separately triggers smoke on nine of the tiles in
 * two waves. Both methods are coroutines, so their waits only apply when they are run through
 * StartCoroutine. Every referenced tile must be assigned, because a null field throws at its
 * SendMessage and stops the remaining waves.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using System.Collections;

[Serializable]
public class CollapsibleFloorScript : MonoBehaviour
{
    public GameObject floorTile1;
    public GameObject floorTile2;
    public GameObject floorTile3;
    public GameObject floorTile4;
    public GameObject floorTile5;
    public GameObject floorTile6;
    public GameObject floorTile7;
    public GameObject floorTile8;
    public GameObject floorTile9;
    public GameObject floorTile10;
    public GameObject floorTile11;
    public GameObject floorTile12;
    public GameObject floorTile13;
    public GameObject floorTile14;
    public GameObject floorTile15;
    public GameObject floorTile16;
    public GameObject floorTile17;
    public GameObject floorTile18;
    public GameObject floorTile19;
    public GameObject floorTile20;
    public GameObject floorTile21;
    public GameObject floorTile22;
    /// <summary>
    /// Destroyed only after the last wave of StartFalling, once all 22 tiles have been sent
    /// StartRemoveSequence.
    /// </summary>
    public GameObject hiddenLargeFloorCollider;

    public virtual IEnumerator StartFalling(bool tmp)
    {
        // After this 2 second delay, the first wave tells 15 tiles to fall at once.
        yield return new WaitForSeconds(2f);
        floorTile1.SendMessage("StartRemoveSequence", true);
        floorTile15.SendMessage("StartRemoveSequence", true);
        floorTile7.SendMessage("StartRemoveSequence", true);
        floorTile21.SendMessage("StartRemoveSequence", true);
        floorTile12.SendMessage("StartRemoveSequence", true);
        floorTile2.SendMessage("StartRemoveSequence", true);
        floorTile11.SendMessage("StartRemoveSequence", true);
        floorTile18.SendMessage("StartRemoveSequence", true);
        floorTile22.SendMessage("StartRemoveSequence", true);
        floorTile9.SendMessage("StartRemoveSequence", true);
        floorTile3.SendMessage("StartRemoveSequence", true);
        floorTile13.SendMessage("StartRemoveSequence", true);
        floorTile14.SendMessage("StartRemoveSequence", true);
        floorTile20.SendMessage("StartRemoveSequence", true);
        floorTile5.SendMessage("StartRemoveSequence", true);
        // The second wave of 4 tiles follows 0.1 s later, which is 2.1 s after the start.
        yield return new WaitForSeconds(0.1f);
        floorTile4.SendMessage("StartRemoveSequence", true);
        floorTile16.SendMessage("StartRemoveSequence", true);
        floorTile17.SendMessage("StartRemoveSequence", true);
        floorTile6.SendMessage("StartRemoveSequence", true);
        // The third wave of 3 tiles follows at 2.2 s, so 15 + 4 + 3 covers all 22 tiles once.
        yield return new WaitForSeconds(0.1f);
        floorTile8.SendMessage("StartRemoveSequence", true);
        floorTile10.SendMessage("StartRemoveSequence", true);
        floorTile19.SendMessage("StartRemoveSequence", true);
        Destroy(hiddenLargeFloorCollider);
    }

    /// <summary>
    /// Sends smoke to 4 tiles immediately and to 5 more after 0.3 s, without waiting first as
    /// StartFalling does.
    /// </summary>
    public virtual IEnumerator StartSmokeEffect(bool tmp)
    {
        floorTile1.SendMessage("StartSmokeEffect", true);
        floorTile15.SendMessage("StartSmokeEffect", true);
        floorTile3.SendMessage("StartSmokeEffect", true);
        floorTile7.SendMessage("StartSmokeEffect", true);
        yield return new WaitForSeconds(0.3f);
        floorTile10.SendMessage("StartSmokeEffect", true);
        floorTile8.SendMessage("StartSmokeEffect", true);
        floorTile17.SendMessage("StartSmokeEffect", true);
        floorTile22.SendMessage("StartSmokeEffect", true);
        floorTile13.SendMessage("StartSmokeEffect", true);
    }

    public virtual void Main()
    {
    }
}
