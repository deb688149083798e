/*
 * Drives the profile select scene: it shows three save slots read from PlayerPrefs and
 * MainGameScript, and lets the player load, delete or create a profile. Start sets up the screen,
 * fills the stats for the slot remembered by MainGameScript and, after one second, turns on input
 * scanning. From then on Update starts ScanForUserInput every frame, which acts according to the
 * string currentMode ("Main", "DeleteConfirm" or "Name"). switchScreen moves the camera between
 * the slot list and the name entry grid. Loading, deleting and finishing a name all leave the
 * scene, either by loading another level or by reloading "ProfileSelect".
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
 
[System.Serializable]
public class ProfileSelectScript : MonoBehaviour {
	
    public InControlMapper inControlMapper;
	
	public GameObject SelectCursorObj;
	/// <summary>
	/// Slot number of the highlighted profile, kept between 1 and 3 by the Up/Down handlers; it
	/// also picks the PlayerPrefs key prefix, as in "2_profileName".
	/// </summary>
	public int CurrentProfileNbrSelected = 0;
	/// <summary>
	/// Filled by LoadAndDisplayCurrentSelectedPlayerProfile; the B handler in Main mode tests it to
	/// choose between loading the profile and starting name entry.
	/// </summary>
	public string CurrentProfileNameSelected;
	/// <summary>
	/// One of "Main", "DeleteConfirm" or "Name"; ScanForUserInput tests it with separate ifs, so a
	/// mode set in one block can be seen by a later block in the same call.
	/// </summary>
	public string currentMode;
	public GameObject nameSelectorCursorLeftObj;
	public GameObject nameSelectorCursorRightObj;
	
	/// <summary>
	/// Position in the name entry grid, from 1 to 28 while the player is moving; switchScreen holds
	/// it at 0 for 0.3 seconds after entering name entry.
	/// </summary>
	public int currentNameChrIndex;
	
	public GameObject nameEntryObj;
	/// <summary>
	/// The name being typed; LoadAndDisplayCurrentSelectedPlayerProfile overwrites it with the
	/// stored name, and switchScreen("Name") clears it.
	/// </summary>
	public string nameEntryString;
	/// <summary>
	/// Start sets this to 10; addCurrentChrToName adds no character once the name reaches this
	/// length.
	/// </summary>
	public int nameStringMaxLength;
	
	/// <summary>
	/// Set true when A is released and false after each A press in name entry, so holding A removes
	/// only one character.
	/// </summary>
	public bool wasKey_A_UpDetected;
	/// <summary>
	/// Start sets this true and CheckForKeyUpRelease sets it true again; no code in this file sets
	/// it false.
	/// </summary>
	public bool wasKey_B_UpDetected;

	public GameObject SceneTitle_txt_1;
	public GameObject SceneTitle_txt_2;
	public GameObject SceneTitle_txt_3;
	public GameObject TorchCount_txt;
	public GameObject Cash_txt;
	public GameObject Necklace_txt;
	public GameObject BlueDiamond_txt;
	public GameObject YellowDiamond_txt;
	
	/// <summary>
	/// Start creates 16 entries; only indices 1 to 15 are ever written, and index 0 is left unused.
	/// </summary>
	public int[] InventorySlot;
	
	public GameObject InvSprite1;
	public GameObject InvSprite2;
	public GameObject InvSprite3;
	public GameObject InvSprite4;
	public GameObject InvSprite5;
	public GameObject InvSprite6;
	public GameObject InvSprite7;
	public GameObject InvSprite8;
	public GameObject InvSprite9;
	public GameObject InvSprite10;
	
	public GameObject relicSprite1;
	public GameObject relicSprite2;
	public GameObject relicSprite3;
	public GameObject relicSprite4;
	public GameObject relicSprite5;
	public GameObject relicSprite6;
	public GameObject relicSprite7;
	public GameObject relicSprite8;
	public GameObject relicSprite9;
	public GameObject relicSprite10;
	public GameObject relicSprite11;
	public GameObject relicSprite12;
	
	public GameObject weaponSprite1;
	public GameObject weaponSprite2;
	public GameObject weaponSprite3;
	
	public GameObject heartSprite1;
	public GameObject heartSprite2;
	public GameObject heartSprite3;
	public GameObject heartSprite4;
	public GameObject heartSprite5;
	public GameObject heartSprite6;
	
	public GameObject statueSprite1;
	public GameObject statueSprite2;
	public GameObject statueSprite3;
	public GameObject statueSprite4;
	public GameObject statueSprite5;
	public GameObject statueSprite6;
	public GameObject statueSprite7;
	
	public GameObject CutSceneScreenFade_BlackPlane;
	
	public GameObject ConfirmDeleteDialogueBox;
	public GameObject ConfirmDeleteSelectorSprite;
	/// <summary>
	/// True means the selector rests on the confirm side (x 8.6) of the delete dialog, false on the
	/// cancel side (x 4.6).
	/// </summary>
	public bool ConfirmDeleteState = false; // type : true/false
	
	public GameObject SavingNotificationObj;
	
	public static LevelCompleteFlag[] LevelCompleteFlagDataArray;
	
	/// <summary>
	/// Update does nothing while this is false: it is false until one second into Start, and
	/// ShowControllerSetup sets it back to false.
	/// </summary>
	public bool AllowInputScan;
	
	public AudioClip Snd_Menu_Move;
	public AudioClip Snd_Menu_Cancel;
	public AudioClip Snd_Menu_Decision;
	public AudioClip Snd_Menu_Delete;
	public AudioClip Snd_Menu_Click;
	
	/// <summary>
	/// Start assigns this and the four setup positions below from fixed values, so values set in
	/// the Inspector are overwritten.
	/// </summary>
	public Vector3 CameraOriginalPos;
	public Vector3 ControllerSetupPos;
	public Vector3 ControllerSetupPos_Xbox360;
	public Vector3 ControllerSetupPos_Switch;
	public Vector3 ControllerSetupPos_XboxOne;
	
	public GameObject ControlType;
	
    public GameObject txtSelectProfile;
    public GameObject txtConfirmBack;
	
	public IEnumerator Start(){
    
        // The static Init is called in addition to creating an instance; all button queries below
        // use the static methods.
        inControlMapper = new InControlMapper();
        InControlMapper.Init();
        
        txtSelectProfile.GetComponent<Renderer>().enabled = false;
        txtConfirmBack.GetComponent<Renderer>().enabled = false;
		
		// Sized 16 so that inventory positions 1 to 15 can be used as indices directly.
		InventorySlot = new int[16];
		
		CurrentProfileNameSelected = "";
		
		// The wait below holds Start here, with no yield inside the loop, until
		// MainGameScript.ResetGameSaveDataInProgress reads false.
		MainGameScript.CheckForExistingProfileData();
		
		while(MainGameScript.ResetGameSaveDataInProgress){
			Debug.Log("Waiting for Initial Game Save Data Create to finish.....");
		}
		
		
		CurrentProfileNbrSelected = MainGameScript.GetCurrentProfileIndex();
		
		// SET UP SELECT CURSOR
		float tmpNewCursorPosY = SelectCursorObj.transform.position.y;
		// Slots are 4 units apart and the cursor's scene position is treated as slot 1: with slot
		// 3 remembered, it moves down (3-1)*4 = 8 units.
		tmpNewCursorPosY = (SelectCursorObj.transform.position.y)-((CurrentProfileNbrSelected-1)*4);
		Vector3 tmpVec = SelectCursorObj.transform.position;
		tmpVec.y = tmpNewCursorPosY;
		SelectCursorObj.transform.position = tmpVec;
		
		MainGameScript.CurrentProfileIndex = CurrentProfileNbrSelected;
		
		
		
		currentMode = "Main";
		
		ConfirmDeleteState = false;
		
		currentNameChrIndex = 1;
		nameEntryString = "";
		
		// Both release flags start true, so the first A or B press in name entry counts without a
		// release having been seen first.
		wasKey_A_UpDetected = true;
		wasKey_B_UpDetected = true;
		StartCoroutine(switchScreen(currentMode));
		
		nameStringMaxLength = 10;
		
		// Index 0 is not cleared here and keeps its default of 0.
		InventorySlot[1] = 0;
		InventorySlot[2] = 0;
		InventorySlot[3] = 0;
		InventorySlot[4] = 0;
		InventorySlot[5] = 0;
		InventorySlot[6] = 0;
		InventorySlot[7] = 0;
		InventorySlot[8] = 0;
		InventorySlot[9] = 0;
		InventorySlot[10] = 0;
		InventorySlot[11] = 0;
		InventorySlot[12] = 0;
		InventorySlot[13] = 0;
		InventorySlot[14] = 0;
		InventorySlot[15] = 0;
		
		// The weapon, heart and statue sprites start hidden; the Load methods reached from
		// LoadAndDisplayCurrentSelectedPlayerProfile switch on the ones the profile has.
		weaponSprite1.GetComponent<Renderer>().enabled = false;
		weaponSprite2.GetComponent<Renderer>().enabled = false;
		weaponSprite3.GetComponent<Renderer>().enabled = false;
		
		heartSprite1.GetComponent<Renderer>().enabled = false;
		heartSprite2.GetComponent<Renderer>().enabled = false;
		heartSprite3.GetComponent<Renderer>().enabled = false;
		heartSprite4.GetComponent<Renderer>().enabled = false;
		heartSprite5.GetComponent<Renderer>().enabled = false;
		heartSprite6.GetComponent<Renderer>().enabled = false;
		
		statueSprite1.GetComponent<Renderer>().enabled = false;
		statueSprite2.GetComponent<Renderer>().enabled = false;
		statueSprite3.GetComponent<Renderer>().enabled = false;
		statueSprite4.GetComponent<Renderer>().enabled = false;
		statueSprite5.GetComponent<Renderer>().enabled = false;
		statueSprite6.GetComponent<Renderer>().enabled = false;
		statueSprite7.GetComponent<Renderer>().enabled = false;
		
		ControlType = GameObject.FindGameObjectWithTag("ControlTypeObj");
		
		GameObject.FindGameObjectWithTag("LoadingTxt").GetComponent<Renderer>().enabled = false;
		CutSceneScreenFade_BlackPlane.GetComponent<Renderer>().enabled = false;
		
		
		
		
		// Depth 100 parks the delete dialog; the Y handler moves it to -15, nearer the camera at z
		// -30.45, to show it.
		float tmpCamZdef = 100;
		Vector3 tmpConfirmDlgPos = ConfirmDeleteDialogueBox.transform.position;
		tmpConfirmDlgPos.z = tmpCamZdef;
		ConfirmDeleteDialogueBox.transform.position = tmpConfirmDlgPos;
		
		
		// check for savegame Level Complete Data and setup static LevelCompleteFlagDataArray
		
		// Init Static LevelCompleteFlagDataArray on Start
		MainGameScript.InitLevelCompleteFlagDataArray();
		
		// Check for Existing Profile Level Complete Data
		MainGameScript.LoadLevelCompleteFlagsFromPlayerPrefs(CurrentProfileNbrSelected);
		
		LoadAndDisplayCurrentSelectedPlayerProfile();
		
		
		CameraOriginalPos = new Vector3(7.000f,11.840f,-30.45f);
		
		ControllerSetupPos_Switch = new Vector3(-49.200f,-49.300f,-30.45f);
		ControllerSetupPos_Xbox360 = new Vector3(-49.200f,-92.000f,-30.45f);
		ControllerSetupPos_XboxOne = new Vector3(-49.200f,-134.100f,-30.45f);
		// ShowControllerSetup uses this position, so the Xbox 360 layout is the one shown unless
		// this field is changed.
		ControllerSetupPos = ControllerSetupPos_Xbox360;
		
		GameObject.FindGameObjectWithTag("tk2dCamera").transform.position = CameraOriginalPos;
		
		// Input stays off for this one-second wait, so presses made while the scene is appearing
		// are ignored.
		yield return new WaitForSeconds(1.0f);
		
		AllowInputScan = true;
		Debug.Log("Profile Select Start()");
		
		// The hint text takes button labels from ControllerTypeScript, which is found by the
		// "ControlTypeObj" tag, so it matches the controller type in use.
		txtSelectProfile.GetComponent<TextMesh>().text = ControlType.GetComponent<ControllerTypeScript>().GetTxt(cButton.B) +" CONFIRM  :  "+ ControlType.GetComponent<ControllerTypeScript>().GetTxt(cButton.Y) +" DELETE PROFILE" ;
        txtConfirmBack.GetComponent<TextMesh>().text = ControlType.GetComponent<ControllerTypeScript>().GetTxt(cButton.B) +" CONFIRM  :  "+ ControlType.GetComponent<ControllerTypeScript>().GetTxt(cButton.A) +" BACK" ;
        
        // 20 steps of 0.05 alpha at 0.075 seconds each fade the hints in over about 1.5 seconds;
        // the renderers are turned on after the first wait, while alpha is still 0.
        for(float i=0f;i<1f;i+=0.05f){
        	Color tmpSelectColor = txtSelectProfile.GetComponent<Renderer>().material.color;
        	tmpSelectColor.a = i;
        	txtSelectProfile.GetComponent<Renderer>().material.color = tmpSelectColor;
        	Color tmpBackColor = txtConfirmBack.GetComponent<Renderer>().material.color;
        	tmpBackColor.a = i;
	        txtConfirmBack.GetComponent<Renderer>().material.color = tmpBackColor;
	        yield return new WaitForSeconds(0.075f);
	        txtSelectProfile.GetComponent<Renderer>().enabled = true;
		    txtConfirmBack.GetComponent<Renderer>().enabled = true;
        }
        
        // Float steps of 0.05 stop near 0.95, so alpha is set to exactly 1 after the loop.
        Color tmpSelectColorEnd = txtSelectProfile.GetComponent<Renderer>().material.color;
        tmpSelectColorEnd.a = 1;
        txtSelectProfile.GetComponent<Renderer>().material.color = tmpSelectColorEnd;
        Color tmpBackColorEnd = txtConfirmBack.GetComponent<Renderer>().material.color;
        tmpBackColorEnd.a = 1;
        txtConfirmBack.GetComponent<Renderer>().material.color = tmpBackColorEnd;
        
        
	}

	
	/////////////////////
	//                 //
	// SCAN FOR INPUT  //
	//                 //
	/////////////////////
	
	public void Update(){
	
		// A new ScanForUserInput coroutine starts every frame; it runs at once up to its first
		// yield, so presses are handled in the frame they happen, and only the load and delete
		// branches keep running past a wait.
		if(AllowInputScan){
			CheckForKeyUpRelease();
			StartCoroutine(ScanForUserInput());
		}
		
	}
	
	/// <summary>
	/// Records button releases before ScanForUserInput reads the flags in the same frame.
	/// </summary>
	public void CheckForKeyUpRelease(){
	
		if(InControlMapper.GetButtonUp("B")){
			
			wasKey_B_UpDetected = true;
		}
		
		// The keyboard A key also counts as a release here, matching the A handling in name entry.
		if(InControlMapper.GetButtonUp("A") || Input.GetKeyUp(KeyCode.A)){
			
			wasKey_A_UpDetected = true;
		}
		
	}
	
	public IEnumerator ScanForUserInput(){
	
		// Any index of 0 or below is raised to 1 before it is used to build PlayerPrefs keys.
		if(MainGameScript.CurrentProfileIndex <= 0){
			MainGameScript.CurrentProfileIndex = 1;
		}
		
		if(currentMode=="Main"){
		
			// While in Main mode the parked delete dialog follows the cursor every frame, 0.5
			// units above it, so it is beside the right slot when Y raises it.
			var tmpCurrentY = SelectCursorObj.transform.position.y+0.5f;
			var tmpConfirmDlgPos = ConfirmDeleteDialogueBox.transform.position;
			tmpConfirmDlgPos.y = tmpCurrentY;
			ConfirmDeleteDialogueBox.transform.position = tmpConfirmDlgPos;
	
			if(InControlMapper.GetButtonDown("Down")){
				// Select Next/Move Select Cursor Down
				CurrentProfileNbrSelected = CurrentProfileNbrSelected+1;
				// The cursor moves first and is moved back if the limit is passed: on slot 3, Down
				// gives 4, which is set back to 3 and the cursor returns by 4 units, so nothing
				// moves.
				float tmpNewCursorPosY = SelectCursorObj.transform.position.y - 4;
				
				var tmpVec = SelectCursorObj.transform.position;
				tmpVec.y = tmpNewCursorPosY;
				SelectCursorObj.transform.position = tmpVec;
				if(CurrentProfileNbrSelected > 3){
					CurrentProfileNbrSelected = 3;
					tmpNewCursorPosY = SelectCursorObj.transform.position.y + 4;
					tmpVec = SelectCursorObj.transform.position;
					tmpVec.y = tmpNewCursorPosY;
					SelectCursorObj.transform.position = tmpVec;
				}
				MainGameScript.CurrentProfileIndex = CurrentProfileNbrSelected;
				// This read is overwritten at once by LoadAndDisplayCurrentSelectedPlayerProfile,
				// which sets the same field from the same key.
				CurrentProfileNameSelected = PlayerPrefs.GetString(CurrentProfileNbrSelected +"_profileName");
				LoadAndDisplayCurrentSelectedPlayerProfile();
				
				GetComponent<AudioSource>().PlayOneShot(Snd_Menu_Click);
				
			}else if(InControlMapper.GetButtonDown("Up")){
				// Select Next/Move Select Cursor Up
				CurrentProfileNbrSelected = CurrentProfileNbrSelected-1;
				float tmpNewCursorPosY = SelectCursorObj.transform.position.y + 4;
				
				var tmpVec = SelectCursorObj.transform.position;
				tmpVec.y = tmpNewCursorPosY;
				SelectCursorObj.transform.position = tmpVec;
				// Mirror of the Down case: on slot 1, Up gives 0, which is set back to 1 and the
				// cursor returns to where it was.
				if(CurrentProfileNbrSelected < 1){
					CurrentProfileNbrSelected = 1;
					tmpNewCursorPosY = SelectCursorObj.transform.position.y - 4;
					tmpVec = SelectCursorObj.transform.position;
					tmpVec.y = tmpNewCursorPosY;
					SelectCursorObj.transform.position = tmpVec;
				}
				MainGameScript.CurrentProfileIndex = CurrentProfileNbrSelected;
				CurrentProfileNameSelected = PlayerPrefs.GetString(CurrentProfileNbrSelected +"_profileName");
				LoadAndDisplayCurrentSelectedPlayerProfile();
				
				GetComponent<AudioSource>().PlayOneShot(Snd_Menu_Click);
				
			}else if(InControlMapper.GetButtonDown("B") || Input.GetButtonDown("Jump") || Input.GetKeyDown(KeyCode.B)){
				// OK
				// Load Selected Profile
				Debug.Log("CurrentProfileNameSelected : " + CurrentProfileNameSelected);
				// A slot counts as empty when its name is empty or exactly "EMPTY" followed by
				// four spaces; any other name loads the profile.
				if( CurrentProfileNameSelected.Length > 0 && CurrentProfileNameSelected != "EMPTY    " && CurrentProfileNameSelected != ""){
					Debug.Log("Profile Load Level for index : " + CurrentProfileNbrSelected + " FILENAME: "+ MainGameScript.GetCurrentCPOwnerSceneFileName(CurrentProfileNbrSelected));
					
					// Saving the index before the scene changes lets the next scene read which
					// profile is active.
					MainGameScript.SaveCurrentProfileIndex(CurrentProfileNbrSelected);
					
					GetComponent<AudioSource>().PlayOneShot(Snd_Menu_Decision);
					FadeOutScreen();
					
					GameObject.FindGameObjectWithTag("LoadingTxt").GetComponent<Renderer>().enabled = true;
					
					// GetInt returns 0 for a key that is not set, so a profile without this event
					// key takes the new game path: controller setup, then "OpeningStory".
					if(PlayerPrefs.GetInt(MainGameScript.CurrentProfileIndex +"_EventNewGameStartedHaadEvent") == 0){
						
						yield return new WaitForSeconds(1f);
						// The black plane from FadeOutScreen is hidden again so that the
						// controller setup screen can be seen during the 7 seconds.
						CutSceneScreenFade_BlackPlane.GetComponent<Renderer>().enabled = false;
						ShowControllerSetup();
						//Show Controller Select Setup
						yield return new WaitForSeconds(7.0f);
						Application.LoadLevel("OpeningStory");
						
					}else{
						//Load Level
						MainGameScript.LoadLevel( MainGameScript.GetCurrentCPOwnerSceneFileName(CurrentProfileNbrSelected) , false, false );
					}
				}else{
					// No Profile name saved so trigger START NEW GAME
					currentMode = "Name";
					// The Name block below runs later in this same call with the same B press;
					// switchScreen has already set the grid index to 0 for that reason.
					StartCoroutine(switchScreen(currentMode));
				}
				
			}else if(InControlMapper.GetButtonDown("Y") || Input.GetKeyDown(KeyCode.Y)){
				// Move Delete Profle Confirm Dialog Box Up into view
				var tmpCamZabove = -15;
				// This reuses tmpConfirmDlgPos from above, so the y placed this frame is kept and
				// only the depth changes.
				tmpConfirmDlgPos = ConfirmDeleteDialogueBox.transform.position;
				
				tmpConfirmDlgPos.z = tmpCamZabove;
				ConfirmDeleteDialogueBox.transform.position = tmpConfirmDlgPos;
				
				currentMode = "DeleteConfirm";
				
				GetComponent<AudioSource>().PlayOneShot(Snd_Menu_Click);
				
			}
		
		}
		
		
		
		// The Y press that opened the dialog is not Left, Right or B, so nothing happens here in
		// that same frame.
		if(currentMode=="DeleteConfirm"){
		
			if(InControlMapper.GetButtonDown("Left")){
				
				ConfirmDeleteState = false;
				
				float tmpSelecorDialogBoxSelectX = 4.6f;
				var tmpDlgBoxSelecorPos = ConfirmDeleteSelectorSprite.transform.position;
				tmpDlgBoxSelecorPos.x = tmpSelecorDialogBoxSelectX;
				ConfirmDeleteSelectorSprite.transform.position = tmpDlgBoxSelecorPos;
				
				// play cursor move sound fx
				GetComponent<AudioSource>().PlayOneShot(Snd_Menu_Move);
				
			}else if(InControlMapper.GetButtonDown("Right")){
				
				ConfirmDeleteState = true;
				
				float tmpSelecorDialogBoxSelectX = 8.6f;
				var tmpDlgBoxSelecorPos = ConfirmDeleteSelectorSprite.transform.position;
				tmpDlgBoxSelecorPos.x = tmpSelecorDialogBoxSelectX;
				ConfirmDeleteSelectorSprite.transform.position = tmpDlgBoxSelecorPos;
				
				// play cursor move sound fx
				GetComponent<AudioSource>().PlayOneShot(Snd_Menu_Move);
				
			}else if(InControlMapper.GetButtonDown("B") || Input.GetButtonDown("Jump") || Input.GetKeyDown(KeyCode.B)){
				
				// Confirming deletes the profile, waits 5 seconds and reloads the scene; input
				// scanning stays on and the mode stays "DeleteConfirm" during the wait.
				if(ConfirmDeleteState==true){
					// DELETE PROFILE NOW.
					
					StartCoroutine(SavingNotificationScript.ShowSavingNotificationAction());
					
					Debug.Log("DELETE PROFILE");
					// The profile is reset through MainGameScript with the "reset" argument; the
					// screen is refreshed by the scene reload below, not by reloading the stats
					// here.
					MainGameScript.ResetSaveProfile(CurrentProfileNbrSelected, "reset");
					// play cancel sound fx
					GetComponent<AudioSource>().PlayOneShot(Snd_Menu_Delete);
					
					yield return new WaitForSeconds(5.0f);
					Application.LoadLevel("ProfileSelect");
					
				}else{
					Debug.Log("EXIT DELETE");
					
					// restore default posture
					float tmpSelecorDialogBoxSelectX = 4.6f;
					var tmpDlgBoxSelecorPos = ConfirmDeleteSelectorSprite.transform.position;
					tmpDlgBoxSelecorPos.x = tmpSelecorDialogBoxSelectX;
					ConfirmDeleteSelectorSprite.transform.position = tmpDlgBoxSelecorPos;
					
					float tmpCamZdef = 100;
					var tmpConfirmDlgPos = ConfirmDeleteDialogueBox.transform.position;
					tmpConfirmDlgPos.z = tmpCamZdef;
					ConfirmDeleteDialogueBox.transform.position = tmpConfirmDlgPos;
					
					currentMode = "Main";
					
					// play cancel sound fx
					GetComponent<AudioSource>().PlayOneShot(Snd_Menu_Cancel);
				}
				
				
			}
			
		}
		

	
		if(currentMode=="Name"){
		
			if(InControlMapper.GetButtonDown("A") || Input.GetKeyDown(KeyCode.A)){
				// A removes the last character only when the A release flag is set; with an empty
				// name it returns to the slot list instead.
				if( (nameEntryString.Length>0) && wasKey_A_UpDetected==true){
					//REMOVE LAST CHR FROM STRING
					nameEntryString = nameEntryString.Substring(0,nameEntryString.Length-1);
					//Show Name String
					nameEntryObj.GetComponent<TextMesh>().text = nameEntryString + "_";
					// play cancel sound fx
					GetComponent<AudioSource>().PlayOneShot(Snd_Menu_Cancel);
					
				}else if((nameEntryString.Length<=0) && wasKey_B_UpDetected==true){
					//BACK TO MAIN SCREEN
					currentMode = "Main";
					StartCoroutine(switchScreen(currentMode));
					// play cancel sound fx
					GetComponent<AudioSource>().PlayOneShot(Snd_Menu_Cancel);
				}
				// Cleared after every A press, whichever branch ran, so the next removal needs A
				// to be released first.
				wasKey_A_UpDetected = false;
			}else if(InControlMapper.GetButtonDown("B") || Input.GetButtonDown("Jump") || Input.GetKeyDown(KeyCode.B)){
				
				// The field is passed as the argument; while it is 0 after switchScreen, only a
				// character whose chrOrder is 0 would match.
				StartCoroutine(addCurrentChrToName(currentNameChrIndex));
				
				// play click sound fx
				GetComponent<AudioSource>().PlayOneShot(Snd_Menu_Click);
				
				
			}else if(InControlMapper.GetButtonDown("Right")){
				//Move Right
				currentNameChrIndex = currentNameChrIndex + 1;
				// Right and Left move one step and are clamped to 1..28.
				if(currentNameChrIndex>28){
					currentNameChrIndex = 28;
				}
				selectNameChrByIndex(currentNameChrIndex);
				
				// play cursor move sound fx
				GetComponent<AudioSource>().PlayOneShot(Snd_Menu_Move);
				
			}else if(InControlMapper.GetButtonDown("Left")){
				//Move Left
				currentNameChrIndex = currentNameChrIndex - 1;
				if(currentNameChrIndex<1){
					currentNameChrIndex = 1;
				}
				selectNameChrByIndex(currentNameChrIndex);
				
				// play cursor move sound fx
				GetComponent<AudioSource>().PlayOneShot(Snd_Menu_Move);
				
			}else if(InControlMapper.GetButtonDown("Down")){
				//Move Down
				currentNameChrIndex = currentNameChrIndex + 10;
				// Down and Up move ten steps, one row of the grid, and are clamped: from 25, Down
				// gives 35, which becomes 28; from 5, Up gives -5, which becomes 1.
				if(currentNameChrIndex>28){
					currentNameChrIndex = 28;
				}
				selectNameChrByIndex(currentNameChrIndex);
				
				// play cursor move sound fx
				GetComponent<AudioSource>().PlayOneShot(Snd_Menu_Move);
				
			}else if(InControlMapper.GetButtonDown("Up")){
				//Move Up
				currentNameChrIndex = currentNameChrIndex - 10;
				if(currentNameChrIndex<1){
					currentNameChrIndex = 1;
				}
				selectNameChrByIndex(currentNameChrIndex);
				
				// play cursor move sound fx
				GetComponent<AudioSource>().PlayOneShot(Snd_Menu_Move);
				
			}
		}
		
	}

	/////////////////////
	//                 //
	// ADD CHR TO NAME //
	//                 //
	/////////////////////
	
	public IEnumerator addCurrentChrToName(int currentNameChrIndex){
		
		
		// Every object tagged "NameEntryChr" is searched each time, and the one whose chrOrder
		// equals the index supplies its chrValue.
		for(var i=0;i<GameObject.FindGameObjectsWithTag("NameEntryChr").Length;i++){
			if(GameObject.FindGameObjectsWithTag("NameEntryChr")[i].GetComponent<NameEntryChrScript>().chrOrder == currentNameChrIndex){
				
				// The "DONE" entry is never added as text, and nothing is added once the name has
				// nameStringMaxLength (10) characters.
				if( (nameEntryString.Length<nameStringMaxLength) && GameObject.FindGameObjectsWithTag("NameEntryChr")[i].GetComponent<NameEntryChrScript>().chrValue != "DONE"){
				
					nameEntryString = nameEntryString + GameObject.FindGameObjectsWithTag("NameEntryChr")[i].GetComponent<NameEntryChrScript>().chrValue;
					nameEntryObj.GetComponent<TextMesh>().text = nameEntryString + "_";
				
				}
				
				
				if(GameObject.FindGameObjectsWithTag("NameEntryChr")[i].GetComponent<NameEntryChrScript>().chrValue == "DONE"){
					
					// The name is saved for the highlighted slot as typed, then the scene reloads
					// so the list shows the new name.
					MainGameScript.SaveNewProfile(CurrentProfileNbrSelected,nameEntryString);
					
					yield return new WaitForSeconds(0.3f);
					
					Debug.Log("Profile name saved. DONE..." + CurrentProfileNbrSelected.ToString() +" : "+ nameEntryString );
					
					Application.LoadLevel("ProfileSelect");
				}
				
				
			}
		}
	}

	/////////////////////
	//                 //
	// SET UP NAME CHR //
	//                 //
	/////////////////////
	
	public void selectNameChrByIndex(int tmpIndex){
	
		
		
		// Finds the grid character with the given chrOrder and brackets it with the two cursor
		// sprites, each placed 0.45 units below the character's ChrPosY.
		for(var i=0;i<GameObject.FindGameObjectsWithTag("NameEntryChr").Length;i++){
			if(GameObject.FindGameObjectsWithTag("NameEntryChr")[i].GetComponent<NameEntryChrScript>().chrOrder == tmpIndex){
				
				
				// Left
				var tmpNewX = GameObject.FindGameObjectsWithTag("NameEntryChr")[i].GetComponent<NameEntryChrScript>().ChrPosX + 0;
				var tmpNewPos = nameSelectorCursorLeftObj.transform.position;
				tmpNewPos.x = tmpNewX;
				nameSelectorCursorLeftObj.transform.position = tmpNewPos;
				var tmpNewY = GameObject.FindGameObjectsWithTag("NameEntryChr")[i].GetComponent<NameEntryChrScript>().ChrPosY - 0.45f;
				var tmpNewPosY = nameSelectorCursorLeftObj.transform.position;
				tmpNewPosY.y = tmpNewY;
				nameSelectorCursorLeftObj.transform.position = tmpNewPosY;
				
				// Right
				var tmpNewXR = GameObject.FindGameObjectsWithTag("NameEntryChr")[i].GetComponent<NameEntryChrScript>().ChrPosX + 0.8f;
				var tmpNewPosR = nameSelectorCursorRightObj.transform.position;
				tmpNewPosR.x = tmpNewXR;
				nameSelectorCursorRightObj.transform.position = tmpNewPosR;
				var tmpNewYR = GameObject.FindGameObjectsWithTag("NameEntryChr")[i].GetComponent<NameEntryChrScript>().ChrPosY - 0.45f;
				var tmpNewPosYR = nameSelectorCursorRightObj.transform.position;
				tmpNewPosYR.y = tmpNewYR;
				nameSelectorCursorRightObj.transform.position = tmpNewPosYR;
			}
			
			// For index 28 the first block has already run; this block places the cursor again
			// with the right cursor 3.8 units out, giving a wider bracket around that entry.
			if(GameObject.FindGameObjectsWithTag("NameEntryChr")[i].GetComponent<NameEntryChrScript>().chrOrder == tmpIndex && tmpIndex == 28 ){
				// Left
				var tmpNewX = GameObject.FindGameObjectsWithTag("NameEntryChr")[i].GetComponent<NameEntryChrScript>().ChrPosX + 0;
				var tmpNewPos = nameSelectorCursorLeftObj.transform.position;
				tmpNewPos.x = tmpNewX;
				nameSelectorCursorLeftObj.transform.position = tmpNewPos;
				var tmpNewY = GameObject.FindGameObjectsWithTag("NameEntryChr")[i].GetComponent<NameEntryChrScript>().ChrPosY - 0.45f;
				var tmpNewPosY = nameSelectorCursorLeftObj.transform.position;
				tmpNewPosY.y = tmpNewY;
				nameSelectorCursorLeftObj.transform.position = tmpNewPosY;
				
				// Right
				var tmpNewXR = GameObject.FindGameObjectsWithTag("NameEntryChr")[i].GetComponent<NameEntryChrScript>().ChrPosX + 3.8f;
				var tmpNewPosR = nameSelectorCursorRightObj.transform.position;
				tmpNewPosR.x = tmpNewXR;
				nameSelectorCursorRightObj.transform.position = tmpNewPosR;
				var tmpNewYR = GameObject.FindGameObjectsWithTag("NameEntryChr")[i].GetComponent<NameEntryChrScript>().ChrPosY - 0.45f;
				var tmpNewPosYR = nameSelectorCursorRightObj.transform.position;
				tmpNewPosYR.y = tmpNewYR;
				nameSelectorCursorRightObj.transform.position = tmpNewPosYR;
			}
			
		}
	}
	
	/////////////////////////
	//                     //
	// SWITCH SCREEN ACTION //
	//                     //
	/////////////////////////
	
	public IEnumerator switchScreen(string tmpMode){
	
		// Only the camera's x changes; y and z stay as Start set them.
		if(tmpMode == "Main"){
			var tmpMain = CameraOriginalPos.x;
			var tmpPosition = GameObject.FindGameObjectWithTag("tk2dCamera").transform.position;
			tmpPosition.x = tmpMain;
			GameObject.FindGameObjectWithTag("tk2dCamera").transform.position = tmpPosition;
			
		}else if(tmpMode == "Name"){
			var tmpName = -48.15f;
			var tmpPosition = GameObject.FindGameObjectWithTag("tk2dCamera").transform.position;
			tmpPosition.x = tmpName;
			GameObject.FindGameObjectWithTag("tk2dCamera").transform.position = tmpPosition;
			nameEntryObj.GetComponent<TextMesh>().text = "_";
			// The index is set to 1 only long enough to place the cursors on the first character.
			currentNameChrIndex = 1;
			
			selectNameChrByIndex(currentNameChrIndex);
			
			nameEntryString = "";
			// For 0.3 seconds the index is 0, so the B press that opened this screen, handled
			// later in the same frame, adds no character; after that it is set back to 1, where
			// the cursor already is.
			currentNameChrIndex = 0;
			
			
			yield return new WaitForSeconds(0.3f);
			currentNameChrIndex = 1;
		}
		
	}
	
	/////////////////////////
	//                     //
	// LOAD & SAVE PROFILE //
	//                     //
	/////////////////////////
	
	public void LoadAndDisplayCurrentSelectedPlayerProfile(){
		
		// Refreshes all three slot names, then fills the stats and inventory for the highlighted
		// slot only.
		string tmpCurrentProfileName = "";
		tmpCurrentProfileName = PlayerPrefs.GetString( CurrentProfileNbrSelected +"_profileName" );
		
		SceneTitle_txt_1.GetComponent<TextMesh>().text = PlayerPrefs.GetString( 1 +"_profileName" );
		SceneTitle_txt_2.GetComponent<TextMesh>().text = PlayerPrefs.GetString( 2 +"_profileName" );
		SceneTitle_txt_3.GetComponent<TextMesh>().text = PlayerPrefs.GetString( 3 +"_profileName" );
		
		// The three branches differ only in the slot number; an index outside 1..3 updates the
		// names and nothing else.
		if(CurrentProfileNbrSelected==1){
			
			SceneTitle_txt_1.GetComponent<TextMesh>().text = tmpCurrentProfileName;
			// The stored name is copied into nameEntryString as well; switchScreen clears it again
			// before editing starts.
			nameEntryString = tmpCurrentProfileName;
			CurrentProfileNameSelected = tmpCurrentProfileName;
	
			
			Cash_txt.GetComponent<TextMesh>().text = ("" + MainGameScript.GetScore(1));
			Necklace_txt.GetComponent<TextMesh>().text = ("" + MainGameScript.GetNecklaceCount(1));
			BlueDiamond_txt.GetComponent<TextMesh>().text = ("" + MainGameScript.GetBlueDiamondCount(1));
			YellowDiamond_txt.GetComponent<TextMesh>().text = ("" + MainGameScript.GetYellowDiamondCount(1));
			
			LoadInventoryItemsIntoProfileScreen(1);
			
		}else if(CurrentProfileNbrSelected==2){
			
			SceneTitle_txt_2.GetComponent<TextMesh>().text = tmpCurrentProfileName;
			nameEntryString = tmpCurrentProfileName;
			CurrentProfileNameSelected = tmpCurrentProfileName;
	
			
			Cash_txt.GetComponent<TextMesh>().text = ("" + MainGameScript.GetScore(2));
			Necklace_txt.GetComponent<TextMesh>().text = ("" + MainGameScript.GetNecklaceCount(2));
			BlueDiamond_txt.GetComponent<TextMesh>().text = ("" + MainGameScript.GetBlueDiamondCount(2));
			YellowDiamond_txt.GetComponent<TextMesh>().text = ("" + MainGameScript.GetYellowDiamondCount(2));
			
			LoadInventoryItemsIntoProfileScreen(2);
			
		}else if(CurrentProfileNbrSelected==3){
			
			SceneTitle_txt_3.GetComponent<TextMesh>().text = tmpCurrentProfileName;
			nameEntryString = tmpCurrentProfileName;
			CurrentProfileNameSelected = tmpCurrentProfileName;
	
			
			Cash_txt.GetComponent<TextMesh>().text = ("" + MainGameScript.GetScore(3));
			Necklace_txt.GetComponent<TextMesh>().text = ("" + MainGameScript.GetNecklaceCount(3));
			BlueDiamond_txt.GetComponent<TextMesh>().text = ("" + MainGameScript.GetBlueDiamondCount(3));
			YellowDiamond_txt.GetComponent<TextMesh>().text = ("" + MainGameScript.GetYellowDiamondCount(3));
			
			LoadInventoryItemsIntoProfileScreen(3);
			
		}
		
	}
	
	/// <summary>
	/// Reads 15 saved item ids for the profile into InventorySlot[1..15] and draws the first 13:
	/// positions 1-10 on the inventory sprites and 11-13 on the weapon sprites. Positions 14 and 15
	/// are stored but not drawn.
	/// </summary>
	public void LoadInventoryItemsIntoProfileScreen(int profileId){
		
		for (int j=1;j<=15;j++){
			
			int currentItemId = MainGameScript.GetInventoryItemFromSave(profileId,j);
			
			// The id is stored as read; ValidateItemId below changes only the sprite id that is
			// drawn.
			InventorySlot[j] = currentItemId;
			
			if(j==1){
				InvSprite1.GetComponent<tk2dSprite>().SetSprite(ValidateItemId(currentItemId));
			}
			
			if(j==2){
				InvSprite2.GetComponent<tk2dSprite>().SetSprite(ValidateItemId(currentItemId));
			}
			
			if(j==3){
				InvSprite3.GetComponent<tk2dSprite>().SetSprite(ValidateItemId(currentItemId));
			}
			
			if(j==4){
				InvSprite4.GetComponent<tk2dSprite>().SetSprite(ValidateItemId(currentItemId));
			}
			
			if(j==5){
				InvSprite5.GetComponent<tk2dSprite>().SetSprite(ValidateItemId(currentItemId));
			}
			
			if(j==6){
				InvSprite6.GetComponent<tk2dSprite>().SetSprite(ValidateItemId(currentItemId));
			}
			
			if(j==7){
				InvSprite7.GetComponent<tk2dSprite>().SetSprite(ValidateItemId(currentItemId));
			}
			
			if(j==8){
				InvSprite8.GetComponent<tk2dSprite>().SetSprite(ValidateItemId(currentItemId));
			}
			
			if(j==9){
				InvSprite9.GetComponent<tk2dSprite>().SetSprite(ValidateItemId(currentItemId));
			}
			
			if(j==10){
				InvSprite10.GetComponent<tk2dSprite>().SetSprite(ValidateItemId(currentItemId));
			}
			
			// Weapon sprites are turned on whatever the id; an id of 0 or below is drawn as sprite
			// 10.
			if(j==11){
				weaponSprite1.GetComponent<tk2dSprite>().SetSprite(ValidateItemId(currentItemId));
				weaponSprite1.GetComponent<Renderer>().enabled = true;
			}
			
			if(j==12){
				weaponSprite2.GetComponent<tk2dSprite>().SetSprite(ValidateItemId(currentItemId));
				weaponSprite2.GetComponent<Renderer>().enabled = true;
			}
			
			if(j==13){
				weaponSprite3.GetComponent<tk2dSprite>().SetSprite(ValidateItemId(currentItemId));
				weaponSprite3.GetComponent<Renderer>().enabled = true;
			}
			
		}
		
		// Each loader calls the next: inventory, then relics, hearts and statues, so one call
		// fills the whole panel.
		LoadRelics(profileId);
	}
	
	/// <summary>
	/// Each relic sprite is shown or hidden by a yes/no value from MainGameScript for the given
	/// profile.
	/// </summary>
	public void LoadRelics(int profileId){
		
		relicSprite1.GetComponent<Renderer>().enabled = MainGameScript.GetRelicFoundStoneEye(profileId);
		relicSprite2.GetComponent<Renderer>().enabled = MainGameScript.GetRelicFoundObsidianStone(profileId);
		relicSprite3.GetComponent<Renderer>().enabled = MainGameScript.GetRelicFoundIdol(profileId);
		relicSprite4.GetComponent<Renderer>().enabled = MainGameScript.GetRelicFireRing(profileId);
		relicSprite5.GetComponent<Renderer>().enabled = MainGameScript.GetRelicKaakTablet(profileId);
		relicSprite6.GetComponent<Renderer>().enabled = MainGameScript.GetRelicWhiteKey(profileId);
		relicSprite7.GetComponent<Renderer>().enabled = MainGameScript.GetRelicShell(profileId);
		relicSprite8.GetComponent<Renderer>().enabled = MainGameScript.GetSunScreen(profileId);
		relicSprite9.GetComponent<Renderer>().enabled = MainGameScript.GetRelicMask(profileId);
		relicSprite10.GetComponent<Renderer>().enabled = MainGameScript.GetAirTank(profileId);
		relicSprite11.GetComponent<Renderer>().enabled = MainGameScript.GetRelicLuckyCoin(profileId);
		relicSprite12.GetComponent<Renderer>().enabled = MainGameScript.GetKKey(profileId);
		
		LoadHearts(profileId);
	}
	
	/// <summary>
	/// Hearts 1-3 are always shown; hearts 4-6 appear only when their PlayerPrefs string is exactly
	/// "True", with a capital T.
	/// </summary>
	public void LoadHearts(int profileId){
		
		heartSprite1.GetComponent<Renderer>().enabled = true;
		heartSprite2.GetComponent<Renderer>().enabled = true;
		heartSprite3.GetComponent<Renderer>().enabled = true;
		heartSprite4.GetComponent<Renderer>().enabled = (PlayerPrefs.GetString( profileId +"_HasHeart4" ) == "True");
		heartSprite5.GetComponent<Renderer>().enabled = (PlayerPrefs.GetString( profileId +"_HasHeart5" ) == "True");
		heartSprite6.GetComponent<Renderer>().enabled = (PlayerPrefs.GetString( profileId +"_HasHeart6" ) == "True");
		
		LoadStatues(profileId);
	}
	
	/// <summary>
	/// Each statue appears only when its "_BOSSID" string is exactly "true" in lower case; a
	/// missing key reads as an empty string and hides the statue.
	/// </summary>
	public void LoadStatues(int profileId){
		
		statueSprite1.GetComponent<Renderer>().enabled = (PlayerPrefs.GetString( profileId +"_BOSSID1" ) == "true");
		statueSprite2.GetComponent<Renderer>().enabled = (PlayerPrefs.GetString( profileId +"_BOSSID2" ) == "true");
		statueSprite3.GetComponent<Renderer>().enabled = (PlayerPrefs.GetString( profileId +"_BOSSID3" ) == "true");
		statueSprite4.GetComponent<Renderer>().enabled = (PlayerPrefs.GetString( profileId +"_BOSSID4" ) == "true");
		statueSprite5.GetComponent<Renderer>().enabled = (PlayerPrefs.GetString( profileId +"_BOSSID5" ) == "true");
		statueSprite6.GetComponent<Renderer>().enabled = (PlayerPrefs.GetString( profileId +"_BOSSID6" ) == "true");
		statueSprite7.GetComponent<Renderer>().enabled = (PlayerPrefs.GetString( profileId +"_BOSSID7" ) == "true");
	}
	
	/// <summary>
	/// Maps item ids of 0 or below to sprite id 10 so an empty or unset slot still gets a valid
	/// sprite: -1 and 0 give 10, 7 stays 7.
	/// </summary>
	public int ValidateItemId(int tmpItemId){
		int validatedInt;
		
		if(tmpItemId<=0){
			validatedInt = 10;
		}else{
			validatedInt = tmpItemId;
		}
		
		return validatedInt;
	}
	
	/// <summary>
	/// Turning off input scanning keeps the menu from reacting while the setup screen shows;
	/// nothing in this file turns it back on, and the scene change that follows ends the screen.
	/// </summary>
	public void ShowControllerSetup(){
		
		// Set Camera to Show Settings
		GameObject.FindGameObjectWithTag("tk2dCamera").transform.position = ControllerSetupPos;
		
		AllowInputScan = false;
	}
	
	/// <summary>
	/// Only turns on the black plane's renderer: the screen goes black at once, with no gradual
	/// fade.
	/// </summary>
	public void FadeOutScreen(){
		
		CutSceneScreenFade_BlackPlane.GetComponent<Renderer>().enabled = true;
		
	}
}
