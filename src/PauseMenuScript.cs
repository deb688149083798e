/*
 * Runs an in-game pause window. On start it checks whether the scene belongs to the SOP arcade
 * mode, decides which numbered menu items exist, nearly freezes time and pauses the music. While
 * mode is "Main", each frame reads Up, Down, Select and B input and moves a cursor to the text
 * item whose chrOrder matches the selected index. Closing goes through ShrinkWindow, which
 * restores time and music and switches mode so input stops, then DestroyWindow, which clears the
 * game-paused flag and removes the object. Confirming any other item restores normal time, spawns
 * a sub menu, debug menu or control menu near a camera, and destroys this window at once.
 */
using System;
using System.Collections;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class PauseMenuScript : MonoBehaviour
{
	public InControlMapper inControlMapper;

    public GameObject nameSelectorCursorLeftObj;

    /// <summary>
    /// 1-based index of the highlighted item, compared with each NameEntryChrScript.chrOrder and
    /// with the fixed item numbers in ScanForInput.
    /// </summary>
    public int currentNameChrIndex;

    /// <summary>
    /// Set true in Start and again whenever the B button is released (see CheckForKeyUpRelease).
    /// </summary>
    public bool wasKey_A_UpDetected;

    /// <summary>
    /// Set true in Start and again whenever the A button is released.
    /// </summary>
    public bool wasKey_B_UpDetected;

    /// <summary>
    /// Input gate: ScanForInput acts only while this is "Main"; ShrinkWindow switches it to
    /// "Shink", so the frames spent closing the window ignore input.
    /// </summary>
    public string mode;

    public AudioClip Snd_Menu_Move;

    public AudioClip Snd_Menu_Decision;

    public AudioClip Snd_Cancel;

    /// <summary>
    /// True when the scene file is sopNewRound1 or sopTitleScene; it shortens the menu to two items
    /// and selects the SOP camera, music calls and player flag.
    /// </summary>
    public bool isSOPArcade;

    /// <summary>
    /// Assigned from Resources "DebugMenu" in Start, replacing any value set in the inspector.
    /// </summary>
    public GameObject debugMenuObj;

    public GameObject MagicSparkle;

    /// <summary>
    /// Prefab spawned for items 2, 3 and 4; the SetIsRtnToTitle or SetIsRtnToDesktop message sent
    /// before StartPauseSubMenu sets which action it confirms.
    /// </summary>
    public GameObject pauseSubMenuObj;

    public GameObject confirmTxt;

    public GameObject ControlType;

    /// <summary>
    /// Set by SetPauseMenuTextColors; when true, confirming item 2 only plays Snd_Cancel.
    /// </summary>
    public bool disableIdolRoomReturn;

    /// <summary>
    /// Highest selectable index, computed in SetPauseMenuTextColors; Up and Down wrap between 1 and
    /// this value.
    /// </summary>
    public int maxMenuItemIndex;

    public bool allowDebug;

    public bool allowDesktopExit;

    /// <summary>
    /// Index of the CONTROL SETUP item; it stays 0 in SOP scenes, which no selection reaches
    /// because indices start at 1.
    /// </summary>
    public int controlSetupIndex;

    public GameObject controlMenuObj;
    
    

    /// <summary>
    /// Both short waits happen before timeScale is lowered, so they elapse at normal speed.
    /// </summary>
    public virtual IEnumerator Start()
    {
        mode = "Main";
        disableIdolRoomReturn = false;
        allowDebug = false;
        controlSetupIndex = 0;
        allowDesktopExit = true;
        yield return new WaitForSeconds(0.005f);
        isSOPArcade = false;
        // The SOP check must come before SetPauseMenuTextColors, which reads isSOPArcade to size
        // the menu.
        if (((string)SceneIDScript._thisSceneFileName) == "sopNewRound1" || ((string)SceneIDScript._thisSceneFileName) == "sopTitleScene")
        {
            isSOPArcade = true;
            Debug.Log("sopNewRound1 = True");
        }
        SetPauseMenuTextColors();
        yield return new WaitForSeconds(0.005f);
        ((TextMesh)confirmTxt.GetComponent(typeof(TextMesh))).text = string.Empty;
        Debug.Log("SceneIDScript._thisSceneFileName : " + SceneIDScript._thisSceneFileName.ToString());
        inControlMapper = new InControlMapper();
        ControlType = GameObject.FindGameObjectWithTag("ControlTypeObj");
        currentNameChrIndex = 1;
        wasKey_A_UpDetected = true;
        wasKey_B_UpDetected = true;
        MainGameScript.QueSound("SndPause");
        // A near-zero timeScale freezes scaled-time gameplay. WaitForSeconds also uses scaled
        // time, which is why every exit path sets timeScale back to 1 before waiting or spawning
        // the next menu.
        Time.timeScale = 1E-05f;
        // In sopTitleScene the title screen's own song is paused as well as the BGM manager's; the
        // other two branches make the same single BGMManagerScript call.
        if (!isSOPArcade)
        {
            BGMManagerScript.PauseSong();
        }
        else if (((string)SceneIDScript._thisSceneFileName) == "sopTitleScene")
        {
            ((sopTitleScreenScript)GameObject.FindGameObjectWithTag("sopMainGameLoopObj").GetComponent(typeof(sopTitleScreenScript))).PauseSong(true);
            BGMManagerScript.PauseSong();
        }
        else
        {
            BGMManagerScript.PauseSong();
        }
        debugMenuObj = (GameObject)Resources.Load("DebugMenu", typeof(GameObject));
        ((TextMesh)confirmTxt.GetComponent(typeof(TextMesh))).text = ((ControllerTypeScript)ControlType.GetComponent(typeof(ControllerTypeScript))).GetTxt(cButton.B) + " CONFIRM  /  " + ((ControllerTypeScript)ControlType.GetComponent(typeof(ControllerTypeScript))).GetTxt(cButton.Select) + " Cancel";
    }

    /// <summary>
    /// A new ScanForInput coroutine starts every frame. Each runs synchronously up to its first
    /// yield, and button-down tests are true only on the frame of the press, so one press is
    /// handled once.
    /// </summary>
    public virtual void Update()
    {
        CheckForKeyUpRelease();
        StartCoroutine(ScanForInput());
    }
    
    

    /// <summary>
    /// Release of B sets wasKey_A_UpDetected, and release of A sets wasKey_B_UpDetected.
    /// </summary>
    public virtual void CheckForKeyUpRelease()
    {
        if (InControlMapper.GetButtonUp("B"))
        {
            wasKey_A_UpDetected = true;
        }
        if (InControlMapper.GetButtonUp("A"))
        {
            wasKey_B_UpDetected = true;
        }
    }

    public virtual IEnumerator ScanForInput()
    {
        if (!(((string)mode) == "Main"))
        {
            yield break;
        }
        // Up wraps: with maxMenuItemIndex 5, index 1 goes to 5, otherwise it decrements. The move
        // sound plays even when neither branch runs.
        if (InControlMapper.GetButtonDown("Up"))
        {
            if (currentNameChrIndex > 1)
            {
                currentNameChrIndex--;
                selectNameChrByIndex(currentNameChrIndex);
            }
            else if (currentNameChrIndex == 1)
            {
                currentNameChrIndex = maxMenuItemIndex;
                selectNameChrByIndex(currentNameChrIndex);
            }
            GetComponent<AudioSource>().PlayOneShot(Snd_Menu_Move);
        }
        // Down wraps from maxMenuItemIndex back to 1, e.g. 5 -> 1 with five items.
        if (InControlMapper.GetButtonDown("Down"))
        {
            if (currentNameChrIndex < maxMenuItemIndex)
            {
                currentNameChrIndex++;
                selectNameChrByIndex(currentNameChrIndex);
            }
            else if (currentNameChrIndex == maxMenuItemIndex)
            {
                currentNameChrIndex = 1;
                selectNameChrByIndex(currentNameChrIndex);
            }
            GetComponent<AudioSource>().PlayOneShot(Snd_Menu_Move);
        }
        // Escape acts like Select and closes the window whatever item is selected.
        if (InControlMapper.GetButtonDown("Select") || Input.GetKeyDown(KeyCode.Escape))
        {
            // ShrinkWindow runs to its first yield immediately. By the time of this 0.02 s wait,
            // mode is already "Shink" and timeScale is 1, so the wait runs in real time and the
            // next frames' ScanForInput calls exit at once.
            StartCoroutine(ShrinkWindow());
            yield return new WaitForSeconds(0.02f);
            Debug.Log("Here. GetButtonDown Select : " + isSOPArcade.ToString());
            if (isSOPArcade)
            {
                sopPlayerScript.gamePaused = false;
                Debug.Log("SOP Unpause.... GetButtonDown(Select)");
            }
            StartCoroutine(DestroyWindow());
        }
        // Only a confirm press (B button or B key) gets past this point; the index checks below
        // are separate ifs, not else-ifs.
        if (!(InControlMapper.GetButtonDown("B") || Input.GetKeyDown(KeyCode.B)))
        {
            yield break;
        }
        GameObject gO = null;
        if (currentNameChrIndex == 1)
        {
            StartCoroutine(ShrinkWindow());
            yield return new WaitForSeconds(0.02f);
            if (isSOPArcade)
            {
                sopPlayerScript.gamePaused = false;
                Debug.Log("SOP Unpause.... currentNameChrIndex == 1");
            }
            StartCoroutine(DestroyWindow());
        }
        if (currentNameChrIndex == 2 && disableIdolRoomReturn)
        {
            GetComponent<AudioSource>().PlayOneShot(Snd_Cancel);
        }
        // Time is restored before spawning because this window is destroyed at the end of the
        // block without going through ShrinkWindow.
        if (currentNameChrIndex == 2 && !disableIdolRoomReturn)
        {
            Time.timeScale = 1f;
            if (!isSOPArcade)
            {
                gO = Instantiate(pauseSubMenuObj, new Vector3(GameObject.FindGameObjectWithTag("tk2dCamera").transform.position.x, GameObject.FindGameObjectWithTag("tk2dCamera").transform.position.y + 1.25f, -24.5f), Quaternion.Euler(270f, 0f, 0f));
                gO.SendMessage("StartPauseSubMenu", true);
                MainGameScript.QueSound("EnemyHit");
            }
            // SOP scenes spawn the sub menu near their own camera (MainCamera or soptk2dCamera).
            // They then override its scale and position with fixed values per scene; the
            // tk2dCamera branch above is skipped for them.
            if (SceneIDScript.GetSceneFileName() == "sopNewRound1" || SceneIDScript.GetSceneFileName() == "sopTitleScene")
            {
                if (SceneIDScript.GetSceneFileName() == "sopTitleScene")
                {
                    gO = Instantiate(pauseSubMenuObj, new Vector3(GameObject.FindGameObjectWithTag("MainCamera").transform.position.x, GameObject.FindGameObjectWithTag("MainCamera").transform.position.y + 1.25f, -24.5f), Quaternion.Euler(270f, 0f, 0f));
                    Vector3 vector = gO.transform.localScale;
                    vector.x = 1.091f;
                    gO.transform.localScale = vector;
                    Vector3 vector2 = gO.transform.localScale;
                    vector2.y = 0.313f;
                    gO.transform.localScale = vector2;
                    Vector3 vector3 = gO.transform.localScale;
                    vector3.z = 0.734f;
                    gO.transform.localScale = vector3;
                    Vector3 vector4 = gO.transform.position;
                    vector4.x = 7f;
                    gO.transform.position = vector4;
                    Vector3 vector5 = gO.transform.position;
                    vector5.y = 208.7f;
                    gO.transform.position = vector5;
                    Vector3 vector6 = gO.transform.position;
                    vector6.z = -104.45f;
                    gO.transform.position = vector6;
                    gO.SendMessage("StartPauseSubMenu", true);
                }
                if (SceneIDScript.GetSceneFileName() == "sopNewRound1")
                {
                    gO = Instantiate(pauseSubMenuObj, new Vector3(GameObject.FindGameObjectWithTag("soptk2dCamera").transform.position.x, GameObject.FindGameObjectWithTag("soptk2dCamera").transform.position.y + 1.25f, -24.5f), Quaternion.Euler(270f, 0f, 0f));
                    Vector3 vector7 = gO.transform.localScale;
                    vector7.x = 3.2f;
                    gO.transform.localScale = vector7;
                    Vector3 vector8 = gO.transform.localScale;
                    vector8.y = 0.92f;
                    gO.transform.localScale = vector8;
                    Vector3 vector9 = gO.transform.localScale;
                    vector9.z = 2.153f;
                    gO.transform.localScale = vector9;
                    Vector3 vector10 = gO.transform.position;
                    vector10.x = 6.5f;
                    gO.transform.position = vector10;
                    Vector3 vector11 = gO.transform.position;
                    vector11.y = 12.2f;
                    gO.transform.position = vector11;
                    Vector3 vector12 = gO.transform.position;
                    vector12.z = -7.1f;
                    gO.transform.position = vector12;
                    gO.SendMessage("StartPauseSubMenu", true);
                }
            }
            // Destroyed at once, skipping the shrink animation and DestroyWindow.
            UnityEngine.Object.Destroy(((UnityEngine.Component)this).gameObject);
        }
        if (currentNameChrIndex == 3)
        {
            Time.timeScale = 1f;
            MainGameScript.QueSound("EnemyHit");
            // Same prefab as item 2, sent SetIsRtnToTitle before StartPauseSubMenu.
            gO = Instantiate(pauseSubMenuObj, new Vector3(GameObject.FindGameObjectWithTag("tk2dCamera").transform.position.x, GameObject.FindGameObjectWithTag("tk2dCamera").transform.position.y + 1.25f, -24.5f), Quaternion.Euler(270f, 0f, 0f));
            gO.SendMessage("SetIsRtnToTitle", true);
            gO.SendMessage("StartPauseSubMenu", true);
            UnityEngine.Object.Destroy(((UnityEngine.Component)this).gameObject);
        }
        // Item 4 acts only while allowDesktopExit is true; otherwise confirming it does nothing.
        if (currentNameChrIndex == 4 && allowDesktopExit)
        {
            Time.timeScale = 1f;
            MainGameScript.QueSound("EnemyHit");
            gO = Instantiate(pauseSubMenuObj, new Vector3(GameObject.FindGameObjectWithTag("tk2dCamera").transform.position.x, GameObject.FindGameObjectWithTag("tk2dCamera").transform.position.y + 1.25f, -24.5f), Quaternion.Euler(270f, 0f, 0f));
            gO.SendMessage("SetIsRtnToDesktop", true);
            gO.SendMessage("StartPauseSubMenu", true);
            UnityEngine.Object.Destroy(((UnityEngine.Component)this).gameObject);
        }
        // debugMenuObj is the prefab loaded in Start; this item acts only when allowDebug is true.
        if (currentNameChrIndex == 5 && allowDebug)
        {
            Time.timeScale = 1f;
            Instantiate(debugMenuObj, new Vector3(GameObject.FindGameObjectWithTag("tk2dCamera").transform.position.x, GameObject.FindGameObjectWithTag("tk2dCamera").transform.position.y + 1.25f, -24.5f), Quaternion.Euler(270f, 0f, 0f));
            UnityEngine.Object.Destroy(((UnityEngine.Component)this).gameObject);
        }
        // Checked by value, so it fires for whichever slot SetPauseMenuTextColors gave CONTROL
        // SETUP. With debug and desktop both disabled that slot is 4, and the item-4 branch above
        // is skipped because allowDesktopExit is false.
        if (currentNameChrIndex == controlSetupIndex)
        {
            Time.timeScale = 1f;
            Instantiate(controlMenuObj, new Vector3(GameObject.FindGameObjectWithTag("tk2dCamera").transform.position.x, GameObject.FindGameObjectWithTag("tk2dCamera").transform.position.y + 1.25f, -24.5f), Quaternion.Euler(270f, 0f, 0f));
            UnityEngine.Object.Destroy(((UnityEngine.Component)this).gameObject);
        }
    }

    /// <summary>
    /// Besides greying item 2, this decides which items exist, blanks the text of removed ones and
    /// places CONTROL SETUP. Example: non-SOP with allowDebug false and allowDesktopExit true gives
    /// 5, minus 1 for debug = 4, plus 1 = 5, so CONTROL SETUP replaces item 5's text and
    /// controlSetupIndex is 5.
    /// </summary>
    public virtual void SetPauseMenuTextColors()
    {
        maxMenuItemIndex = 5;
        if (isSOPArcade)
        {
            maxMenuItemIndex = 2;
        }
        GameObject[] array;
        int i;
        // Item 2 is disabled in StatueRoom, and in Temple1-1 while the per-profile PlayerPrefs key
        // "<profile>_EventCalendarNowBroken" is 0 (GetInt also returns 0 when the key is missing).
        if (SceneIDScript.GetSceneFileName() == "StatueRoom" || ((((string)SceneIDScript.GetSceneFileName() == "Temple1-1") && PlayerPrefs.GetInt(MainGameScript.CurrentProfileIndex + "_EventCalendarNowBroken") == 0)))
        {
            disableIdolRoomReturn = true;
            i = 0;
            array = GameObject.FindGameObjectsWithTag("NameEntryChr");
            for (; i < ((Array)array).Length; i++)
            {
                if (array[i].GetComponent<NameEntryChrScript>().chrOrder == 2)
                {
                    // Sets the red, green and blue channels of item 2's text to 0.25 and leaves
                    // alpha unchanged.
                    Color color = ((TextMesh)((Component)array[i].GetComponent<NameEntryChrScript>()).GetComponent(typeof(TextMesh))).color;
                    color.r = 0.25f;
                    ((TextMesh)((Component)array[i].GetComponent<NameEntryChrScript>()).GetComponent(typeof(TextMesh))).color = color;
                    Color color2 = ((TextMesh)((Component)array[i].GetComponent<NameEntryChrScript>()).GetComponent(typeof(TextMesh))).color;
                    color2.g = 0.25f;
                    ((TextMesh)((Component)array[i].GetComponent<NameEntryChrScript>()).GetComponent(typeof(TextMesh))).color = color2;
                    Color color3 = ((TextMesh)((Component)array[i].GetComponent<NameEntryChrScript>()).GetComponent(typeof(TextMesh))).color;
                    color3.b = 0.25f;
                    ((TextMesh)((Component)array[i].GetComponent<NameEntryChrScript>()).GetComponent(typeof(TextMesh))).color = color3;
                }
            }
        }
        // Each removal lowers the count and blanks that item's text; its object stays in the
        // scene.
        if (!allowDebug && !isSOPArcade)
        {
            maxMenuItemIndex--;
            i = 0;
            array = GameObject.FindGameObjectsWithTag("NameEntryChr");
            for (; i < ((Array)array).Length; i++)
            {
                if (array[i].GetComponent<NameEntryChrScript>().chrOrder == 5)
                {
                    ((TextMesh)((Component)array[i].GetComponent<NameEntryChrScript>()).GetComponent(typeof(TextMesh))).text = string.Empty;
                }
            }
        }
        if (!allowDesktopExit && !isSOPArcade)
        {
            maxMenuItemIndex--;
            i = 0;
            array = GameObject.FindGameObjectsWithTag("NameEntryChr");
            for (; i < ((Array)array).Length; i++)
            {
                if (array[i].GetComponent<NameEntryChrScript>().chrOrder == 4)
                {
                    ((TextMesh)((Component)array[i].GetComponent<NameEntryChrScript>()).GetComponent(typeof(TextMesh))).text = string.Empty;
                }
            }
            // With debug allowed, the debug item keeps slot 5, so the count goes 5 -> 4 -> 5 and
            // CONTROL SETUP then becomes 6.
            if (allowDebug)
            {
                maxMenuItemIndex++;
            }
        }
        // CONTROL SETUP takes the slot after the last counted item and overwrites any text blanked
        // there.
        if (!isSOPArcade)
        {
            maxMenuItemIndex++;
            controlSetupIndex = maxMenuItemIndex;
            i = 0;
            array = GameObject.FindGameObjectsWithTag("NameEntryChr");
            for (; i < ((Array)array).Length; i++)
            {
                if (array[i].GetComponent<NameEntryChrScript>().chrOrder == (int)maxMenuItemIndex)
                {
                    ((TextMesh)((Component)array[i].GetComponent<NameEntryChrScript>()).GetComponent(typeof(TextMesh))).text = "CONTROL SETUP";
                }
            }
        }
        if (!isSOPArcade)
        {
            return;
        }
        // SOP keeps only items 1 and 2 (max 2), so slots 3 to 5 are blanked.
        i = 0;
        array = GameObject.FindGameObjectsWithTag("NameEntryChr");
        for (; i < ((Array)array).Length; i++)
        {
            if (array[i].GetComponent<NameEntryChrScript>().chrOrder == 3 || array[i].GetComponent<NameEntryChrScript>().chrOrder == 4 || array[i].GetComponent<NameEntryChrScript>().chrOrder == 5)
            {
                ((TextMesh)((Component)array[i].GetComponent<NameEntryChrScript>()).GetComponent(typeof(TextMesh))).text = string.Empty;
            }
        }
    }
    
    

    /// <summary>
    /// Moves the cursor to the item with the given chrOrder, offset left of and below its
    /// ChrPosX/ChrPosY. If no item matches, the cursor stays where it is.
    /// </summary>
    public virtual void selectNameChrByIndex(int tmpIndex)
    {
        GameObject[] array = GameObject.FindGameObjectsWithTag("NameEntryChr");
        int i = 0;
        for (int num = ((Array)array).Length; i < num; i++)
        {
            if (array[i].GetComponent<NameEntryChrScript>().chrOrder == tmpIndex)
            {
                // Offsets are -0.3/-0.45 in most scenes and -0.1/-0.15 in sopTitleScene.
                if (!(((string)SceneIDScript._thisSceneFileName) == "sopTitleScene"))
                {
                    Vector3 vector = nameSelectorCursorLeftObj.transform.position;
                    vector.x = array[i].GetComponent<NameEntryChrScript>().ChrPosX + -0.3f;
                    nameSelectorCursorLeftObj.transform.position = vector;
                    Vector3 vector2 = nameSelectorCursorLeftObj.transform.position;
                    vector2.y = array[i].GetComponent<NameEntryChrScript>().ChrPosY - 0.45f;
                    nameSelectorCursorLeftObj.transform.position = vector2;
                }
                else
                {
                    Vector3 vector3 = nameSelectorCursorLeftObj.transform.position;
                    vector3.x = array[i].GetComponent<NameEntryChrScript>().ChrPosX + -0.1f;
                    nameSelectorCursorLeftObj.transform.position = vector3;
                    Vector3 vector4 = nameSelectorCursorLeftObj.transform.position;
                    vector4.y = array[i].GetComponent<NameEntryChrScript>().ChrPosY - 0.15f;
                    nameSelectorCursorLeftObj.transform.position = vector4;
                }
            }
            // For index 28 the default offsets are applied again after the branch above, so in
            // sopTitleScene item 28 still ends at -0.3/-0.45.
            if (array[i].GetComponent<NameEntryChrScript>().chrOrder == tmpIndex && tmpIndex == 28)
            {
                Vector3 vector5 = nameSelectorCursorLeftObj.transform.position;
                vector5.x = array[i].GetComponent<NameEntryChrScript>().ChrPosX + -0.3f;
                nameSelectorCursorLeftObj.transform.position = vector5;
                Vector3 vector6 = nameSelectorCursorLeftObj.transform.position;
                vector6.y = array[i].GetComponent<NameEntryChrScript>().ChrPosY - 0.45f;
                nameSelectorCursorLeftObj.transform.position = vector6;
            }
        }
    }
    
    

    public virtual IEnumerator ShrinkWindow()
    {
        int i = default(int);
        // Switching mode here stops the ScanForInput coroutines started on later frames from
        // reading input.
        mode = "Shink";
        // Normal time is restored before any wait, so the waits here and in the callers run in
        // real time.
        Time.timeScale = 1f;
        if (!isSOPArcade)
        {
            BGMManagerScript.UnpauseSong();
        }
        else if (((string)SceneIDScript._thisSceneFileName) == "sopTitleScene")
        {
            ((sopTitleScreenScript)GameObject.FindGameObjectWithTag("sopMainGameLoopObj").GetComponent(typeof(sopTitleScreenScript))).PauseSong(false);
            BGMManagerScript.UnpauseSong();
        }
        else
        {
            BGMManagerScript.UnpauseSong();
        }
        i = 0;
        // Three steps (i = 0, 1, 2), each taking 0.5 off the x scale and 0.2 off the z scale, with
        // at least a frame between them. For example, x 3 ends at 1.5.
        while (i <= 2)
        {
            float num = base.transform.localScale.x - 0.5f;
            Vector3 vector = base.transform.localScale;
            vector.x = num;
            base.transform.localScale = vector;
            float num2 = base.transform.localScale.z - 0.2f;
            Vector3 vector2 = base.transform.localScale;
            vector2.z = num2;
            base.transform.localScale = vector2;
            yield return new WaitForSeconds(0.001f);
            i++;
        }
        // Finally moves the window to z 9999. It stays there in "Shink" mode until DestroyWindow
        // removes it.
        int x = 9999;
        Vector3 x2 = base.transform.position;
        x2.z = x;
        base.transform.position = x2;
    }
    
    

    /// <summary>
    /// Clears the pause flag of whichever player class matches the scene type.
    /// </summary>
    public virtual void DisableGamePausedFlag()
    {
        if (!isSOPArcade)
        {
            PlayerScript.gamePaused = false;
        }
        else
        {
            sopPlayerScript.gamePaused = false;
        }
    }
    
    

    /// <summary>
    /// Clears the pause flag before the 0.01 s wait, then destroys the object. Callers start it
    /// after ShrinkWindow has already set timeScale back to 1.
    /// </summary>
    public virtual IEnumerator DestroyWindow()
    {
        DisableGamePausedFlag();
        yield return new WaitForSeconds(0.01f);
        UnityEngine.Object.Destroy(((UnityEngine.Component)this).gameObject);
    }

    public virtual void Main()
    {
    }
}
