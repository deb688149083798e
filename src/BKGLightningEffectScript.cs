/*
 * Drives a background lightning flash. Start first stores the material's original green and blue,
 * then runs 170 rounds. In each round it waits a random whole number of seconds, queues a thunder
 * sound and pulses green, blue and alpha through Lightning. It then restores green and blue to the
 * stored values and alpha to 0.8. Larger strikes also spawn two LightningObj copies near the
 * object tagged tk2dCamera. Red is not changed here, so every flash keeps the material's original
 * red.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang;
using System;

[Serializable]
public class BKGLightningEffectScript : MonoBehaviour
{
    /// <summary>
    /// Captured in Start before any flash, so each round can restore the green that Lightning
    /// overwrites; ColorBlueStartValue does the same for blue.
    /// </summary>
    public float ColorGreenStartValue = 0;
    public float ColorBlueStartValue = 0;
    public GameObject BKGobj = default(GameObject);
    public GameObject LightningObj = default(GameObject);

    public virtual IEnumerator Start()
    {
        // Read before alpha is changed or any flash runs; reading later would capture flash values
        // instead of the material's own colour.
        ColorBlueStartValue = GetComponent<Renderer>().material.color.b;
        ColorGreenStartValue = GetComponent<Renderer>().material.color.g;

        Color tempRef_color;
        tempRef_color = GetComponent<Renderer>().material.color;

        float tempRef_a;
        tempRef_a = 0.8f;

        // Resting alpha between flashes is 0.8, and every round ends by setting it back to this
        // value.
        tempRef_color.a = tempRef_a;
        GetComponent<Renderer>().material.color = tempRef_color;

        {
            int i = default(int);
            int randType = default(int);
            // Runs 170 rounds, then the coroutine ends with the material left at its resting
            // colour.
            for (i = 0; i < 170; i++)
            {
                // The integer form of Range excludes the upper bound, so the wait is 1 to 8 whole
                // seconds.
                yield return new WaitForSeconds(UnityEngine.Random.Range(1, 9));

                // Gives 1 to 5: values 1 to 3 (three chances in five) pick the small strike and 4
                // or 5 pick the large one.
                randType = UnityEngine.Random.Range(1, 6);

                if (randType <= 3)
                {
                    MainGameScript.QueSound("SndThunderSmall");

                    Color tempRef_color2;
                    tempRef_color2 = GetComponent<Renderer>().material.color;

                    float tempRef_alpha;
                    tempRef_alpha = 0.5f;

                    tempRef_color2.a = tempRef_alpha;
                    GetComponent<Renderer>().material.color = tempRef_color2;
                    
                    yield return new WaitForSeconds(0.1f);

                    // Two pulses at 0.5 set green, blue and alpha to half, giving a short dim
                    // flicker.
                    Lightning(0.5f);
                    yield return new WaitForSeconds(0.02f);
                    Lightning(0.5f);
                    yield return new WaitForSeconds(0.03f);

                } //end if rand <=3

                if (randType > 3)
                {
                    MainGameScript.QueSound("SndThunder");

                    float randX = 0.0f;

                    // The strike's x is a random float within 20 units either side of the camera's
                    // x.
                    randX = UnityEngine.Random.RandomRange(GameObject.FindGameObjectWithTag("tk2dCamera").transform.position.x - 20, GameObject.FindGameObjectWithTag("tk2dCamera").transform.position.x + 20);

                    // Both copies share that x, one 6 units above the camera and one 4 below, both
                    // at z 4.
                    Instantiate(LightningObj, new Vector3(randX, GameObject.FindGameObjectWithTag("tk2dCamera").transform.position.y + 6, 4), Quaternion.Euler(0.0f, 0.0f, 0.0f));
                    Instantiate(LightningObj, new Vector3(randX, GameObject.FindGameObjectWithTag("tk2dCamera").transform.position.y - 4, 4), Quaternion.Euler(0.0f, 0.0f, 0.0f));

                    Color tempRef_color3;
                    tempRef_color3 = GetComponent<Renderer>().material.color;

                    float tempRef_alpha2;
                    tempRef_alpha2 = 0.5f;

                    tempRef_color3.a = tempRef_alpha2;
                    GetComponent<Renderer>().material.color = tempRef_color3;

                    yield return new WaitForSeconds(0.1f);

                    // The sequence 0.5, 1, 0, 0.2 gives a full flash that drops out and flickers
                    // before the restore below.
                    Lightning(0.5f);
                    yield return new WaitForSeconds(0.02f);
                    Lightning(1);
                    yield return new WaitForSeconds(0.03f);
                    Lightning(0);
                    yield return new WaitForSeconds(0.02f);
                    Lightning(0.2f);
                    yield return new WaitForSeconds(0.03f);
                } //end if rand >3

                // Runs after either branch, because Lightning leaves green, blue and alpha at its
                // last value, 0.5 or 0.2.
                Color tempRef_color4;
                tempRef_color4 = GetComponent<Renderer>().material.color;

                float tempRef_g;
                tempRef_g = ColorGreenStartValue;

                tempRef_color4.g = tempRef_g;
                GetComponent<Renderer>().material.color = tempRef_color4;

                Color tempRef_color5;
                tempRef_color5 = GetComponent<Renderer>().material.color;

                float tempRef_b;
                tempRef_b = ColorBlueStartValue;

                tempRef_color5.b = tempRef_b;
                GetComponent<Renderer>().material.color = tempRef_color5;

                Color tempRef_color6;
                tempRef_color6 = GetComponent<Renderer>().material.color;

                float tempRef_a2;
                tempRef_a2 = 0.8f;

                tempRef_color6.a = tempRef_a2;
                GetComponent<Renderer>().material.color = tempRef_color6;

            }
        }
    }

    /// <summary>
    /// Sets green, blue and alpha all to tmp and leaves red alone. Color is a struct, so each
    /// channel is read, changed and written back to the material separately.
    /// </summary>
    public virtual void Lightning(float tmp)
    {
        {
            Color tempRef_color = GetComponent<Renderer>().material.color;
            tempRef_color.g = tmp;
            GetComponent<Renderer>().material.color = tempRef_color;
        }
        {
            Color tempRef_color2 = GetComponent<Renderer>().material.color;
            tempRef_color2.b = tmp;
            GetComponent<Renderer>().material.color = tempRef_color2;
        }
        {
            Color tempRef_color3 = GetComponent<Renderer>().material.color;
            tempRef_color3.a = tmp;
            GetComponent<Renderer>().material.color = tempRef_color3;
        }
    }

    public virtual void Main()
    {
    }
}
