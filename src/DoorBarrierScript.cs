using UnityEngine;

[System.Serializable]
public class DoorBarrierScript : MonoBehaviour {
	public bool AllowPlayerTouch;
	[System.NonSerialized]
	public static Transform wallTransform;
	[System.NonSerialized]
	public static int lowerWall;
	[System.NonSerialized]
	public static int i;
	private int wallState;
	public GameObject MagicSparkle;
	public void Start() {
		// The static fields are shared by all barriers; each barrier moves its own transform and
		// keeps its own wallState.
		DoorBarrierScript.wallTransform = this.transform;
		this.AllowPlayerTouch = true;
		DoorBarrierScript.lowerWall = 1;
		this.wallState = 1;
		this.GetComponent<Renderer>().enabled = false;
		this.GetComponent<Collider>().enabled = false;
		Vector3 wallPosition = this.transform.position;
		// The wall starts 5 units above its placed spot, hidden and with no collisions, so that
		// LowerWall can later bring it down 5 units.
		wallPosition.y = wallPosition.y + 5;
		this.transform.position = wallPosition;
	}
	public void Update() {
		// Update adds 1, and LowerWall adds another 1, which takes wallState to 3. So this block
		// fires only once per barrier, until Start sets the value back to 1.
		if (this.wallState == 1) {
			this.wallState += 1;
			DoorBarrierScript.lowerWall += 1;
			GameObject.Instantiate(MagicSparkle, new Vector3(this.transform.position.x, this.transform.position.y - 6, this.transform.position.z - 1), Quaternion.identity);
			GameObject.Instantiate(MagicSparkle, new Vector3(this.transform.position.x, this.transform.position.y - 3, this.transform.position.z - 1), Quaternion.identity);
			Debug.Log("DoorBarrierScript is running......");
			this.LowerWall();
		}
	}
	public void LowerWall() {
		DoorBarrierScript.lowerWall += 1;
		this.wallState += 1;
		this.GetComponent<Renderer>().enabled = true;
		this.GetComponent<Collider>().enabled = true;
		DoorBarrierScript.i = 0;
		// All five 1 unit steps happen in one frame, so the wall lands right away at its placed
		// height rather than sliding down.
		while (DoorBarrierScript.i < 5) {
			Vector3 wallPosition = this.transform.position;
			wallPosition.y = wallPosition.y - 1;
			this.transform.position = wallPosition;
			DoorBarrierScript.i += 1;
		}
	}
	public void Main() {
	}
}
