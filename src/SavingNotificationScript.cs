/*
 * Drives a single on-screen "SAVING" banner through static state. Start records this object and
 * its text child in static fields and parks the banner at (-2000, -2000). The static coroutine
 * then places the banner near the camera tagged tk2dCamera, animates trailing dots for a while,
 * slides it right, and parks it again. isSaving is true only while that sequence runs. Because the
 * coroutine reads the static fields, it depends on Start having run, and it must be started
 * through StartCoroutine on some MonoBehaviour.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class SavingNotificationScript : MonoBehaviour
{
    [NonSerialized]
    public static GameObject SavingObj;
    public GameObject SavingText;
    [NonSerialized]
    public static GameObject savingText;
    [NonSerialized]
    public static bool isSaving;
    public virtual void Start()
    {
        SavingObj = gameObject;
        isSaving = false;
        // Vector3 is a struct, so each axis is changed on a copy that is then written back to the
        // transform.
        Vector3 hiddenPosition = SavingObj.transform.position;
        hiddenPosition.x = -2000f;
        SavingObj.transform.position = hiddenPosition;
        hiddenPosition = SavingObj.transform.position;
        hiddenPosition.y = -2000f;
        SavingObj.transform.position = hiddenPosition;
        ((TextMesh)SavingText.GetComponent(typeof(TextMesh))).text = "SAVING";
        savingText = SavingText;
    }

    public virtual void Update()
    {
        // Re-copies the inspector reference every frame, so the static stays in step if the field
        // is reassigned.
        savingText = SavingText;
    }

    public static IEnumerator ShowSavingNotificationAction()
    {
        // The banner sits 15 units right of and 9 units above the camera's position.
        float displacement = GameObject.FindGameObjectWithTag("tk2dCamera").transform.position.x + 15;
        Vector3 shownPosition = SavingObj.transform.position;
        shownPosition.x = displacement;
        SavingObj.transform.position = shownPosition;
        float displacement_1 = GameObject.FindGameObjectWithTag("tk2dCamera").transform.position.y + 9;
        shownPosition = SavingObj.transform.position;
        shownPosition.y = displacement_1;
        SavingObj.transform.position = shownPosition;
        isSaving = true;
        // 4 passes of five 0.25-second steps keep the banner up for about 5 seconds.
        for (int i = 0; i <= 3; i++)
        {
            yield return new WaitForSeconds(0.25f);
            ((TextMesh)savingText.GetComponent(typeof(TextMesh))).text = "SAVING";
            yield return new WaitForSeconds(0.25f);
            ((TextMesh)savingText.GetComponent(typeof(TextMesh))).text = "SAVING.";
            yield return new WaitForSeconds(0.25f);
            ((TextMesh)savingText.GetComponent(typeof(TextMesh))).text = "SAVING..";
            yield return new WaitForSeconds(0.25f);
            ((TextMesh)savingText.GetComponent(typeof(TextMesh))).text = "SAVING...";
            yield return new WaitForSeconds(0.25f);
            ((TextMesh)savingText.GetComponent(typeof(TextMesh))).text = "SAVING....";
        }

        // 75 steps of 1.5 units move the banner 112.5 units right. Each wait lasts at least 0.01
        // seconds and ends on a frame boundary.
        for (float i = 0; (i < 75); i += 1)
        {
            float newX = SavingObj.transform.position.x + 1.5f;
            Vector3 movedPosition = SavingObj.transform.position;
            movedPosition.x = newX;
            SavingObj.transform.position = movedPosition;
            yield return new WaitForSeconds(0.01f);
        }

        Vector3 hiddenPosition = SavingObj.transform.position;
        hiddenPosition.x = -2000f;
        SavingObj.transform.position = hiddenPosition;
        hiddenPosition = SavingObj.transform.position;
        hiddenPosition.y = -2000f;
        SavingObj.transform.position = hiddenPosition;
        // Cleared only after the banner is back offscreen, so the flag covers the whole display.
        isSaving = false;
    }
}
