using System;
using UnityEngine;

/// <summary>
/// Moves the CharacterController on this object from inputMoveDirection and inputJump, with
/// gravity and a jump that goes higher while the jump button is held (BossCharacterMotorJumping:
/// baseHeight, then extraHeight more while held).
///
/// inputMoveDirection gives the heading: the motor walks along its horizontal part at the full
/// CharacterMotorMovement.maxSidewaysSpeed whatever its length (FPSInputController feeds a tiny
/// constant forward vector turned by the PlayerController's rotation); a zero vector stands still.
///
/// This motor is the player's, and its state is static so the player scripts can read it from
/// anywhere: canControl (input counts), useFixedUpdate (step in FixedUpdate rather than Update),
/// isJumping (from the take-off until the landing) and isFalling (in the air and going down).
/// BossCharacterMotor and sopCharacterMotor are the same motor with their own speed and control
/// and without touching these statics.
///
/// Standing on something that moves (a FloatingPlatformScript platform), the character moves with
/// it; movementTransfer says what a jump from it keeps: None drops the platform's motion,
/// InitTransfer and PermaTransfer add the platform's velocity to the jump, PermaLocked keeps
/// carrying the character with the platform until it lands again.
/// </summary>
[Serializable]
[RequireComponent(typeof(CharacterController))]
[AddComponentMenu("Character/Character Motor")]
public class CharacterMotor : MonoBehaviour
{
	[NonSerialized]
	public static bool canControl = true;

	[NonSerialized]
	public static bool useFixedUpdate = true;

	[NonSerialized]
	public static bool isJumping;

	[NonSerialized]
	public static bool isFalling;

	[NonSerialized]
	public Vector3 inputMoveDirection = Vector3.zero;

	[NonSerialized]
	public bool inputJump;

	public CharacterMotorMovement movement = new CharacterMotorMovement();

	public BossCharacterMotorJumping jumping = new BossCharacterMotorJumping();

	public MovementTransferOnJump movementTransfer = MovementTransferOnJump.PermaTransfer;

	// What the character stands on, and where on it (in its local space).
	[NonSerialized]
	public Transform activePlatform;

	[NonSerialized]
	public Vector3 activeLocalPoint;

	[NonSerialized]
	public Vector3 activeGlobalPoint;

	[NonSerialized]
	public Vector3 platformVelocity;

	[NonSerialized]
	public bool grounded;

	private CharacterController controller;

	public virtual void Awake()
	{
		controller = (CharacterController)GetComponent(typeof(CharacterController));
	}

	public virtual void OnDisable()
	{
		activePlatform = null;
	}

	public virtual void FixedUpdate()
	{
		if (IsUsingFixedUpdate())
		{
			UpdateFunction();
		}
	}

	public virtual void Update()
	{
		if (!IsUsingFixedUpdate())
		{
			UpdateFunction();
		}
	}

	public virtual void UpdateFunction()
	{
		float deltaTime = Time.deltaTime;
		if (controller == null)
		{
			controller = (CharacterController)GetComponent(typeof(CharacterController));
		}
		if (controller == null || !(deltaTime > 0f))
		{
			return;
		}
		// First go along with the platform, by as much as it moved since the last step.
		platformVelocity = Vector3.zero;
		if (activePlatform != null && (grounded || movementTransfer == MovementTransferOnJump.PermaLocked))
		{
			Vector3 carried = activePlatform.TransformPoint(activeLocalPoint) - activeGlobalPoint;
			if (carried.sqrMagnitude > 1E-10f)
			{
				controller.Move(carried);
				platformVelocity = carried / deltaTime;
			}
		}
		Vector3 velocity = movement.velocity;
		velocity = ApplyInputVelocityChange(velocity, deltaTime);
		velocity = ApplyGravityAndJumping(velocity, deltaTime);
		Vector3 lastPosition = transform.position;
		CollisionFlags collisionFlags = controller.Move(velocity * deltaTime);
		// The velocity actually moved with: a wall stops the walk, a ceiling ends the rise.
		Vector3 oldHVelocity = new Vector3(velocity.x, 0f, velocity.z);
		movement.velocity = (transform.position - lastPosition) / deltaTime;
		Vector3 newHVelocity = new Vector3(movement.velocity.x, 0f, movement.velocity.z);
		if (oldHVelocity != Vector3.zero)
		{
			float projectedNewVelocity = Vector3.Dot(newHVelocity, oldHVelocity) / oldHVelocity.sqrMagnitude;
			movement.velocity = oldHVelocity * Mathf.Clamp01(projectedNewVelocity) + movement.velocity.y * Vector3.up;
		}
		else
		{
			movement.velocity = new Vector3(0f, movement.velocity.y, 0f);
		}
		if (movement.velocity.y < velocity.y - 0.001f)
		{
			if (movement.velocity.y < 0f)
			{
				movement.velocity.y = velocity.y;
			}
			else
			{
				jumping.holdingJumpButton = false;
			}
		}
		bool hitGround = (collisionFlags & CollisionFlags.Below) != 0 || controller.isGrounded;
		if (grounded && !hitGround)
		{
			// Walked off a ledge or jumped.
			grounded = false;
		}
		else if (!grounded && hitGround && movement.velocity.y <= 0f)
		{
			grounded = true;
			jumping.jumping = false;
		}
		if (grounded)
		{
			activePlatform = FindGround();
		}
		else if (movementTransfer != MovementTransferOnJump.PermaLocked)
		{
			activePlatform = null;
		}
		if (activePlatform != null)
		{
			activeGlobalPoint = transform.position;
			activeLocalPoint = activePlatform.InverseTransformPoint(activeGlobalPoint);
		}
		SetMotorState(jumping.jumping, !grounded && movement.velocity.y < 0f);
	}

	public virtual Vector3 ApplyInputVelocityChange(Vector3 velocity, float deltaTime)
	{
		Vector3 desiredVelocity = Vector3.zero;
		Vector3 heading = new Vector3(inputMoveDirection.x, 0f, inputMoveDirection.z);
		if (IsControllable() && heading != Vector3.zero)
		{
			desiredVelocity = heading.normalized * GetMaxSidewaysSpeed();
		}
		float maxVelocityChange = (grounded ? movement.maxGroundAcceleration : movement.maxAirAcceleration) * deltaTime;
		Vector3 velocityChange = desiredVelocity - new Vector3(velocity.x, 0f, velocity.z);
		if (velocityChange.sqrMagnitude > maxVelocityChange * maxVelocityChange)
		{
			velocityChange = velocityChange.normalized * maxVelocityChange;
		}
		// Without control the walk still comes to a stop on the ground, while a jump keeps its
		// momentum.
		if (grounded || IsControllable())
		{
			velocity += velocityChange;
		}
		return velocity;
	}

	public virtual Vector3 ApplyGravityAndJumping(Vector3 velocity, float deltaTime)
	{
		bool controllable = IsControllable();
		if (!inputJump || !controllable)
		{
			jumping.holdingJumpButton = false;
			jumping.lastButtonDownTime = -100f;
		}
		if (inputJump && jumping.lastButtonDownTime < 0f && controllable)
		{
			jumping.lastButtonDownTime = Time.time;
		}
		if (grounded)
		{
			velocity.y = Mathf.Min(0f, velocity.y) - movement.gravity * deltaTime;
		}
		else
		{
			velocity.y = movement.velocity.y - movement.gravity * deltaTime;
			// While the button is held, gravity is cancelled long enough to climb extraHeight
			// more.
			if (jumping.jumping && jumping.holdingJumpButton)
			{
				if (Time.time < jumping.lastStartTime + jumping.extraHeight / CalculateJumpVerticalSpeed(jumping.baseHeight))
				{
					velocity += jumping.jumpDir * movement.gravity * deltaTime;
				}
			}
			velocity.y = Mathf.Max(velocity.y, -movement.maxFallSpeed);
		}
		if (grounded)
		{
			// A press up to 0.2 s old still jumps, so one made just before landing counts.
			if (jumping.enabled && controllable && Time.time - jumping.lastButtonDownTime < 0.2f)
			{
				grounded = false;
				jumping.jumping = true;
				jumping.lastStartTime = Time.time;
				jumping.lastButtonDownTime = -100f;
				jumping.holdingJumpButton = true;
				jumping.jumpDir = Vector3.up;
				velocity.y = 0f;
				velocity += jumping.jumpDir * CalculateJumpVerticalSpeed(jumping.baseHeight);
				if (movementTransfer == MovementTransferOnJump.InitTransfer || movementTransfer == MovementTransferOnJump.PermaTransfer)
				{
					velocity += platformVelocity;
				}
			}
			else
			{
				jumping.holdingJumpButton = false;
			}
		}
		return velocity;
	}

	/// <summary>
	/// The solid collider right under the character's feet (its top touching the character's bottom).
	/// </summary>
	public virtual Transform FindGround()
	{
		Bounds own = controller.bounds;
		Transform ground = null;
		float groundTop = float.NegativeInfinity;
		UnityEngine.Object[] colliders = FindObjectsOfType(typeof(Collider));
		for (int i = 0; i < colliders.Length; i++)
		{
			Collider other = (Collider)colliders[i];
			if (other == controller || other.isTrigger || !other.enabled || other.transform.IsChildOf(transform))
			{
				continue;
			}
			Bounds b = other.bounds;
			if (Mathf.Abs(b.max.y - own.min.y) > 0.02f || b.max.x <= own.min.x || b.min.x >= own.max.x || b.max.z <= own.min.z || b.min.z >= own.max.z)
			{
				continue;
			}
			if (b.max.y > groundTop)
			{
				groundTop = b.max.y;
				ground = other.transform;
			}
		}
		return ground;
	}

	public virtual float CalculateJumpVerticalSpeed(float targetJumpHeight)
	{
		return Mathf.Sqrt(2f * targetJumpHeight * movement.gravity);
	}

	public virtual float GetMaxSidewaysSpeed()
	{
		return CharacterMotorMovement.maxSidewaysSpeed;
	}

	public virtual bool IsControllable()
	{
		return canControl;
	}

	public virtual bool IsUsingFixedUpdate()
	{
		return useFixedUpdate;
	}

	public virtual void SetMotorState(bool jumpingNow, bool fallingNow)
	{
		isJumping = jumpingNow;
		isFalling = fallingNow;
	}

	public virtual void Main()
	{
	}
}
