using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The arcade cabinet game's player, on the arcade player controller (CharacterController,
/// sopCharacterMotor, sopFPSInputController). It keeps its sopChrState from the motor (grounded,
/// walking, jumping, facing), plays the matching clips on the sprite tagged sopPlayerSprite, opens
/// the pause menu on Select and stops when a bat or spikes kill it (SetPlayerDeadStatus). The round
/// itself (score, lives, restart) is sopMainGameScript's.
/// </summary>
[Serializable]
public class sopPlayerScript : MonoBehaviour
{
	[NonSerialized]
	public static bool gamePaused;

	[NonSerialized]
	public static bool _isDead;

	[NonSerialized]
	public static KeyCode PPCMap_KB_Jump_KeyCode = KeyCode.Space;

	public sopChrState player = new sopChrState();

	public tk2dSpriteAnimator anim;

	public sopCharacterMotor chrMotor;

	public CharacterController chrController;

	public GameObject PauseMenuObj;

	public AudioClip SndPlayerJump;

	public AudioClip SndPlayerDeath;

	public bool deathSeqStarted;

	public virtual void Start()
	{
		player = new sopChrState();
		// 1 faces left and 2 faces right, as in the main game.
		player.direction = 2;
		_isDead = false;
		gamePaused = false;
		deathSeqStarted = false;
		LoadPPCMappings();
		chrMotor = (sopCharacterMotor)GetComponent(typeof(sopCharacterMotor));
		chrController = (CharacterController)GetComponent(typeof(CharacterController));
		if (anim == null && GameObject.FindGameObjectWithTag("sopPlayerSprite") != null)
		{
			anim = (tk2dSpriteAnimator)GameObject.FindGameObjectWithTag("sopPlayerSprite").GetComponent(typeof(tk2dSpriteAnimator));
		}
		if (PauseMenuObj == null)
		{
			PauseMenuObj = (GameObject)Resources.Load("PauseMenu", typeof(GameObject));
		}
	}

	/// <summary>
	/// The keyboard jump key saved by the control setup ("SPACE" or a letter); SPACE when none is.
	/// </summary>
	public static void LoadPPCMappings()
	{
		PPCMap_KB_Jump_KeyCode = InControlMapper.GetKeyCode(PlayerPrefs.GetString("PPCMap_KB_Jump"));
		if (PPCMap_KB_Jump_KeyCode == KeyCode.None)
		{
			PPCMap_KB_Jump_KeyCode = KeyCode.Space;
		}
	}

	public static void SetPlayerDeadStatus(bool deadStatus)
	{
		_isDead = deadStatus;
	}

	public virtual void Update()
	{
		if (_isDead)
		{
			if (!deathSeqStarted)
			{
				StartCoroutine(PlayerDeathSeq());
			}
			return;
		}
		if (gamePaused)
		{
			return;
		}
		if (InControlMapper.GetButtonDown("Select") || Input.GetKeyDown(KeyCode.Escape))
		{
			OpenPauseMenu();
			return;
		}
		UpdatePlayerState();
		UpdateAnimation();
	}

	public virtual void UpdatePlayerState()
	{
		if (chrMotor == null || chrController == null)
		{
			return;
		}
		bool wasJumping = player.isJumping;
		player.isGrounded = chrController.isGrounded;
		player.isJumping = chrMotor.jumping.jumping;
		float speedX = chrMotor.movement.velocity.x;
		if (speedX > 0.1f)
		{
			player.direction = 2;
		}
		if (speedX < -0.1f)
		{
			player.direction = 1;
		}
		player.isWalking = player.isGrounded && Mathf.Abs(speedX) > 0.1f;
		player.isIdle = player.isGrounded && !player.isWalking;
		if (player.isJumping && !wasJumping && SndPlayerJump != null && GetComponent<AudioSource>() != null)
		{
			GetComponent<AudioSource>().PlayOneShot(SndPlayerJump);
		}
	}

	public virtual void UpdateAnimation()
	{
		if (anim == null)
		{
			return;
		}
		// As with the arcade's bats (sopEnemyBatScript), a sprite faces left unturned and right
		// with its rotation y set to 180.
		Quaternion rotation = anim.transform.rotation;
		rotation.y = (player.direction == 2) ? 180 : 0;
		anim.transform.rotation = rotation;
		if (!player.isGrounded)
		{
			if (!anim.IsPlaying("Jump"))
			{
				anim.Play("Jump");
			}
		}
		else if (player.isWalking)
		{
			if (!anim.IsPlaying("Walk"))
			{
				anim.Play("Walk");
			}
		}
		else if (!anim.IsPlaying("Idle"))
		{
			anim.Play("Idle");
		}
	}

	/// <summary>
	/// The menu opens in front of the arcade camera, as the main game's does in front of its own.
	/// PauseMenuScript clears gamePaused when it closes.
	/// </summary>
	public virtual void OpenPauseMenu()
	{
		if (PauseMenuObj == null || GameObject.FindGameObjectWithTag("MainCamera") == null)
		{
			return;
		}
		gamePaused = true;
		UnityEngine.Object.Instantiate(PauseMenuObj, new Vector3(GameObject.FindGameObjectWithTag("MainCamera").transform.position.x, GameObject.FindGameObjectWithTag("MainCamera").transform.position.y + 1.25f, -24.5f), Quaternion.Euler(270f, 0f, 0f));
	}

	public virtual IEnumerator PlayerDeathSeq()
	{
		deathSeqStarted = true;
		player.isDead = true;
		player.isWalking = false;
		player.isIdle = false;
		Debug.Log("sop Player Dead.");
		if (SndPlayerDeath != null && GetComponent<AudioSource>() != null)
		{
			GetComponent<AudioSource>().PlayOneShot(SndPlayerDeath);
		}
		// The player drops out of the round: the sprite blinks, then stays hidden.
		if (anim != null && anim.GetComponent<Renderer>() != null)
		{
			for (int i = 0; i < 8; i++)
			{
				anim.GetComponent<Renderer>().enabled = !anim.GetComponent<Renderer>().enabled;
				yield return new WaitForSeconds(0.1f);
			}
			anim.GetComponent<Renderer>().enabled = false;
		}
	}

	public virtual void Main()
	{
	}
}
