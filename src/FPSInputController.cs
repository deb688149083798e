using UnityEngine;

[System.Serializable]
[AddComponentMenu("Character/FPS Input Controller")]
[RequireComponent(typeof(CharacterMotor))]
public class FPSInputController : MonoBehaviour
{
    CharacterMotor motor;
    
    // Use this for initialization
    public virtual void Awake()
    {
        motor = (CharacterMotor)GetComponent(typeof(CharacterMotor));
    }
	
    public System.Boolean tmpToggle;

    public Vector3 directionVector;
    public System.Boolean showKeyboardOptions;

    // Update is called once per frame
    public virtual void Update()
    {
        //autorun, autojump if in 2dSideScroller
        if (tmpToggle)
            tmpToggle = false;
        else
            tmpToggle = true;
        
        // Flipping tmpToggle every frame swaps x between +0.005 and -0.005, so the sideways drift
        // cancels over two frames and z keeps pushing forward.
        if (tmpToggle)
            directionVector = new Vector3(.005f, 0, .05f);
        else
            directionVector = new Vector3(-.005f, 0, .05f);
        
        // Both vectors have length about 0.0502. After normalising and squaring the length, the
        // input passed on is about 0.0025 long.
        if (directionVector != Vector3.zero)
        {
            // Get the length of the directon vector and then normalize it
            // Dividing by the length is cheaper than normalizing when we already have the length anyway
            float directionLength = directionVector.magnitude;
            directionVector = directionVector / directionLength;
            
            // Make sure the length is no bigger than 1
            directionLength = Mathf.Min(1, directionLength);
            
            // Make the input vector more sensitive towards the extremes and less sensitive in the middle
            // This makes it easier to control slow speeds when using analog sticks
            directionLength = directionLength * directionLength;
            
            // Multiply the normalized direction vector by the modified length
            directionVector = directionVector * directionLength;
        }
	
        // Apply the direction to the CharacterMotor
        if ( PlayerScript.AllowChrControllerInput == true )
            motor.inputMoveDirection = transform.rotation * directionVector;

        // Jump is read only while control is allowed, no sub menu is open and the player is not
        // walking into the boss room. Otherwise inputJump is cleared.
        if (PlayerScript.PlayerWalkingIntoBossRoom == false && PlayerScript.AllowPlayerControl == true && PlayerScript.AllowChrControllerInput == true && PlayerScript.subMenuVisible == false )
        {
            // A pad button counts as jump only when its PPCMap entry is "A", which lets jump be
            // remapped to X, Y, A or B. The keyboard key counts only when showKeyboardOptions is
            // set.
            motor.inputJump = ( showKeyboardOptions && Input.GetKey(PlayerScript.PPCMap_KB_Jump_KeyCode)|| (InControlMapper.GetButton("X")&& PlayerScript.PPCMap_X == "A") || (InControlMapper.GetButton("Y") && PlayerScript.PPCMap_Y == "A") ||(InControlMapper.GetButton("A") && PlayerScript.PPCMap_A == "A") || (InControlMapper.GetButton("B") && PlayerScript.PPCMap_B == "A") );
        }
        else
        {
            motor.inputJump = false;
        }
        
        // didJustJump is set whenever inputJump is true, even when that value is held from an
        // earlier frame. It is never cleared here.
        if (motor.inputJump == true)
            PlayerScript.didJustJump = true;
    }

    /// <summary>
    /// Main is not one of Unity's event methods, so keyboard jump stays off until the inspector or
    /// other code sets the flag.
    /// </summary>
    public virtual void Main () {
        showKeyboardOptions = true;
    }
}
