using UnityEngine;
using System.Collections;

//--------------------------------------------------------------------------//
#pragma warning disable 109        // Disables new member keyword "shadows" warning triggered with is component check
#pragma warning disable 168        // Disables warning that variable has been declared but not used.... fuck yuo


    [System.Serializable]
    public class LargeCalendarScript : MonoBehaviour 
    {

        	
        	////////////////////////////////////////////////////////////////
			////////////////////// DECLARE CLASS GLOBALS ///////////////////
        	////////////////////////////////////////////////////////////////		
		
		///////////////////////////// MAPPED OBJECTS ///////////////////////
		public GameObject LargeCalendarSprite     ;                         // The large calendar wall sprite game obj
		/// <summary>
		/// Static copies let the static animation methods reach the scene objects. With more than
		/// one instance, the last Start to run decides which objects they point at.
		/// </summary>
		public static GameObject _largeCalendarSprite;	                    // The large calendar wall sprite global version
		public static bool StartHasCompleted = false;
		public bool eventCalendarNowBroken = false;                         // Used to check player pref setting to see if event calendar is broken.. aka have they completed the game already?
											                                // YES , the bool in player prefs will keep track of this in order for the calendar to only be broken once per game
											                                // like bosses...					
		//////////////////// LARGE CALENDAR SPRITES MAPPING ////////////////
		
		//** Broken Large Calendar Pieces
		
		//  Piece mapping is done from bottom left going across left to right - then up to top across left to right
		public GameObject Piece1    ;                                       // Large Calendar Piece1
		public GameObject Piece2    ;                                       // Large Calendar Piece2
		public GameObject Piece3    ;                                       // Large Calendar Piece3
		public GameObject Piece4    ;                                       // Large Calendar Piece4
		public GameObject Piece5    ;                                       // Large Calendar Piece5
		public GameObject Piece6    ;                                       // Large Calendar Piece6
		public GameObject Piece7    ;                                       // Large Calendar Piece7
		
		public GameObject SunGodCenter;
		
		
		public static GameObject _piece1    ;                               // Large Calendar Piece1
		public static GameObject _piece2    ;                               // Large Calendar Piece2
		public static GameObject _piece3    ;                               // Large Calendar Piece3
		public static GameObject _piece4    ;                               // Large Calendar Piece4
		public static GameObject _piece5    ;                               // Large Calendar Piece5
		public static GameObject _piece6    ;                               // Large Calendar Piece6
		public static GameObject _piece7    ;                               // Large Calendar Piece7
		
		public static GameObject _sunGodCenter;     
		
		///////////////////////////// LOCAL VARIABLES //////////////////////
   		public static Vector3 Piece1OrigPos;                                // Large Calendar Piece1
		public static Vector3 Piece2OrigPos;                                // Large Calendar Piece2
		public static Vector3 Piece3OrigPos;                                // Large Calendar Piece3
		public static Vector3 Piece4OrigPos;                                // Large Calendar Piece4
		public static Vector3 Piece5OrigPos;                                // Large Calendar Piece5
		public static Vector3 Piece6OrigPos;                                // Large Calendar Piece6
		public static Vector3 Piece7OrigPos;                                // Large Calendar Piece7                                                        
           
		///////////////////////////// ANIMATION OBJECTS ////////////////////
		public GameObject MagicSparkle;	 		                            // Large sparkle
   		public static GameObject _magicSparkle;	                            // Large sparkle global
		
		public float zCord;
		
 		

        ////////////////////////////////////////////////////////////////
		///////////////////////////// PUBLIC //////////////////////////////
        ////////////////////////////////////////////////////////////////		
		
        public virtual IEnumerator Start()
        {
        	// Z value shared by every restored piece, so the pieces sit at this depth rather than
        	// over the sun emblem.
        	zCord = -0.492f; // So calendar isn't on top of the sun

			// The flag is cleared on each Start, so static callers see it as false until the
			// static references below have been assigned again.
			StartHasCompleted = false;
			
			_largeCalendarSprite = LargeCalendarSprite;
			_magicSparkle = MagicSparkle;
			
			_piece1 = Piece1;
			_piece2 = Piece2;
			_piece3 = Piece3;
			_piece4 = Piece4;
			_piece5 = Piece5;
			_piece6 = Piece6;
			_piece7 = Piece7;
			
			// Set once the static object references are in place, because SetCalendarVisibility
			// and SetCalendarPiecesVisibility check this flag before touching them.
			StartHasCompleted = true;
			
			// These are fixed world positions for the assembled calendar. Every show, flicker and
			// break routine snaps its piece back here, so they must match the scene layout.
			Piece1OrigPos = new Vector3(2.422436f, 21.96474f, zCord);
			Piece2OrigPos = new Vector3(5.847696f, 22.918f, zCord);
			Piece3OrigPos = new Vector3(10.6012f, 23.10749f, zCord);
			Piece4OrigPos = new Vector3(12.50487f, 20.35026f, zCord);
			Piece5OrigPos = new Vector3(2.521836f, 15.20744f, zCord);
			Piece6OrigPos = new Vector3(5.472535f, 13.39616f, zCord);
			Piece7OrigPos = new Vector3(12.02991f, 13.40095f, zCord);					

			
			
			// Waits 2.5 seconds before reading the profile index, which the HUD and player setup
			// fill in.
			yield return new WaitForSeconds(2.5f); // Give player times to get Hud, stats and profileIndex set.

			while (!PlayerScript.playerSetupComplete)
			{
				// wait a frame, so the frame loop goes on until the player is set up.
				yield return null;
			}
			
			// Check to see if the Calendar can be broken as a boss is defeated
			eventCalendarNowBroken = (PlayerPrefs.GetInt(MainGameScript.CurrentProfileIndex + "_EventCalendarNowBroken") == 1);
			
			// The saved key is the profile index followed by "_EventCalendarNowBroken", and only a
			// stored 1 counts as broken. For profile 2 the key is "2_EventCalendarNowBroken". A
			// profile with no saved key reads 0, so the calendar starts whole.
			Debug.Log("***************************************************************  Calendar _ arg 2 : " + MainGameScript.CurrentProfileIndex.ToString() + " : " + eventCalendarNowBroken);
			
			if (eventCalendarNowBroken == false)
			{
				SetCalendarVisibility(true); 
			}
			else
			{
				
				// While the first cinema cutscene is running, the broken-state visuals are left
				// unchanged.
				if (!Boo.Lang.Runtime.RuntimeServices.ToBool(MainGameScript.firstCinemaCutSceneInProgress))
				{
					SetCalendarVisibility(false); 
					// Only pieces for bosses already defeated come back, so a broken calendar
					// shows one piece per defeated boss.
					SetCalendarPiecesVisibility(); 
				}
			}

			
        }


		// Called when DevMode Calendar Reset is pressed
		public static void SetCalendarVisibility(bool tmp)
		{
			Debug.Log("*************************************************************** SetCalendarVisibility" + tmp.ToString());
			
			// Before Start has assigned the static references this call does nothing, so an early
			// caller gets no visibility change.
			if (StartHasCompleted)
			{			

				_largeCalendarSprite.GetComponent<Renderer>().enabled = tmp;
				
				// The sun emblem is found by its "SunGodPrefab" tag on every call, so an object
				// with that tag has to exist in the scene.
				GameObject.FindGameObjectWithTag("SunGodPrefab").GetComponent<Renderer>().enabled = tmp;
								
			}
		}


		// Called on start, loadGame and when boss is defeated, so it can come back
		// if player died, or used ruby armor, or was DevMode reset to incomplete
		public virtual void SetCalendarPiecesVisibility()
		{

			do
			{
				//wait for Start function.
			}
			while (!StartHasCompleted);
				
			// Since first time was true, we know the goal icons are not showing.. so lets see if they need showing for a reload.. or just set them all to off
			
			if (StartHasCompleted && eventCalendarNowBroken) 
			{
				// If Ruby Was defeated but card isn't showing, let's show it again, but not in the first cut scene
				if ((PlayerScript.bossDefeated[1] == true) && (MainGameScript._CutSceneQue != "Boss1Defeated")) {ShowCalendarPiece(1);}

				// A piece is skipped when its own boss-defeated cutscene is queued, so that
				// cutscene can reveal it instead. Bosses 2 to 7 follow the same pattern as boss 1.
				if ((PlayerScript.bossDefeated[2] == true) && (MainGameScript._CutSceneQue != "Boss2Defeated")) {ShowCalendarPiece(2);}

				if ((PlayerScript.bossDefeated[3] == true)  && (MainGameScript._CutSceneQue != "Boss3Defeated")) {ShowCalendarPiece(3);}

				if ((PlayerScript.bossDefeated[4] == true) && (MainGameScript._CutSceneQue != "Boss4Defeated")) {ShowCalendarPiece(4);}

				if ((PlayerScript.bossDefeated[5] == true) && (MainGameScript._CutSceneQue != "Boss5Defeated")) {ShowCalendarPiece(5);}
				
				if ((PlayerScript.bossDefeated[6] == true) && (MainGameScript._CutSceneQue != "Boss6Defeated")) {ShowCalendarPiece(6);}
				
				if ((PlayerScript.bossDefeated[7] == true)  && (MainGameScript._CutSceneQue != "Boss7Defeated")) {ShowCalendarPiece(7);}

			}
		}



		// Shake Cal and Sun by half a unit
		public static IEnumerator Shake()
		{
			MainGameScript.QueSound("rumble");
			// Runs 28 passes (i from 0 to 27). Each pass moves left by 0.5 and then right by 0.5,
			// 0.05 s apart, for about 2.8 s in total, and the net offset per pass is zero.
			int i = 0;
			
			while (i <= 27)
			{
				yield return new WaitForSeconds(0.05f);
				
				var tmpHoldThisY = _largeCalendarSprite.transform.position.x - 0.5f;
				var tmpCalPos = _largeCalendarSprite.transform.position;
				tmpCalPos.x = tmpHoldThisY;
				_largeCalendarSprite.transform.position = tmpCalPos;
				
				
				// The sun emblem gets the same 0.5 offset as the calendar so the two shake
				// together.
				var tmpHoldThisSunGodYY = GameObject.FindGameObjectWithTag("SunGodPrefab").transform.position.x - 0.5f;
				var tmpSunGodPos = GameObject.FindGameObjectWithTag("SunGodPrefab").transform.position;
				tmpSunGodPos.x = tmpHoldThisSunGodYY;
				GameObject.FindGameObjectWithTag("SunGodPrefab").transform.position = tmpSunGodPos;
				
				
				
				yield return new WaitForSeconds(0.05f);
				
				var tmpHoldThisY2 = _largeCalendarSprite.transform.position.x + 0.5f;
				var tmpCalPos2 = _largeCalendarSprite.transform.position;
				tmpCalPos2.x = tmpHoldThisY2;
				_largeCalendarSprite.transform.position = tmpCalPos2;
				
				
				var tmpHoldThisSunGodYY2 = GameObject.FindGameObjectWithTag("SunGodPrefab").transform.position.x + 0.5f;
				var tmpSunGodPos2 = GameObject.FindGameObjectWithTag("SunGodPrefab").transform.position;
				tmpSunGodPos2.x = tmpHoldThisSunGodYY2;
				GameObject.FindGameObjectWithTag("SunGodPrefab").transform.position = tmpSunGodPos2;
				i++;
			}
			
		}
		

		// Show the calendar piece
		public static void ShowCalendarPiece(int pieceId)
		{
			// Only ids 1 to 7 map to a piece. Any other id changes nothing.
			if (pieceId == 1) {
				// Snaps the piece back to its assembled spot, because the break animation leaves
				// pieces drifted away from it.
				_piece1.transform.position = Piece1OrigPos;
				_piece1.GetComponent<Renderer>().enabled = true;
			}
			if (pieceId == 2) 
			{
				_piece2.transform.position = Piece2OrigPos;
				_piece2.GetComponent<Renderer>().enabled = true;
			}
			if (pieceId == 3) 
			{
				_piece3.transform.position = Piece3OrigPos;
				_piece3.GetComponent<Renderer>().enabled = true;
			}
			if (pieceId == 4) 
			{
				_piece4.transform.position = Piece4OrigPos;
				_piece4.GetComponent<Renderer>().enabled = true;
			}
			if (pieceId == 5) 
			{
				_piece5.transform.position = Piece5OrigPos;
				_piece5.GetComponent<Renderer>().enabled = true;
			}
			if (pieceId == 6)
			{ 
				_piece6.transform.position = Piece6OrigPos;
				_piece6.GetComponent<Renderer>().enabled = true;
			}
			if (pieceId == 7) 
			{
				_piece7.transform.position = Piece7OrigPos;
				_piece7.GetComponent<Renderer>().enabled = true;
			}
			
			
		}
		
		
		// Show the calendar piece
		public static IEnumerator FlickerInCalendarPiece(int pieceId)
		{
			// pieceId must be 1 to 7, since the flicker loop below uses whichever piece was
			// picked.
			GameObject tmpPiece = null;

			
			if (pieceId == 1) 
			{
				_piece1.transform.position = Piece1OrigPos;
				_piece1.GetComponent<Renderer>().enabled = true;
				tmpPiece = _piece1;
			}
			if (pieceId == 2) 
			{
				_piece2.transform.position = Piece2OrigPos;
				_piece2.GetComponent<Renderer>().enabled = true;
				tmpPiece = _piece2;
			}
			if (pieceId == 3) 
			{
				_piece3.transform.position = Piece3OrigPos;
				_piece3.GetComponent<Renderer>().enabled = true;
				tmpPiece = _piece3;
			}
			if (pieceId == 4)
			{ 
				_piece4.transform.position = Piece4OrigPos;
				_piece4.GetComponent<Renderer>().enabled = true;
				tmpPiece = _piece4;
			}
			if (pieceId == 5)
			{ 
				_piece5.transform.position = Piece5OrigPos;
				_piece5.GetComponent<Renderer>().enabled = true;
				tmpPiece = _piece5;
			}
			if (pieceId == 6) 
			{
				_piece6.transform.position = Piece6OrigPos;
				_piece6.GetComponent<Renderer>().enabled = true;
				tmpPiece = _piece6;
			}
			if (pieceId == 7) 
			{
				_piece7.transform.position = Piece7OrigPos;
				_piece7.GetComponent<Renderer>().enabled = true;
				tmpPiece = _piece7;
			}
			
			// 10 off/on cycles of 0.1 s each, about 1 s. The piece always ends visible.
			int i = 0;
			while (i < 10) 
			{
				yield return new WaitForSeconds(0.05f);
				tmpPiece.GetComponent<Renderer>().enabled = false;
				yield return new WaitForSeconds(0.05f);
				tmpPiece.GetComponent<Renderer>().enabled = true;
				i++;
			}	
			
			
		}


		// Show the calendar piece
		public static IEnumerator FlickerInCalendarCompletedPiece(int pieceId)
		{
			GameObject tmpPiece = null;
			
			
			if (pieceId == 1) 
			{
				_piece1.transform.position = Piece1OrigPos;
				_piece1.GetComponent<Renderer>().enabled = true;
				tmpPiece = _piece1;
			}
			if (pieceId == 2) 
			{
				_piece2.transform.position = Piece2OrigPos;
				_piece2.GetComponent<Renderer>().enabled = true;
				tmpPiece = _piece2;
			}
			if (pieceId == 3) 
			{
				_piece3.transform.position = Piece3OrigPos;
				_piece3.GetComponent<Renderer>().enabled = true;
				tmpPiece = _piece3;
			}
			if (pieceId == 4)
			{ 
				_piece4.transform.position = Piece4OrigPos;
				_piece4.GetComponent<Renderer>().enabled = true;
				tmpPiece = _piece4;
			}
			if (pieceId == 5)
			{ 
				_piece5.transform.position = Piece5OrigPos;
				_piece5.GetComponent<Renderer>().enabled = true;
				tmpPiece = _piece5;
			}
			if (pieceId == 6) 
			{
				_piece6.transform.position = Piece6OrigPos;
				_piece6.GetComponent<Renderer>().enabled = true;
				tmpPiece = _piece6;
			}
			if (pieceId == 7) 
			{
				_piece7.transform.position = Piece7OrigPos;
				_piece7.GetComponent<Renderer>().enabled = true;
				tmpPiece = _piece7;
			}

			MainGameScript.QueSound("CollectedItem");
			
			
			float randX;
			float randY;
			int i = 0;
			// 20 off/on cycles, about 2 s, with one sparkle spawned on each cycle.
			while (i < 20) 
			{
				yield return new WaitForSeconds(0.05f);
				tmpPiece.GetComponent<Renderer>().enabled = false;
				yield return new WaitForSeconds(0.05f);
				tmpPiece.GetComponent<Renderer>().enabled = true;
				
				// Each sparkle lands at a random point within ±3 in x and ±2 in y of the piece. It
				// spawns at z = -2, which puts it in front of the calendar at its z of -0.492.
				randX = Random.Range((tmpPiece.transform.position.x - 3), tmpPiece.transform.position.x + 3);
				randY = Random.Range((tmpPiece.transform.position.y - 2), tmpPiece.transform.position.y + 2);
				
				Instantiate(_magicSparkle, new Vector3(randX, randY, -2), Quaternion.identity);
				
				i++;
			}	
			
			
		}

		
		// We break the large calendar into a few pieces and have them fly away
		public static IEnumerator BreakApartAnimation()
		{
			// Set pic back to original.. we dispalce each part
			_piece1.transform.position = Piece1OrigPos;
			// Every piece is reset to its assembled position first, so the drift always starts
			// from a whole calendar, even if an earlier run left pieces scattered.
			_piece2.transform.position = Piece2OrigPos;
			_piece3.transform.position = Piece3OrigPos;
			_piece4.transform.position = Piece4OrigPos;
			_piece5.transform.position = Piece5OrigPos;
			_piece6.transform.position = Piece6OrigPos;
			_piece7.transform.position = Piece7OrigPos;
			
			// The whole sprite is hidden so that only the separate pieces are visible as they move
			// apart.
			_largeCalendarSprite.GetComponent<Renderer>().enabled = false;
			
			int i = 0;
			MainGameScript.QueSound("BossDeathMaskSpawn");
			
			// 26 steps 0.03 s apart, about 0.78 s. Piece 1, for example, drifts 26 × -0.05 = -1.3
			// in x and 26 × 0.02 = +0.52 in y.
			while (i <= 25)
			{
				_piece1.transform.position = new Vector3((_piece1.transform.position.x - 0.05f), (_piece1.transform.position.y + 0.02f), _piece1.transform.position.z);
				_piece2.transform.position = new Vector3((_piece2.transform.position.x - 0.01f), (_piece2.transform.position.y + 0.03f), _piece2.transform.position.z);
				_piece3.transform.position = new Vector3((_piece3.transform.position.x + 0.01f), (_piece3.transform.position.y + 0.03f), _piece3.transform.position.z);
				_piece4.transform.position = new Vector3((_piece4.transform.position.x + 0.04f), (_piece4.transform.position.y + 0.02f), _piece4.transform.position.z);
				_piece5.transform.position = new Vector3((_piece5.transform.position.x - 0.04f), (_piece5.transform.position.y - 0.02f), _piece5.transform.position.z);
				_piece6.transform.position = new Vector3((_piece6.transform.position.x - 0.00f), (_piece6.transform.position.y - 0.03f), _piece6.transform.position.z);
				_piece6.transform.position = new Vector3((_piece6.transform.position.x - 0.00f), (_piece6.transform.position.y - 0.03f), _piece6.transform.position.z);
				_piece7.transform.position = new Vector3((_piece7.transform.position.x + 0.02f), (_piece7.transform.position.y - 0.02f), _piece7.transform.position.z);
				// The sun emblem rises 0.025 per step, 0.65 in total.
				GameObject.FindGameObjectWithTag("SunGodPrefab").transform.position = new Vector3(GameObject.FindGameObjectWithTag("SunGodPrefab").transform.position.x, (GameObject.FindGameObjectWithTag("SunGodPrefab").transform.position.y + 0.025f), GameObject.FindGameObjectWithTag("SunGodPrefab").transform.position.z);
				
				yield return new WaitForSeconds(0.03f);
				
				i++;
			}
			
			int tmp = 1;
			GameObject tmpPiece = null;
			
			// lets flicker the pieces 4 times to get some extra sparkle going
			while ( tmp <= 7)
			{
				tmpPiece = null;
				
				// Pieces vanish in the order 1, 2, 3, 4, 7, 6, 5. Going by the bottom-left
				// mapping, that is the lower row left to right, then the upper row right to left.
				if (tmp == 1) {tmpPiece = _piece1;}
				if (tmp == 2) {tmpPiece = _piece2;}
				if (tmp == 3) {tmpPiece = _piece3;}
				if (tmp == 4) {tmpPiece = _piece4;}
				if (tmp == 5) {tmpPiece = _piece7;}
				if (tmp == 6) {tmpPiece = _piece6;}
				if (tmp == 7) {tmpPiece = _piece5;}
				
				i = 0;
				
				while (i < 4)
				{
					yield return new WaitForSeconds(0.03f);
					// Each jitter moves 0.25 right and then 0.25 back, so after 4 jitters the
					// piece is where it started.
					tmpPiece.transform.position = new Vector3((tmpPiece.transform.position.x + 0.25f), tmpPiece.transform.position.y, tmpPiece.transform.position.z);
					yield return new WaitForSeconds(0.03f);
					tmpPiece.transform.position = new Vector3((tmpPiece.transform.position.x - 0.25f), tmpPiece.transform.position.y, tmpPiece.transform.position.z);
					i++;
				}
				Instantiate(_magicSparkle, tmpPiece.transform.position, Quaternion.identity);
				MainGameScript.QueSound("SndGhostAppear");
				// Each piece ends hidden after its sparkle and sound, so the later
				// ShowCalendarPiece calls are what bring pieces back.
				tmpPiece.GetComponent<Renderer>().enabled = false;
				tmp++;		
			}
			
			((SunGodScript)GameObject.FindGameObjectWithTag("SunGodPrefab").GetComponent(typeof(SunGodScript))).CalBreakFlyAwaySeqStart();

			
			
		}
		

        #region Main

        /// <summary>
        /// Left empty.
        /// </summary>
        public virtual void Main() { }

        #endregion

    }
