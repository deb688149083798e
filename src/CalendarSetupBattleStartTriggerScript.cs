/*
 * When the player sprite enters, this starts the calendar boss setup once: it hides the sun god
 * prop, then reads a saved flag for the profile and either restarts the retry battle or removes
 * the sun god prefab.
 */
using UnityEngine;

[System.Serializable]
public class CalendarSetupBattleStartTriggerScript : MonoBehaviour
{
	public GameObject SunGodProp;
	
	public virtual void  OnTriggerEnter ( Collider other )
	{
		if (other.tag == "PlayerSprite")
		{
			this.GetComponent<Collider>().enabled = false;
			SunGodProp.GetComponent<Renderer>().enabled = false;

			// A missing key reads as 0.
			bool retryPartStarted = PlayerPrefs.GetInt(MainGameScript.CurrentProfileIndex + "_SGDia_boss7") == 1 ? true : false;
			
			if (retryPartStarted)
			{
				
				GameObject.FindGameObjectWithTag("LargeCalendarMissingCenter").GetComponent<LargeCalendarSunGodTrapColliderScript>().BattleRoyalRetryStart();
				Debug.Log("Here.");
			}
				
			else
			{

				Destroy(GameObject.FindGameObjectWithTag("SunGodPrefab"));

				Debug.Log("Here....");
			}
				
		}
	}
	
	public virtual void Main () {}
}
