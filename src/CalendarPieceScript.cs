/*
 * Drives a calendar piece that shows one numbered sprite, chosen by SetCalendarId, and plays an
 * appearing sequence as a coroutine. In that sequence the piece rises, blinks out, then leaves
 * sparkles in a spreading pattern below where it stood. SetCalendarId fetches tmpSprite itself, so
 * it works even before Main runs.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CalendarPieceScript : MonoBehaviour
{
	public int calId;

	public GameObject MagicSparkleObj;

	public tk2dSprite tmpSprite;
	
	public virtual void  SetCalendarId ( int tmp)
	{
		calId = tmp;
		tmpSprite = (tk2dSprite)GetComponent(typeof(tk2dSprite));
		tmpSprite.SetSprite("CalendarPieces/" + tmp);
	}

	public virtual void SetCalPieceVisibility(bool tmp)
	{
		GetComponent<Renderer>().enabled = tmp;
	}

	//############################################################## APPEAR ANIMATION
	public virtual IEnumerator AppearAnimation()
	{
		int i;

		//######### MOVE PIECE UP
		for (i=1; i<=16; i++)
		{
			Vector3 newPosition = transform.position;
			// Each step rises 0.8/i units, easing out: 0.8, 0.4, 0.27 and so on, about 2.7 units
			// over sixteen steps.
			newPosition.y = transform.position.y + (0.8f/i);
			transform.position = newPosition;
			yield return new WaitForSeconds (0.03f);
		}
		
		yield return new WaitForSeconds (1);

		// Seven blinks of 0.1 seconds each, after which the piece stays hidden.
		for (i=0; i<=6; i++)
		{
			SetCalPieceVisibility(false);
			yield return new WaitForSeconds (0.05f);
			SetCalPieceVisibility(true);
			yield return new WaitForSeconds (0.05f);
		}

		SetCalPieceVisibility(false);

		for (i=0; i<=3; i++)
		{
			// Four mirrored pairs spread 0.6 units sideways and sink 0.1 units per step from a
			// point one unit below the piece; the first pair shares one spot.
			Instantiate (MagicSparkleObj, new Vector3 (transform.position.x + (0.6f * i), 
			                                           transform.position.y - 1 - (0.1f * i), 
			                                           transform.position.z), 
			             Quaternion.identity);
			Instantiate (MagicSparkleObj, new Vector3 (transform.position.x - (0.6f * i), 
			                                           transform.position.y - 1 - (0.1f * i),
			                                           transform.position.z), 
			             Quaternion.identity);
			yield return new WaitForSeconds (0.02f);
		}

		for (i=0; i<=6; i++)
		{
			// Seven mirrored pairs then climb outward by 0.4 units per step and draw a V from that
			// same point.
			Instantiate (MagicSparkleObj, new Vector3 (transform.position.x + (0.4f * i), 
			                                           transform.position.y - 1 + (0.4f * i), 
			                                           transform.position.z), 
			             Quaternion.identity);
			Instantiate (MagicSparkleObj, new Vector3 (transform.position.x - (0.4f * i), 
			                                           transform.position.y - 1 + (0.4f * i), 
			                                           transform.position.z), 
			             Quaternion.identity);
			yield return new WaitForSeconds (0.02f);
		}
	}
	
	public virtual void Main ()
	{
		tmpSprite = (tk2dSprite)GetComponent(typeof(tk2dSprite));
	}
}
