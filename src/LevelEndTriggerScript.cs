/*
 * Ends a level when the player sprite enters its trigger: it marks the scene complete, saves the
 * current profile, may queue a cutscene, and loads NextLevelName. The load follows either the
 * falling-bars sequence (3.5 s, game paused) or a fade to black (1.1 s). A trigger flagged as the
 * demo end queues the demo-end dialogue in demo builds instead, and removes itself three seconds
 * after start in full builds.
 */
using System;
using System.Collections;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class LevelEndTriggerScript : MonoBehaviour
{
    // Use this for initialization
    public virtual IEnumerator Start()
    {
        IsFallingSeqInProgress = false;     
        yield return new WaitForSeconds((float) 3);
        if (IsDemoEndTrigger && !MainGameScript.isDemoBuild)
        {
            Destroy(gameObject);
        }
    }

    public virtual void OnTriggerEnter(Collider other)
    {        
        if (other.tag == "PlayerSprite")
        {
            if (IsDemoEndTrigger && MainGameScript.isDemoBuild)
                EndDemo();
            else
                StartCoroutine(TransitionScene());              
        }
    }


    public virtual System.Collections.IEnumerator TransitionScene()
    {
        if (ShowFallingSeqOnTrigger)
        {            
            // Lets only the first entry start the sequence and scene load; later entries do
            // nothing.
            if (!IsFallingSeqInProgress)
            {
                IsFallingSeqInProgress = true;
                StartCoroutine(MainGameScript.FallingBarsSeq());
                PlayerScript.gamePaused = true;
                yield return new WaitForSeconds((float) 3.5);
                LoadNextScene();
            }
        }
        else
        {
            StartCoroutine(FadeOutScreen());
            // The fade raises alpha by 0.15 every 0.1 s and reaches 1.05 on the seventh step,
            // about 0.7 s in, so the screen is black before the scene loads at 1.1 s.
            yield return new WaitForSeconds((float) 1.1);
            LoadNextScene();
        }
    }

    public virtual void LoadNextScene()
    {
        MainGameScript.SetSaveLevelCompleteFlag(SceneIDScript._thisSceneFileName, true);
        MainGameScript.SavePlayerPrefs(false, MainGameScript.CurrentProfileIndex);
        // A non-empty name is stored under the profile index followed by _cSQue, replacing any
        // earlier value.
        if (CutSceneQueName != string.Empty)
        {
            bool queCutScene;
            queCutScene = default(bool);
            queCutScene = true;
            // FirstLevelComplete is not queued when this profile's _EventCalendarNowBroken flag is
            // 1.
            if ((CutSceneQueName == "FirstLevelComplete") &&
                PlayerPrefs.GetInt(Convert.ToString(MainGameScript.CurrentProfileIndex) + "_EventCalendarNowBroken") == 1)
            {
                queCutScene = false;
            }


            if (queCutScene)
            {
                PlayerPrefs.DeleteKey(Convert.ToString(MainGameScript.CurrentProfileIndex) + "_cSQue");
                PlayerPrefs.SetString(Convert.ToString(MainGameScript.CurrentProfileIndex) + "_cSQue", Convert.ToString(CutSceneQueName));
            }
        }

        MainGameScript.LoadLevel(Convert.ToString(NextLevelName), true, true);
    }

    public virtual IEnumerator FadeOutScreen()
    {
        var i = default(int);
        // Both planes are shown, and the black plane is set fully transparent so the fade starts
        // from a clear screen.
        GameObject.FindWithTag("DarknessPlane").GetComponent<Renderer>().enabled = true;


        GameObject.FindGameObjectWithTag("CutSceneScreenFade_BlackPlane").GetComponent<Renderer>().enabled = true;

        var tmpA = (float) 0;
        var tmpColor = GameObject.FindGameObjectWithTag("CutSceneScreenFade_BlackPlane").GetComponent<Renderer>().material.color;
        tmpColor.a = tmpA;
        GameObject.FindGameObjectWithTag("CutSceneScreenFade_BlackPlane").GetComponent<Renderer>().material.color = tmpColor;

        i = 0;
        while (i <= 14)
        {
            var _a = (GameObject.FindGameObjectWithTag("CutSceneScreenFade_BlackPlane").GetComponent<Renderer>().material.color.a + (float) 0.15);
            var tmpColor1 = GameObject.FindGameObjectWithTag("CutSceneScreenFade_BlackPlane").GetComponent<Renderer>().material.color;
            tmpColor1.a = _a;
            GameObject.FindGameObjectWithTag("CutSceneScreenFade_BlackPlane").GetComponent<Renderer>().material.color = tmpColor1;
            yield return new WaitForSeconds((float) 0.1);
            i++;
        }
    }


    public virtual void EndDemo()
    {
        Debug.Log("DEMO END Triggered.");
        DialogueScript.QueD(44);
    }

    public virtual void Main()
    {
    }

    public string NextLevelName;

    public bool ShowFallingSeqOnTrigger;

    public bool IsFallingSeqInProgress;

    public string CutSceneQueName;

    public bool IsDemoEndTrigger;
}
