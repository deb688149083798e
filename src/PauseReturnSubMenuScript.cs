/*
 * Runs a two-item confirm window shown while the game is paused. Item 1 resumes play. Item 2
 * leaves the level for StatueRoom, returns to the title screen or quits, depending on flags set
 * beforehand. StartPauseSubMenu must run first: it nearly stops game time, writes the prompt text
 * and puts the selection on item 1. Update then starts ScanForInput every frame, which moves the
 * cursor through selectNameChrByIndex and, on a decision, runs ShrinkWindow and DestroyWindow or
 * loads another scene. The mode string gates input, because only "Main" reads buttons.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class PauseReturnSubMenuScript : MonoBehaviour
{	
	public InControlMapper inControlMapper;		// The Inputmapper is needed to map buttons to Xbox360 and PS4
	
	
	public GameObject nameSelectorCursorLeftObj; 
	
	/// <summary>
	/// Selected item: 1 resumes and 2 leaves. Up and Down keep it at 1 or 2, and it is matched
	/// against each NameEntryChrScript.chrOrder to place the cursor.
	/// </summary>
	public int currentNameChrIndex;
	
	public bool wasKey_A_UpDetected;
	public bool wasKey_B_UpDetected;
	/// <summary>
	/// In "Main" ScanForInput reads buttons. In "Shink" (set by ShrinkWindow) or "Leave" (set when
	/// leaving to StatueRoom) it ignores all input.
	/// </summary>
	public string mode;
	
	public AudioClip Snd_Menu_Move;
	public AudioClip Snd_Menu_Decision;
	public AudioClip Snd_Cancel;
	
	/// <summary>
	/// True only in the sopNewRound1 and sopTitleScene scenes. It selects the music handling, which
	/// player script DestroyWindow unpauses, and whether leaving hides the player, spawns the
	/// sparkle and reverts the level snapshot.
	/// </summary>
	public bool isSOPArcade;
	
	public GameObject MagicSparkle;
	
	public GameObject confirmTxt;
	public GameObject ControlType;
	
	public GameObject messageTxt;
	
	public GameObject thispanel;
	
	
	/// <summary>
	/// Both flags are only ever set to true, and StartPauseSubMenu does not clear them. They must
	/// therefore be set before it runs for the exit prompt text to appear.
	/// </summary>
	public bool isRtnToTitle;
	public bool isRtnToDesktop;

	
	//--------------------------------------------------------------------------
	// START PAUSE 
	//==========================================================================
	
	public void StartPauseSubMenu(bool tmp)  				// Init Menu Selection Cursor to First Menu Item
	{
		mode = "Main";
		Debug.Log("PauseReturnSubMenuScript.StartPauseSubMenu() started....");
		
		isSOPArcade = false;
		
		inControlMapper = new InControlMapper();			// Set Input Mapper for Xbox360 / PS4 Controller
		
		// The controller type object supplies the button labels used in the confirm line below.
		ControlType = GameObject.FindGameObjectWithTag("ControlTypeObj");
		
		currentNameChrIndex = 1;
		
		wasKey_A_UpDetected = true;
		wasKey_B_UpDetected = true;
		
		// Scaled time nearly stops. WaitForSeconds runs on scaled time, so a 0.3 s wait here would
		// last about 30000 real seconds. Every path in this script that waits first sets timeScale
		// back to 1.
		Time.timeScale = 0.00001f;
		
		((TextMesh)confirmTxt.GetComponent(typeof(TextMesh))).text = ((ControllerTypeScript)ControlType.GetComponent(typeof(ControllerTypeScript))).GetTxt(cButton.B) + " CONFIRM  /  " + ((ControllerTypeScript)ControlType.GetComponent(typeof(ControllerTypeScript))).GetTxt(cButton.Select) + " Cancel";
		
		// The arcade flag is set before the music and message rules below, which depend on it.
		if(SceneIDScript._thisSceneFileName == "sopNewRound1" || SceneIDScript._thisSceneFileName == "sopTitleScene")
			isSOPArcade = true;
		
		
		if(SceneIDScript._thisSceneFileName == "sopTitleScene")
		{
			int tmpX = 1;
			Vector3 tmpPos = thispanel.transform.localPosition;
			tmpPos.x = tmpX;
			thispanel.transform.localPosition = tmpPos;
		}
		
		
		
		if(!isSOPArcade)
			BGMManagerScript.PauseSong();
		
		
		((TextMesh)messageTxt.GetComponent(typeof(TextMesh))).text = "Leaving this level early\nwill lose all progress and\nitems collected!\n\nAre you sure you want\nto leave?";
		
		
		// The prompt text is overwritten in order, so the last matching rule wins. SkyPortal beats
		// the arcade text, which beats the completed-level text, which beats the exit text and the
		// default.
		if(isRtnToTitle || isRtnToDesktop)
			((TextMesh)messageTxt.GetComponent(typeof(TextMesh))).text = "You will lose all progress and\nitems collected since your\nlast save.\n\nAre you sure you want\nto exit?";
		
		
		// When RevertThisLvl returns false and neither exit flag is set, the message moves 2 units
		// left and shows the keep-items text. Its color turns white; each channel is read back and
		// written separately, so alpha is kept.
		if(SaveItemIDFileNamesScript.RevertThisLvl((int)MainGameScript.CurrentProfileIndex, SceneIDScript.GetSceneFileName()) == false 
			&& isRtnToTitle == false && isRtnToDesktop == false)
		{
			
			float tmpMsgX = messageTxt.transform.position.x - 2;
			Vector3 tmpMsgPos = messageTxt.transform.position;
			tmpMsgPos.x = tmpMsgX;
			messageTxt.transform.position = tmpMsgPos;
		
			((TextMesh)messageTxt.GetComponent(typeof(TextMesh))).text = "You previously completed this\nlevel. You can now leave and\nkeep all items collected since\nyour last save point.\n\nAre you sure you want\nto leave?";
		
			Color tmpColorR = ((TextMesh)messageTxt.GetComponent(typeof(TextMesh))).color;
			tmpColorR.r = 1;
			((TextMesh)messageTxt.GetComponent(typeof(TextMesh))).color = tmpColorR;
			Color tmpColorG = ((TextMesh)messageTxt.GetComponent(typeof(TextMesh))).color;
			tmpColorG.g = 1;
			((TextMesh)messageTxt.GetComponent(typeof(TextMesh))).color = tmpColorG;
			Color tmpColorB = ((TextMesh)messageTxt.GetComponent(typeof(TextMesh))).color;
			tmpColorB.b = 1;
			((TextMesh)messageTxt.GetComponent(typeof(TextMesh))).color = tmpColorB;
		}
		
		if(this.isSOPArcade == true)
			((TextMesh)messageTxt.GetComponent(typeof(TextMesh))).text = "\nAre you sure you want\nto leave?";
		
		
		if(SceneIDScript.GetSceneFileName() == "SkyPortal")
			((TextMesh)messageTxt.GetComponent(typeof(TextMesh))).text = "Are you sure you want\nto leave?";
		
	}
	
	
	//--------------------------------------------------------------------------
	// UPDATE
	// SCAN INPUT FOR CONTROLLER
	//==========================================================================
	
	public void Update()				// Continous Method
	{	
		
		//CONTROLLER CHECK
		CheckForKeyUpRelease();
		// ScanForInput runs synchronously up to its first yield, so its button checks happen in
		// this same frame. A new coroutine starts every frame; only those that reach a
		// WaitForSeconds stay alive past it.
		StartCoroutine(ScanForInput());
		
	}
	
	/// <summary>
	/// The argument is ignored; each setter always sets its flag to true.
	/// </summary>
	public void SetIsRtnToTitle(bool tmp) { isRtnToTitle = true; }
	public void SetIsRtnToDesktop(bool tmp) { isRtnToDesktop = true; }
	
	
	public void CheckForKeyUpRelease()
	{
		
		// Releasing B sets wasKey_A_UpDetected and releasing A sets wasKey_B_UpDetected.
		if(InControlMapper.GetButtonUp("B"))
		{
			wasKey_A_UpDetected = true;
		}
		if(InControlMapper.GetButtonUp("A"))
		{
			wasKey_B_UpDetected = true;
		}
		
	}
	
	public IEnumerator ScanForInput()		// Scanning the Controller in Start Screen Mode
	{
		// RESUME GAME
		if(mode == "Main")
		{
			// With two items, Up and Down both toggle the selection. Up moves 2 to 1 and wraps 1
			// to 2; Down moves 1 to 2 and wraps 2 to 1. The move sound plays in every case.
			if(InControlMapper.GetButtonDown("Up"))
			{
				if(currentNameChrIndex > 1)
				{
					currentNameChrIndex -= 1;
					
					selectNameChrByIndex(currentNameChrIndex);
				}
				else if(currentNameChrIndex == 1)
				{
					currentNameChrIndex = 2;
					
					selectNameChrByIndex(currentNameChrIndex);
				}
				GetComponent<AudioSource>().PlayOneShot(Snd_Menu_Move);
			}
			
			if(InControlMapper.GetButtonDown("Down"))
			{
				if(currentNameChrIndex < 2)
				{
					currentNameChrIndex += 1;
					
					selectNameChrByIndex(currentNameChrIndex);
				}
				else if(currentNameChrIndex == 2)
				{
					currentNameChrIndex = 1;
					
					selectNameChrByIndex(currentNameChrIndex);
				}
				GetComponent<AudioSource>().PlayOneShot(Snd_Menu_Move);
			}
			
			// SELECT BUTTON
			if(InControlMapper.GetButtonDown("Select"))
			{
				// Select closes the window like item 1 does. ShrinkWindow restores timeScale
				// before its first yield, so this 0.3 s wait runs at normal speed. DestroyWindow
				// then clears the pause flag and removes the window.
				StartCoroutine( ShrinkWindow());
				yield return new WaitForSeconds(0.3f);
				StartCoroutine( DestroyWindow());
			}
			
			
			// SELECT (DECIDE) ITEM OPTION -- B 
			if(InControlMapper.GetButtonDown("B") || Input.GetKeyDown(KeyCode.B))
			{
				// SHRINK AND DESTROY THE WINDOW!
				if(currentNameChrIndex == 1)
				{
					// Resume: the EnemyHit sound is queued only outside arcade, and the window
					// closes after 0.3 s.
					StartCoroutine( ShrinkWindow());
					if(!isSOPArcade)
						MainGameScript.QueSound("EnemyHit");
					yield return new WaitForSeconds(0.3f);
					StartCoroutine( DestroyWindow());
				}
				
				
				
				// Item 2. The title and desktop branches do not return. Because either flag also
				// fails the StatueRoom condition, the else branch plays Snd_Cancel after them too.
				// In a demo build with neither flag set, Snd_Cancel is the only effect.
				if(currentNameChrIndex == 2)
				{
					
					if(isRtnToTitle)
					{
						Time.timeScale = 1;
						Application.LoadLevel("TitleScreen");
					}
					
					if(isRtnToDesktop)
					{
						Time.timeScale = 1;
						Debug.Log("EXIT TO DESKTOP");
						Application.Quit();
					}
					
					if(MainGameScript.isDemoBuild == false && this.isRtnToDesktop == false && this.isRtnToTitle == false)
					{
						// Leaving to StatueRoom: time resumes and player movement stops. Mode
						// becomes "Leave" so the coroutines started on later frames ignore input
						// during the 1.1 s wait.
						Time.timeScale = 1;
						PlayerScript.SetPlayerMovement(false);
						mode = "Leave";
						
						// ONLY PLAY THIS SFX IN NON SOP/ARCADE MODE
						if(!isSOPArcade)
						{
							// Outside arcade, the player sprite is hidden and a MagicSparkle is
							// spawned at its position.
							GameObject.FindGameObjectWithTag("PlayerSprite").GetComponent<UnityEngine.Renderer>().enabled = false;
							
							Instantiate(MagicSparkle, new Vector3(GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x, GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.y,GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.z), Quaternion.identity);
							
							MainGameScript.QueSound("EnemyHit");
						}
						
						// The cursor is parked at y = 999, and the chrOrder 1 item's text is set
						// to black with alpha kept.
						float tmpY = 999;
						Vector3 tmpPosition = nameSelectorCursorLeftObj.transform.position;
						tmpPosition.y = tmpY;
						nameSelectorCursorLeftObj.transform.position = tmpPosition;
						
						
						GameObject[] allChrs = GameObject.FindGameObjectsWithTag("NameEntryChr");
		
		
						for(int i = 0; i < allChrs.Length; i++)
						{
							if(allChrs[i].GetComponent<NameEntryChrScript>().chrOrder == 1)
							{
								float tmpR = 0;
								Color tmpColorR = allChrs[i].GetComponent<NameEntryChrScript>().GetComponent<TextMesh>().color;
								tmpColorR.r = tmpR;
								allChrs[i].GetComponent<NameEntryChrScript>().GetComponent<TextMesh>().color = tmpColorR;
								
								
								float tmpG = 0;
								Color tmpColorG = allChrs[i].GetComponent<NameEntryChrScript>().GetComponent<TextMesh>().color;
								tmpColorG.g = tmpG;
								allChrs[i].GetComponent<NameEntryChrScript>().GetComponent<TextMesh>().color = tmpColorG;
								
								
								float tmpB = 0;
								Color tmpColorB = allChrs[i].GetComponent<NameEntryChrScript>().GetComponent<TextMesh>().color;
								tmpColorB.b = tmpB;
								allChrs[i].GetComponent<NameEntryChrScript>().GetComponent<TextMesh>().color = tmpColorB;
							
							}
						}
						
						
						// The current profile's level snapshot is reverted only outside arcade,
						// before the scene load.
						if(isSOPArcade == false)
							MainGameScript.RevertLvlSnapShotData((int)MainGameScript.CurrentProfileIndex);
						
						// This is a real 1.1 s, because timeScale was set back to 1 above.
						yield return new WaitForSeconds(1.1f);
						Application.LoadLevel("StatueRoom");
					}
					else
					{
						GetComponent<AudioSource>().PlayOneShot(Snd_Cancel);
					}
				}
			}
		}
	}
	
	
	//--------------------------------------------------------------------------
	// SELECT NAME ENTRY CHARACTER
	//==========================================================================
	public void SetPauseMenuTextColors()
	{
		// Only in a demo build, items with chrOrder 2 and 3 are greyed to 0.5 in each color
		// channel with alpha kept. Otherwise nothing changes.
		if(MainGameScript.isDemoBuild)
		{
			GameObject[] allChrs = GameObject.FindGameObjectsWithTag("NameEntryChr");
		
		
			for(int i = 0; i < allChrs.Length; i++)
			{
				if(allChrs[i].GetComponent<NameEntryChrScript>().chrOrder == 2)
				{
					float tmpR = 0.5f;
					Color tmpColorR = allChrs[i].GetComponent<NameEntryChrScript>().GetComponent<TextMesh>().color;
					tmpColorR.r = tmpR;
					allChrs[i].GetComponent<NameEntryChrScript>().GetComponent<TextMesh>().color = tmpColorR;
					
					
					float tmpG = 0.5f;
					Color tmpColorG = allChrs[i].GetComponent<NameEntryChrScript>().GetComponent<TextMesh>().color;
					tmpColorG.g = tmpG;
					allChrs[i].GetComponent<NameEntryChrScript>().GetComponent<TextMesh>().color = tmpColorG;
					
					
					float tmpB = 0.5f;
					Color tmpColorB = allChrs[i].GetComponent<NameEntryChrScript>().GetComponent<TextMesh>().color;
					tmpColorB.b = tmpB;
					allChrs[i].GetComponent<NameEntryChrScript>().GetComponent<TextMesh>().color = tmpColorB;
					
				}
				
				if(allChrs[i].GetComponent<NameEntryChrScript>().chrOrder == 3)
				{
					float tmpR = 0.5f;
					Color tmpColorR = allChrs[i].GetComponent<NameEntryChrScript>().GetComponent<TextMesh>().color;
					tmpColorR.r = tmpR;
					allChrs[i].GetComponent<NameEntryChrScript>().GetComponent<TextMesh>().color = tmpColorR;
					
					
					float tmpG = 0.5f;
					Color tmpColorG = allChrs[i].GetComponent<NameEntryChrScript>().GetComponent<TextMesh>().color;
					tmpColorG.g = tmpG;
					allChrs[i].GetComponent<NameEntryChrScript>().GetComponent<TextMesh>().color = tmpColorG;
					
					
					float tmpB = 0.5f;
					Color tmpColorB = allChrs[i].GetComponent<NameEntryChrScript>().GetComponent<TextMesh>().color;
					tmpColorB.b = tmpB;
					allChrs[i].GetComponent<NameEntryChrScript>().GetComponent<TextMesh>().color = tmpColorB;
					
				}
			}
		}
		
		
	}
	
	public void selectNameChrByIndex(int tmpIndex)
	{
		
		
		
		// Searches all NameEntryChr objects on every call and places the cursor beside each one
		// whose chrOrder equals tmpIndex. If none match, the cursor stays where it is. Example:
		// ChrPosX 2.0 and ChrPosY 1.0 put it at (1.7, 0.7), or at (1.9, 0.9) on sopTitleScene; z
		// is unchanged.
		GameObject[] allChrs = GameObject.FindGameObjectsWithTag("NameEntryChr");
		
		
		for(int i = 0; i < allChrs.Length; i++)
		{
			if(allChrs[i].GetComponent<NameEntryChrScript>().chrOrder == tmpIndex)
			{
				
				if(SceneIDScript.GetSceneFileName() != "sopTitleScene")
				{
					float tmpX = allChrs[i].GetComponent<NameEntryChrScript>().ChrPosX +(float)-0.3;
					Vector3 tmpPos = nameSelectorCursorLeftObj.transform.position;
					tmpPos.x = tmpX;
					nameSelectorCursorLeftObj.transform.position = tmpPos;
			
					float tmpY = allChrs[i].GetComponent<NameEntryChrScript>().ChrPosY - (float)0.3;
					Vector3 tmpPos2 = nameSelectorCursorLeftObj.transform.position;
					tmpPos2.y = tmpY;
					nameSelectorCursorLeftObj.transform.position = tmpPos2;
				}
				else
				{
					float tmpX = allChrs[i].GetComponent<NameEntryChrScript>().ChrPosX -(float)0.1;
					Vector3 tmpPos = nameSelectorCursorLeftObj.transform.position;
					tmpPos.x = tmpX;
					nameSelectorCursorLeftObj.transform.position = tmpPos;
			
					float tmpY = allChrs[i].GetComponent<NameEntryChrScript>().ChrPosY - (float)0.1;
					Vector3 tmpPos2 = nameSelectorCursorLeftObj.transform.position;
					tmpPos2.y = tmpY;
					nameSelectorCursorLeftObj.transform.position = tmpPos2;
				}
			}
		}
		
	}
	
	
	//--------------------------------------------------------------------------
	// SHRINK WINDOW
	//==========================================================================
	public IEnumerator ShrinkWindow()
	{
		int i;
		
		// Leaving "Main" stops the ScanForInput coroutines started each frame from acting on
		// further presses while the window closes.
		mode = "Shink";
		
		// Restored before the first yield, so both these waits and the caller's WaitForSeconds run
		// at normal speed.
		Time.timeScale = 1;
		
		// Outside arcade only the background music is unpaused. On sopTitleScene, the title screen
		// script's song is also unpaused.
		if(!isSOPArcade)
		{
			BGMManagerScript.UnpauseSong();
		}
		else
		{
			if(SceneIDScript._thisSceneFileName == "sopTitleScene")
			{
				((sopTitleScreenScript)GameObject.FindGameObjectWithTag("sopMainGameLoopObj").GetComponent(typeof(sopTitleScreenScript))).PauseSong(false);
				BGMManagerScript.UnpauseSong();
			}
			else
				BGMManagerScript.UnpauseSong();
		}
		
		
			
		// Three steps, 0.03 s apart, take 1.5 off the x scale and 0.6 off the z scale in total.
		// For example, an x scale of 1.5 ends at 0.
		for(i=0; i<3; i++)
		{
			float tmpScaleX = transform.localScale.x - (float)0.5;
			Vector3 tmpScale = transform.localScale;
			tmpScale.x = tmpScaleX;
			transform.localScale = tmpScale;
			
			float tmpScaleZ = transform.localScale.z - (float)0.2;
			Vector3 tmpScale2 = transform.localScale;
			tmpScale2.z = tmpScaleZ;
			transform.localScale = tmpScale2;
			
			yield return new WaitForSeconds(0.03f);
		}
		
		
		// The window is then pushed to z = 9999, where it stays until DestroyWindow removes it.
		float tmpZ = 9999;
		Vector3 tmpPos3 = transform.position;
		tmpPos3.z = tmpZ;
		transform.position = tmpPos3;	// Set the positions of the object
	}
	
	
	public IEnumerator DestroyWindow()
	{
		// Clears the pause flag on the player script that matches the arcade flag. After 0.1 s the
		// window object is destroyed.
		if(!isSOPArcade)
			PlayerScript.gamePaused = false;
		else
			sopPlayerScript.gamePaused = false;
		
		yield return new WaitForSeconds(0.1f);
		
		Destroy(gameObject);
	}
}
