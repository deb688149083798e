using System;

/// <summary>
/// Turns axis input into a move direction relative to the object's facing, and sets the jump flag
/// each frame on the required motor.
/// </summary>
[Serializable]
[UnityEngine.RequireComponent(typeof(sopCharacterMotor))]
[UnityEngine.AddComponentMenu("Character/FPS Input Controller")]
/** Require a character controller to be attached to the same game object */
public class sopFPSInputController : UnityEngine.MonoBehaviour
{
	private sopCharacterMotor motor;
    //used for local multiplayer and context switching
    public bool showKeyboardOptions = true;

    public DummyWiiUGameController ControllerInput;
    public DummyWiiUGamePadButton WiiUGamePadButton;
	// Use this for initialization
    void Awake () {
    	// Cached once; RequireComponent ensures the motor exists on this object.
    	motor = (sopCharacterMotor)GetComponent(typeof(sopCharacterMotor));
    }
	
	// Update is called once per frame
	void Update () {
		// Get the input vector from kayboard or analog stick
		var directionVector = new UnityEngine.Vector3(UnityEngine.Input.GetAxis("Horizontal"), 0, UnityEngine.Input.GetAxis("Vertical"));
	
		// Skipping the zero vector avoids dividing by a zero magnitude below.
		if (directionVector != UnityEngine.Vector3.zero) {
			// Get the length of the directon vector and then normalize it
			// Dividing by the length is cheaper than normalizing when we already have the length anyway
			var directionLength = directionVector.magnitude;
			// Example: input (1,0,1) has length about 1.414, clamped to 1, so the result is a unit
			// diagonal rather than a faster one.
			directionVector = directionVector / directionLength;
			
			// Make sure the length is no bigger than 1
			directionLength = UnityEngine.Mathf.Min(1, directionLength);
			
			// Make the input vector more sensitive towards the extremes and less sensitive in the middle
			// This makes it easier to control slow speeds when using analog sticks
			directionLength = directionLength * directionLength;
			
			// Multiply the normalized direction vector by the modified length
			directionVector = directionVector * directionLength;
		}
		
		// Apply the direction to the CharacterMotor
		motor.inputMoveDirection = transform.rotation * directionVector;

		// Jump holds while any source is pressed; the keyboard key counts only when
		// showKeyboardOptions is set.
		motor.inputJump = ((showKeyboardOptions && 
			UnityEngine.Input.GetKey(sopPlayerScript.PPCMap_KB_Jump_KeyCode))		|| 
			UnityEngine.Input.GetButton("Jump") 	|| 
			InControlMapper.GetButton("A") 			|| 
			InControlMapper.GetButton("B") 			|| 
			InControlMapper.GetButton("X") 			|| 
			InControlMapper.GetButton("Y"));
	}
}
