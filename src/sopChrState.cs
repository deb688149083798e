/// <summary>
/// Serializable record of one character's movement, attack, climbing and life state. The
/// constructor sets only idle and energy, so every other flag starts false and every number starts
/// at zero.
/// </summary>
[System.Serializable]
public class sopChrState
{
	public bool isIdle;
	public bool isWalking;
	public bool isJumping;
	public bool isAttacking;
	public bool isThrowingBoomerang;
	public bool isWhipping;
	public bool isGrounded;
	public bool isDucking;
	public bool isCatchingBoomerang;
	public bool isTouchingClimable;
	public bool isClimbing;
	public float climableItemXCenter;
	public float climableItemYMax;
	public bool isTouchingVineTop;
	public bool isDead;
	public int deathCounter;
	public int direction;
	public int attackType;
	public int attackCounter;
	public int energy;

	public sopChrState()
	{
		isIdle = true;
		energy = 5;
	}
}
