using UnityEngine;
using System.Collections;

public partial class MainGameScript : MonoBehaviour
{

    /// <summary>
    /// Cutscene run as a coroutine; each wait is scaled game time, so a slow-motion request
    /// stretches the whole sequence.
    /// </summary>
    IEnumerator ShowEventCalendarCompleted()
    {
        // Movement is locked again before several waits, so the player stays frozen even if
        // something else re-enables it during the first seconds.
        PlayerScript.SetPlayerMovement(false);
        StatueGameMainScript.EnableCinemaBars = true;

        yield return new WaitForSeconds(1f);

        PlayerScript.SetPlayerMovement(false);
        yield return new WaitForSeconds(2f);


        PlayerScript.SetPlayerMovement(false);
        yield return new WaitForSeconds(2f);


        // Pieces are started without waiting on them; the 0.25 s gaps only stagger their start, so
        // the flickers overlap.
        StartCoroutine(LargeCalendarScript.FlickerInCalendarCompletedPiece(1));
        PlayerScript.SetPlayerMovement(false);
        yield return new WaitForSeconds(0.25f);

        StartCoroutine(LargeCalendarScript.FlickerInCalendarCompletedPiece(2));
        PlayerScript.SetPlayerMovement(false);
        yield return new WaitForSeconds(0.25f);

        StartCoroutine(LargeCalendarScript.FlickerInCalendarCompletedPiece(3));
        yield return new WaitForSeconds(0.25f);

        StartCoroutine(LargeCalendarScript.FlickerInCalendarCompletedPiece(4));
        yield return new WaitForSeconds(0.25f);

        // Order 7, 6, 5 is deliberate as written; the last three pieces appear in reverse.
        StartCoroutine(LargeCalendarScript.FlickerInCalendarCompletedPiece(7));
        yield return new WaitForSeconds(0.25f);

        StartCoroutine(LargeCalendarScript.FlickerInCalendarCompletedPiece(6));
        yield return new WaitForSeconds(0.25f);

        StartCoroutine(LargeCalendarScript.FlickerInCalendarCompletedPiece(5));
        yield return new WaitForSeconds(0.25f);

        // Throws if no object tagged Cabinet_SOP exists or it has no sopArcadeCabStatusScript
        // child.
        StartCoroutine(((sopArcadeCabStatusScript)GameObject.FindWithTag("Cabinet_SOP").GetComponentInChildren(typeof(sopArcadeCabStatusScript))).AppearAnimation());
        yield return new WaitForSeconds(3.5f);

        MainGameScript.QueSound("Snd_6SecRumble");
        yield return new WaitForSeconds(2.5f);

        //Store it in playerprefs so sopcabinet does not need to check if it has been removed ever again
        PlayerPrefs.DeleteKey(MainGameScript.CurrentProfileIndex + "_EventCalendarCompleted");
        // Key is per profile, e.g. profile 2 writes "2_EventCalendarCompleted".
        PlayerPrefs.SetString(MainGameScript.CurrentProfileIndex + "_EventCalendarCompleted", "true");

        StatueGameMainScript.EnableFadeOutCinemaBars = true;

        // Persist right after setting the flag so the completion survives a quit during the final
        // wait.
        SavePlayerPrefs(false, MainGameScript.CurrentProfileIndex);



        yield return new WaitForSeconds(4f);
        DialogueScript.QueD(65);
    }
}
