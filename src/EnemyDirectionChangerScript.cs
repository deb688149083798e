/*
 * Holds a direction value and shrinks its object to quarter scale on start.
 */
using UnityEngine;

[System.Serializable]
public class EnemyDirectionChangerScript : MonoBehaviour
{
	public int direction;

	public void Start ()
	{
		transform.localScale = new Vector3(0.25f, 0.25f, 1);
	}

}
