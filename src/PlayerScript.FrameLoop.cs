using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;

/// <summary>
/// The player's frame loop and the members other scripts call: input (walk, duck, climb, swim,
/// attack with the current weapon, use the current item, weapon and item select, the sub-menu and
/// the pause menu), the room-to-room camera move, health, water air, keys, inventory and the
/// profile flags a level starts with.
/// </summary>
public partial class PlayerScript
{
	// The live player, for the static members that change its instance state.
	public static PlayerScript _playerScript;
	// "true" in the ItemUseOption pref: Up + attack uses the current item.
	public static bool ItemUseOption;
	public bool animationLoopStarted;
	// -1 left, 1 right, 0 stand: the heading handed to the motor in LateUpdate.
	public int playerMoveDirection;
	public bool playerWasGrounded;
	public bool playerClimbSetup;
	// The climb line of the vine last let go of: being in the air catches that vine again only
	// after a landing.
	public float vineLeftX = float.NaN;
	public float climbSpeed;
	public Transform camMoveTransform;

	public virtual void Awake()
	{
		_playerScript = this;
		climbSpeed = 5f;
		if (player == null)
		{
			player = new ChrState();
		}
	}

	public virtual void Update()
	{
		_playerScript = this;
		playerMoveDirection = 0;
		mainCounter++;
		if (!animationLoopStarted)
		{
			if (anim == null)
			{
				anim = ((tk2dSpriteAnimator)(GetComponent(typeof(tk2dSpriteAnimator))));
			}
			if (anim == null && PlayerSprite != null)
			{
				anim = ((tk2dSpriteAnimator)(PlayerSprite.GetComponent(typeof(tk2dSpriteAnimator))));
			}
			if (anim != null && chrController != null)
			{
				animationLoopStarted = true;
				StartCoroutine(PlayerAnimationLoop());
			}
		}
		if (ReDrawHudWeaponAndItemIconsQue)
		{
			ReDrawHudWeaponAndItemIconsQue = false;
			ReDrawHudWeaponAndItemIcons();
		}
		if (chrController == null || chrMotor == null || !playerSetupComplete)
		{
			return;
		}
		UpdatePlayerState();
		UpdateInvincibility();
		UpdateTurnToStone();
		UpdateWater();
		if (forceClosedSubMenu)
		{
			forceClosedSubMenu = false;
			if (subMenuVisible || subMenuAnimInProgress)
			{
				StartCoroutine(ShowSubMenu(false));
			}
		}
		if (gamePaused)
		{
			return;
		}
		// [Select] or Escape opens the pause menu, which clears gamePaused again when it closes.
		if ((InControlMapper.GetButtonDown("Select") || Input.GetKeyDown(KeyCode.Escape)) && !subMenuVisible && !subMenuAnimInProgress && AllowPlayerControl && !player.isDead && !_CameraMoveInProgress && PauseMenuObj != null)
		{
			OpenPauseMenu();
			return;
		}
		if (subMenuVisible || subMenuAnimInProgress)
		{
			UpdateSubMenu();
			return;
		}
		if (_CameraMoveInProgress)
		{
			UpdateCameraMove();
			return;
		}
		CheckForRoomChange();
		if (_CameraMoveInProgress)
		{
			return;
		}
		// The motor takes input only while the player has control; walking into a boss room moves
		// the player on its own.
		CharacterMotor.canControl = AllowPlayerControl && !player.isDead && !turnToStone;
		// Control given back after a dialogue that turned the motor off (the boss intros) brings the
		// motor back too; on a vine it stays off.
		if (AllowPlayerControl && lvlStartAllowPlayerMovement && !player.isClimbing)
		{
			chrMotor.enabled = true;
		}
		UpdateClimbing();
		UpdateWalking();
		UpdateAttackAndItems();
		UpdateWalkIntoBossRoom();
		_PlayerDirection = player.direction;
	}

	/// <summary>
	/// FPSInputController turns its constant forward push into the motor's heading each Update;
	/// here, after every Update, the heading is set to where the player walks (or zero to stand).
	/// </summary>
	public virtual void LateUpdate()
	{
		if (chrMotor == null)
		{
			return;
		}
		if (player != null && player.isClimbing)
		{
			chrMotor.inputMoveDirection = Vector3.zero;
			return;
		}
		chrMotor.inputMoveDirection = new Vector3(playerMoveDirection, 0, 0);
	}

	/// <summary>
	/// Runs one pass of the animation generator PlayerAnimationLoopGenerator per frame; a pass that waits (whip, throw,
	/// power-up, tired) holds the next pass back until it ends.
	/// </summary>
	public virtual IEnumerator PlayerAnimationLoop()
	{
		while (true)
		{
			System.Collections.Generic.IEnumerator<WaitForSeconds> pass = new PlayerAnimationLoopGenerator(this).GetEnumerator();
			while (true)
			{
				if (!pass.MoveNext())
				{
					break;
				}
				yield return pass.Current;
			}
			yield return null;
		}
	}

	public virtual Vector3 GetPlayerPosition()
	{
		if (chrController != null)
		{
			return chrController.transform.position;
		}
		return transform.position;
	}

	// ------------------------------------------------------------------ state kept in step

	public virtual void UpdatePlayerState()
	{
		bool grounded = chrController.isGrounded || chrMotor.grounded;
		if (player.isClimbing)
		{
			grounded = false;
		}
		_isGrounded = grounded;
		player.isGrounded = grounded;
		_isJumping = CharacterMotor.isJumping;
		player.isJumping = CharacterMotor.isJumping;
		// didJustJump is set by FPSInputController when jump is pressed: the take-off plays the
		// jump sound once and the landing that ends the jump puts the smoke at the feet.
		if (didJustJump && CharacterMotor.isJumping)
		{
			didJustJumpCounter++;
			if (didJustJumpCounter == 1)
			{
				MainGameScript.QueSound("SndPlayerJump");
			}
		}
		if (!playerWasGrounded && grounded && !player.isClimbing)
		{
			if (didJustJump && didJustJumpCounter > 0 && PlayerLandSmokeCubeParticle != null)
			{
				Vector3 feet = GetPlayerPosition();
				UnityEngine.Object.Instantiate(PlayerLandSmokeCubeParticle, new Vector3(feet.x, feet.y - 1.5f, feet.z), Quaternion.identity);
			}
			didJustJump = false;
			didJustJumpCounter = 0;
		}
		if (grounded && !CharacterMotor.isJumping && didJustJumpCounter > 0)
		{
			didJustJump = false;
			didJustJumpCounter = 0;
		}
		playerWasGrounded = grounded;
		_isWhipping = player.isWhipping;
		_isSpearing = player.isSpearing;
		_isClimbing = player.isClimbing;
		_isDucking = player.isDucking;
		_isDead = player.isDead;
		_PlayerDirection = player.direction;
		_health = health;
		_isInvincible = isInvincible;
		CameraMoveInProgress = _CameraMoveInProgress;
		PlayerCameraMoveInProgress = _PlayerCameraMoveInProgress;
		cutSceneInProgress = _cutSceneInProgress;
		_currentItemSlotId = CurrentItemSlotId;
		_currentSubMenuItem = currentSubMenuItem;
		YellowDiamondCount = _yellowDiamondCount;
		BlueDiamondCount = _blueDiamondCount;
		NecklaceCount = _necklaceCount;
		// A boomerang that never came back leaves the throw half done: after 4 s it is given up.
		if (player.isAttacking && !player.isSpearing)
		{
			attackStuckCounter++;
			if (attackStuckCounter > 240)
			{
				player.isAttacking = false;
				player.isThrowingBoomerang = false;
				player.attackCounter = 0;
				attackStuckCounter = 0;
				CharacterMotorMovement.maxSidewaysSpeed = playerSpeed;
			}
		}
		else
		{
			attackStuckCounter = 0;
			if (player.attackCounter != 0 && !player.isSpearing && !_isCatchingBoomerang && GameObject.FindGameObjectWithTag("Boomerang") == null)
			{
				player.attackCounter = 0;
			}
		}
	}

	public virtual void UpdateInvincibility()
	{
		if (invincibilityCounter <= 0)
		{
			return;
		}
		invincibilityCounter--;
		Renderer spriteRenderer = null;
		if (PlayerSprite != null)
		{
			spriteRenderer = PlayerSprite.GetComponent<Renderer>();
		}
		if (invincibilityCounter > 0)
		{
			if (spriteRenderer != null && !player.isDead)
			{
				spriteRenderer.enabled = (invincibilityCounter % 8) < 4;
			}
		}
		else
		{
			isInvincible = false;
			_isInvincible = false;
			if (spriteRenderer != null)
			{
				spriteRenderer.enabled = true;
			}
		}
	}

	public virtual void UpdateTurnToStone()
	{
		if (!turnToStone)
		{
			return;
		}
		turnToStoneCounter++;
		if (turnToStoneCounter == 1)
		{
			SetPlayerMovement(false);
			AllowChrControllerInput = false;
			if (anim != null)
			{
				anim.Stop();
			}
		}
		// The player greys over one second and stays that way.
		tk2dSprite stoneSprite = PlayerTk2dSprite;
		if (stoneSprite == null && PlayerSprite != null)
		{
			stoneSprite = ((tk2dSprite)(PlayerSprite.GetComponent(typeof(tk2dSprite))));
		}
		if (stoneSprite != null && turnToStoneCounter <= 60)
		{
			float grey = 1f - (0.5f * turnToStoneCounter / 60f);
			stoneSprite.color = new Color(grey, grey, grey, 1f);
		}
	}

	// ------------------------------------------------------------------ walking, ducking, climbing

	public virtual void UpdateWalking()
	{
		if (player.isClimbing)
		{
			return;
		}
		bool canWalk = AllowPlayerControl && AllowChrControllerInput && !PlayerWalkingIntoBossRoom && !player.isDead && !_isTired && !_isReceivingPowerUp && !turnToStone && !_cutSceneInProgress && !MainGameScript.levelCompleteSeqInProgress;
		bool leftHeld = InControlMapper.GetButton("Left");
		bool rightHeld = InControlMapper.GetButton("Right");
		int moveDir = 0;
		if (canWalk && leftHeld && !rightHeld)
		{
			moveDir = -1;
		}
		if (canWalk && rightHeld && !leftHeld)
		{
			moveDir = 1;
		}
		// Down on the ground ducks, and a ducking player does not walk.
		if (canWalk && _isGrounded && InControlMapper.GetButton("Down") && !_isTouchingClimable && !player.isWhipping && !player.isSpearing)
		{
			player.isDucking = true;
			moveDir = 0;
		}
		else
		{
			player.isDucking = false;
		}
		_isDucking = player.isDucking;
		// A whip or spear keeps the way the player faces; turning waits until it ends.
		if (moveDir != 0 && !player.isWhipping && !player.isSpearing)
		{
			if (moveDir < 0)
			{
				player.@direction = 1;
			}
			else
			{
				player.@direction = 2;
			}
		}
		_PlayerDirection = player.direction;
		player.isWalking = moveDir != 0 && _isGrounded;
		player.isIdle = !player.isWalking && _isGrounded;
		walking = player.isWalking;
		// A grounded whip against a platform pushes along forceLeft/forceRight at the negative
		// speed the animation loop sets, so the swing nudges the player back.
		if (forceLeft)
		{
			moveDir = -1;
		}
		if (forceRight)
		{
			moveDir = 1;
		}
		playerMoveDirection = moveDir;
	}

	public virtual void UpdateClimbing()
	{
		// The vine renews _isTouchingClimable while the player is in it; Up (or being in the air,
		// but not off the vine just let go of) catches it.
		if (chrController.isGrounded)
		{
			vineLeftX = float.NaN;
		}
		if (!player.isClimbing && _isTouchingClimable && AllowPlayerControl && !player.isDead && (InControlMapper.GetButton("Up") || (!_isGrounded && _climableItemXCenter != vineLeftX)))
		{
			SetPlayerClimbingStatus(true);
		}
		if (player.isClimbing && !playerClimbSetup)
		{
			playerClimbSetup = true;
			chrMotor.movement.velocity = Vector3.zero;
			chrMotor.enabled = false;
			player.isWalking = false;
			player.isDucking = false;
		}
		if (!player.isClimbing && playerClimbSetup)
		{
			playerClimbSetup = false;
			chrMotor.movement.velocity = Vector3.zero;
			if (lvlStartAllowPlayerMovement)
			{
				chrMotor.enabled = true;
			}
		}
		if (!player.isClimbing)
		{
			_isTouchingClimable = false;
			player.isTouchingClimable = false;
			return;
		}
		bool upHeld = InControlMapper.GetButton("Up") && AllowPlayerControl;
		bool downHeld = InControlMapper.GetButton("Down") && AllowPlayerControl;
		Vector3 pos = GetPlayerPosition();
		float dy = 0f;
		if (upHeld)
		{
			dy = climbSpeed * Time.deltaTime;
		}
		if (downHeld)
		{
			dy = -climbSpeed * Time.deltaTime;
		}
		// The climb goes no higher than the vine's top.
		if (dy > 0 && pos.y + dy > _climableItemYMax)
		{
			dy = Mathf.Max(0f, _climableItemYMax - pos.y);
		}
		chrController.Move(new Vector3(_climableItemXCenter - pos.x, dy, 0));
		// Holding still, or pressing on at the top, shows the climb idle.
		player.isIdle = dy == 0;
		// Climbing down onto the floor, or jumping, lets go of the vine.
		if ((downHeld && chrController.isGrounded) || (IsJumpPressed() && AllowPlayerControl))
		{
			SetPlayerClimbingStatus(false);
			SetPlayerTouchingClimable(false);
			vineLeftX = _climableItemXCenter;
		}
	}

	public virtual void UpdateWalkIntoBossRoom()
	{
		if (!PlayerWalkingIntoBossRoom)
		{
			playerWalkingIntoBossRoomCounter = 0;
			return;
		}
		// The raised boss wall lets the player walk on through the door for a moment.
		playerWalkingIntoBossRoomCounter++;
		if (playerWalkingIntoBossRoomCounter <= 90 && !player.isDead)
		{
			CharacterMotor.canControl = true;
			if (player.direction == 1)
			{
				playerMoveDirection = -1;
			}
			else
			{
				playerMoveDirection = 1;
			}
			player.isWalking = true;
			player.isIdle = false;
		}
	}

	// ------------------------------------------------------------------ input roles

	/// <summary>
	/// A pad button counts for a role when its PPCMap entry names that role: "A" jump, "B"
	/// attack, "Y" use item (the letters ControlSetupMenuScript saves).
	/// </summary>
	public static bool GetMappedButtonDown(string role)
	{
		return (InControlMapper.GetButtonDown("A") && PPCMap_A == role) || (InControlMapper.GetButtonDown("B") && PPCMap_B == role) || (InControlMapper.GetButtonDown("X") && PPCMap_X == role) || (InControlMapper.GetButtonDown("Y") && PPCMap_Y == role);
	}

	public static bool IsJumpPressed()
	{
		return GetMappedButtonDown("A") || Input.GetKeyDown(PPCMap_KB_Jump_KeyCode);
	}

	public static bool IsAttackPressed()
	{
		return GetMappedButtonDown("B") || Input.GetKeyDown(PPCMap_KB_Attack_KeyCode);
	}

	public static bool IsItemPressed()
	{
		return GetMappedButtonDown("Y") || Input.GetKeyDown(PPCMap_KB_Item_KeyCode);
	}

	public static bool IsSubMenuTogglePressed()
	{
		return Input.GetKeyDown(PPCMap_KB_ItemSelect_KeyCode) || InControlMapper.GetButtonDown("Start");
	}

	/// <summary>
	/// Reads the control setup's saved mappings. Missing pad roles take the defaults the setup
	/// menu resets to (A jump, B and X attack, Y item); if any keyboard key is missing all five
	/// take Z/SPACE/Y/W/A. Everything reads these statics each frame, so a save applies at once.
	/// </summary>
	public static void LoadPPCMappings()
	{
		PPCMap_A = PlayerPrefs.GetString("PPCMap_A");
		PPCMap_B = PlayerPrefs.GetString("PPCMap_B");
		PPCMap_X = PlayerPrefs.GetString("PPCMap_X");
		PPCMap_Y = PlayerPrefs.GetString("PPCMap_Y");
		if (PPCMap_A != "A" && PPCMap_A != "B" && PPCMap_A != "Y")
		{
			PPCMap_A = "A";
		}
		if (PPCMap_B != "A" && PPCMap_B != "B" && PPCMap_B != "Y")
		{
			PPCMap_B = "B";
		}
		if (PPCMap_X != "A" && PPCMap_X != "B" && PPCMap_X != "Y")
		{
			PPCMap_X = "B";
		}
		if (PPCMap_Y != "A" && PPCMap_Y != "B" && PPCMap_Y != "Y")
		{
			PPCMap_Y = "Y";
		}
		PPCMap_KB_Attack = PlayerPrefs.GetString("PPCMap_KB_Attack");
		PPCMap_KB_Jump = PlayerPrefs.GetString("PPCMap_KB_Jump");
		PPCMap_KB_Item = PlayerPrefs.GetString("PPCMap_KB_Item");
		PPCMap_KB_WPNSelect = PlayerPrefs.GetString("PPCMap_KB_WPNSelect");
		PPCMap_KB_ItemSelect = PlayerPrefs.GetString("PPCMap_KB_ItemSelect");
		if (PPCMap_KB_Attack == string.Empty || PPCMap_KB_Jump == string.Empty || PPCMap_KB_Item == string.Empty || PPCMap_KB_WPNSelect == string.Empty || PPCMap_KB_ItemSelect == string.Empty)
		{
			PPCMap_KB_Attack = "Z";
			PPCMap_KB_Jump = "SPACE";
			PPCMap_KB_Item = "Y";
			PPCMap_KB_WPNSelect = "W";
			PPCMap_KB_ItemSelect = "A";
		}
		PPCMap_KB_Attack_KeyCode = InControlMapper.GetKeyCode(PPCMap_KB_Attack);
		PPCMap_KB_Jump_KeyCode = InControlMapper.GetKeyCode(PPCMap_KB_Jump);
		PPCMap_KB_Item_KeyCode = InControlMapper.GetKeyCode(PPCMap_KB_Item);
		PPCMap_KB_WPNSelect_KeyCode = InControlMapper.GetKeyCode(PPCMap_KB_WPNSelect);
		PPCMap_KB_ItemSelect_KeyCode = InControlMapper.GetKeyCode(PPCMap_KB_ItemSelect);
		ItemUseOption = PlayerPrefs.GetString("ItemUseOption") == "true";
		Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("LoadPPCMappings : ", PPCMap_A), PPCMap_B), PPCMap_X), PPCMap_Y), " : "), PPCMap_KB_Attack), "/"), PPCMap_KB_Jump), "/"), PPCMap_KB_Item), "/"), PPCMap_KB_WPNSelect), "/"), PPCMap_KB_ItemSelect), " : ItemUseOption "), ItemUseOption.ToString()));
	}

	// ------------------------------------------------------------------ attack, items, weapons

	public virtual void UpdateAttackAndItems()
	{
		bool canAct = AllowPlayerControl && AllowChrControllerInput && !player.isDead && !player.isClimbing && !_isReceivingPowerUp && !_isTired && !turnToStone && !PlayerWalkingIntoBossRoom && !_cutSceneInProgress && !MainGameScript.levelCompleteSeqInProgress;
		if (!canAct)
		{
			return;
		}
		if (Input.GetKeyDown(PPCMap_KB_WPNSelect_KeyCode) || InControlMapper.GetButtonDown("RB"))
		{
			SelectNextWeapon(1);
		}
		else if (InControlMapper.GetButtonDown("LB"))
		{
			SelectNextWeapon(-1);
		}
		if (IsSubMenuTogglePressed())
		{
			StartCoroutine(ShowSubMenu(true));
			return;
		}
		bool attackPressed = IsAttackPressed();
		// With the "UP + ATTACK" option, attack while holding Up uses the item instead.
		if (IsItemPressed() || (ItemUseOption && attackPressed && InControlMapper.GetButton("Up")))
		{
			UseCurrentItem();
			return;
		}
		if (!attackPressed)
		{
			return;
		}
		if (CurrentWeaponId == 3 && hasBoomerang)
		{
			ThrowBoomerang();
		}
		else if (CurrentWeaponId == 60 && hasSpear)
		{
			ThrowSpear();
		}
		else
		{
			WhipAttack();
		}
	}

	/// <summary>
	/// The whip: the animation loop pulses the WhipHitBox while player.isWhipping, and
	/// IsPlayerWhipping() answers true for that long. With the fire-ring upgrade the swing also
	/// sends a ring shot.
	/// </summary>
	public virtual void WhipAttack()
	{
		if (player.isWhipping || player.isSpearing || player.isAttacking)
		{
			return;
		}
		player.isWhipping = true;
		_isWhipping = true;
		MainGameScript.QueSound("Throw");
		if (hasObsidianFireRingUpgrade && PlayerFireRingShotPrefab != null)
		{
			Vector3 pos = GetPlayerPosition();
			GameObject ringShot = (GameObject)UnityEngine.Object.Instantiate(PlayerFireRingShotPrefab, pos, Quaternion.identity);
			ringShot.SendMessage("SetDirection", player.direction);
			ringShot.SendMessage("SetStartPosition", pos);
			ringShot.SendMessage("StartObj", true);
		}
	}

	/// <summary>
	/// The boomerang: the animation loop plays ThrowB and spawns it at attackCounter 13; one
	/// boomerang flies at a time.
	/// </summary>
	public virtual void ThrowBoomerang()
	{
		if (player.isAttacking || player.isWhipping || player.isSpearing)
		{
			return;
		}
		if (GameObject.FindGameObjectWithTag("Boomerang") != null)
		{
			return;
		}
		player.isAttacking = true;
		player.isThrowingBoomerang = true;
		player.attackCounter = 1;
		MainGameScript.QueSound("Throw");
	}

	/// <summary>
	/// The spear is thrown as the shadow boss throws its own: SetDirection, SetStartPosition and
	/// StartObj on the new SpearThrowPrefab; the animation loop plays Spear and ends the throw.
	/// </summary>
	public virtual void ThrowSpear()
	{
		if (player.isSpearing || player.isWhipping || player.isAttacking)
		{
			return;
		}
		player.isSpearing = true;
		_isSpearing = true;
		player.isAttacking = true;
		player.attackCounter = 0;
		MainGameScript.QueSound("Throw");
		if (SpearThrowPrefab != null)
		{
			Vector3 pos = GetPlayerPosition();
			GameObject spear = (GameObject)UnityEngine.Object.Instantiate(SpearThrowPrefab, pos, Quaternion.Euler(0f, 0f, 270f));
			spear.SendMessage("SetDirection", player.direction);
			spear.SendMessage("SetStartPosition", pos);
			spear.SendMessage("StartObj", true);
		}
	}

	/// <summary>
	/// Weapons sit in slots 11 (whip), 12 (boomerang) and 13 (spear); a weapon the player
	/// does not own is passed over, so without one the whip stays.
	/// </summary>
	public virtual void SelectNextWeapon(int step)
	{
		int slot = CurrentWeaponSlotId;
		if (slot < 11 || slot > 13)
		{
			slot = 11;
		}
		int i = 0;
		while (i < 3)
		{
			slot = slot + step;
			if (slot > 13)
			{
				slot = 11;
			}
			if (slot < 11)
			{
				slot = 13;
			}
			if (IsWeaponOwned(subMenuInventory[slot]))
			{
				break;
			}
			i++;
		}
		SelectWeaponSlot(slot);
	}

	public static bool IsWeaponOwned(int weaponId)
	{
		if (weaponId == 2)
		{
			return true;
		}
		if (weaponId == 3)
		{
			return hasBoomerang;
		}
		if (weaponId == 60)
		{
			return hasSpear;
		}
		return false;
	}

	public virtual void SelectWeaponSlot(int slot)
	{
		if (subMenuInventory == null || slot < 11 || slot > 13)
		{
			return;
		}
		if (!IsWeaponOwned(subMenuInventory[slot]))
		{
			return;
		}
		CurrentWeaponSlotId = slot;
		CurrentWeaponId = subMenuInventory[slot];
		if (SubMenuActiveWeaponIcon != null && subMenuInventorySlot != null && subMenuInventorySlot[slot] != null)
		{
			SubMenuActiveWeaponIcon.transform.position = subMenuInventorySlot[slot].transform.position;
		}
		Debug.Log(RuntimeServices.op_Addition("CurrentWeaponId : ", CurrentWeaponId.ToString()));
		ReDrawHudWeaponAndItemIcons();
	}

	/// <summary>
	/// Uses the item in the current item slot: 8 drops a bomb (ExplodingBombWeapon), 18 (green
	/// elixir) heals one unit, 19 heals one and leaves an 18, 21 (yellow elixir) fills the health
	/// meter. Other items, and an empty slot, do nothing.
	/// </summary>
	public virtual void UseCurrentItem()
	{
		if (subMenuInventory == null)
		{
			return;
		}
		int slot = CurrentItemSlotId;
		if (slot < 1 || slot > 10)
		{
			return;
		}
		int itemId = subMenuInventory[slot];
		int remaining = 0;
		if (itemId == 8)
		{
			if (ExplodingBombWeapon == null)
			{
				return;
			}
			Vector3 pos = GetPlayerPosition();
			float bombX = pos.x + 1.5f;
			if (player.direction == 1)
			{
				bombX = pos.x - 1.5f;
			}
			UnityEngine.Object.Instantiate(ExplodingBombWeapon, new Vector3(bombX, pos.y, pos.z), Quaternion.identity);
			MainGameScript.QueSound("SndFuse");
		}
		else if (itemId == 18 || itemId == 19)
		{
			if (itemId == 19)
			{
				remaining = 18;
			}
			ChangePlayerHealth(-1);
			MainGameScript.NewFloatingText("+1 HEALTH", GetPlayerPosition().x, GetPlayerPosition().y);
		}
		else if (itemId == 21)
		{
			ChangePlayerHealth(health - GetPlayerMaxHealth());
			MainGameScript.NewFloatingText("HEALTH FULL", GetPlayerPosition().x, GetPlayerPosition().y);
		}
		else
		{
			return;
		}
		Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Used item ", itemId.ToString()), " from slot "), slot.ToString()));
		subMenuInventory[slot] = remaining;
		CurrentItemId = remaining;
		StartCoroutine(ReDrawSubMenuInventory());
		ReDrawHudWeaponAndItemIcons();
	}

	/// <summary>
	/// Removes every boomerang still in the level, so one throw never leaves two flying.
	/// </summary>
	public virtual void RemoveOtherWeapons()
	{
		GameObject[] boomerangs = GameObject.FindGameObjectsWithTag("Boomerang");
		int i = 0;
		for (; i < boomerangs.Length; i++)
		{
			UnityEngine.Object.Destroy(boomerangs[i].transform.root.gameObject);
		}
	}

	/// <summary>
	/// Turns the player's colliders off and on again, so triggers the player stands in report
	/// their enter once more.
	/// </summary>
	public virtual void flickerPlayerColliders()
	{
		Collider spriteCollider = null;
		if (PlayerSprite != null)
		{
			spriteCollider = PlayerSprite.GetComponent<Collider>();
		}
		if (spriteCollider != null && spriteCollider.enabled)
		{
			spriteCollider.enabled = false;
			spriteCollider.enabled = true;
		}
		Collider surroundingCollider = null;
		if (playerSurroundingCollider != null)
		{
			surroundingCollider = playerSurroundingCollider.GetComponent<Collider>();
		}
		if (surroundingCollider != null && surroundingCollider.enabled)
		{
			surroundingCollider.enabled = false;
			surroundingCollider.enabled = true;
		}
	}

	// ------------------------------------------------------------------ pause and sub-menu

	public virtual void OpenPauseMenu()
	{
		gamePaused = true;
		playerMoveDirection = 0;
		float camX = 0f;
		float camY = 0f;
		GameObject cam = GameObject.FindGameObjectWithTag("tk2dCamera");
		if (cam != null)
		{
			camX = cam.transform.position.x;
			camY = cam.transform.position.y;
		}
		UnityEngine.Object.Instantiate(PauseMenuObj, new Vector3(camX, camY + 1.25f, -24.5f), Quaternion.Euler(270f, 0f, 0f));
	}

	/// <summary>
	/// Opens or closes the inventory sub-menu. It slides for 0.2 s (subMenuAnimInProgress); the
	/// player is stopped while it is open, and the cursor and item text are set on opening.
	/// </summary>
	public virtual IEnumerator ShowSubMenu(bool tmp)
	{
		if (subMenuAnimInProgress && tmp)
		{
			yield break;
		}
		subMenuAnimInProgress = true;
		playerMoveDirection = 0;
		player.isWalking = false;
		if (tmp)
		{
			subMenuVisible = true;
			relicDescScreenVisible = false;
			StartCoroutine(ReDrawSubMenuInventory());
			if (currentSubMenuItem < 1 || currentSubMenuItem > 15)
			{
				currentSubMenuItem = 1;
			}
			SetSubMenuSelectionLocation(currentSubMenuItem - 1);
		}
		Debug.Log(RuntimeServices.op_Addition("SubMenu : ", tmp.ToString()));
		yield return new WaitForSeconds(0.2f);
		if (!tmp)
		{
			subMenuVisible = false;
			relicDescScreenVisible = false;
			SetSubMenuItemText(string.Empty);
		}
		subMenuAnimInProgress = false;
	}

	public virtual void UpdateSubMenu()
	{
		if (subMenuAnimInProgress)
		{
			return;
		}
		// The relics screen: [Back] or [A] returns to the inventory.
		if (relicDescScreenVisible)
		{
			if (InControlMapper.GetButtonDown("Select") || InControlMapper.GetButtonDown("A") || Input.GetKeyDown(KeyCode.Escape))
			{
				relicDescScreenVisible = false;
			}
			return;
		}
		if (InControlMapper.GetButtonDown("Select") || Input.GetKeyDown(KeyCode.Escape))
		{
			relicDescScreenVisible = true;
			return;
		}
		if (IsSubMenuTogglePressed())
		{
			StartCoroutine(ShowSubMenu(false));
			return;
		}
		if (InControlMapper.GetButtonDown("Right"))
		{
			SelectSubMenuItem(subMenuMovement.Right);
		}
		if (InControlMapper.GetButtonDown("Left"))
		{
			SelectSubMenuItem(subMenuMovement.Left);
		}
		if (InControlMapper.GetButtonDown("Down"))
		{
			SelectSubMenuItem(subMenuMovement.Down);
		}
		if (InControlMapper.GetButtonDown("Up"))
		{
			SelectSubMenuItem(subMenuMovement.Up);
		}
		if (Input.GetKeyDown(PPCMap_KB_WPNSelect_KeyCode) || InControlMapper.GetButtonDown("RB"))
		{
			SelectNextWeapon(1);
		}
		else if (InControlMapper.GetButtonDown("LB"))
		{
			SelectNextWeapon(-1);
		}
		if (IsAttackPressed())
		{
			ChooseSubMenuItem();
		}
	}

	/// <summary>
	/// Moves the cursor over the 15 slots, three rows of five: items 1-10, then weapons 11-13
	/// and the seed slots 14-15. Left and Right step and wrap; Up and Down change row.
	/// </summary>
	public virtual void SelectSubMenuItem(subMenuMovement tmpMove)
	{
		int item = currentSubMenuItem;
		if (tmpMove == subMenuMovement.Right)
		{
			item++;
			if (item > 15)
			{
				item = 1;
			}
		}
		if (tmpMove == subMenuMovement.Left)
		{
			item--;
			if (item < 1)
			{
				item = 15;
			}
		}
		if (tmpMove == subMenuMovement.Down)
		{
			item = item + 5;
			if (item > 15)
			{
				item = item - 15;
			}
		}
		if (tmpMove == subMenuMovement.Up)
		{
			item = item - 5;
			if (item < 1)
			{
				item = item + 15;
			}
		}
		if (item < 1)
		{
			item = 1;
		}
		currentSubMenuItem = item;
		_currentSubMenuItem = item;
		if (item >= 11 && item <= 13)
		{
			currSubMenuSelectType = subMenuSelectType.Weapon;
		}
		else
		{
			currSubMenuSelectType = subMenuSelectType.Item;
		}
		if (subMenuVisible)
		{
			SetSubMenuSelectionLocation(item - 1);
		}
	}

	/// <summary>
	/// Location 0 is SubMenuItem1: the selector moves onto that slot and the item text names
	/// what it holds.
	/// </summary>
	public virtual void SetSubMenuSelectionLocation(int tmpLocation)
	{
		int slot = tmpLocation + 1;
		if (slot < 1 || slot > 15)
		{
			return;
		}
		GameObject selector = GameObject.FindGameObjectWithTag("SubMenuItemSelector");
		if (selector != null && subMenuInventorySlot != null && subMenuInventorySlot[slot] != null)
		{
			selector.transform.position = subMenuInventorySlot[slot].transform.position;
		}
		if (subMenuVisible && subMenuInventory != null)
		{
			SetSubMenuItemText(GetSubMenuItemName(subMenuInventory[slot]));
		}
	}

	public virtual void SetSubMenuItemText(string tmpText)
	{
		GameObject itemText = GameObject.FindGameObjectWithTag("SubMenuItemText");
		if (itemText != null && itemText.GetComponent(typeof(TextMesh)) != null)
		{
			((TextMesh)(itemText.GetComponent(typeof(TextMesh)))).text = tmpText;
		}
	}

	/// <summary>
	/// The names the stores and pickups give these ids.
	/// </summary>
	public static string GetSubMenuItemName(int itemId)
	{
		if (itemId == 2)
		{
			return "WHIP";
		}
		if (itemId == 3)
		{
			return "BOOMERANG";
		}
		if (itemId == 60)
		{
			return "SPEAR";
		}
		if (itemId == 8)
		{
			return "BOMB";
		}
		if (itemId == 11)
		{
			return "COCOA SEEDS";
		}
		if (itemId == 14)
		{
			return "PAPAYA SEEDS";
		}
		if (itemId == 18)
		{
			return "GREEN ELIXIR";
		}
		if (itemId == 19)
		{
			return "GREEN ELIXIR x2";
		}
		if (itemId == 21)
		{
			return "YELLOW ELIXIR";
		}
		return string.Empty;
	}

	/// <summary>
	/// The attack button on a slot makes its item (slots 1-10) or weapon (11-13) the current one.
	/// </summary>
	public virtual void ChooseSubMenuItem()
	{
		int slot = currentSubMenuItem;
		if (subMenuInventory == null || slot < 1 || slot > 15)
		{
			return;
		}
		int itemId = subMenuInventory[slot];
		if (slot <= 10 && itemId != 0 && itemId != 10)
		{
			CurrentItemSlotId = slot;
			_currentItemSlotId = slot;
			CurrentItemId = itemId;
			if (SubMenuActiveItemIcon != null && subMenuInventorySlot != null && subMenuInventorySlot[slot] != null)
			{
				SubMenuActiveItemIcon.transform.position = subMenuInventorySlot[slot].transform.position;
			}
			Debug.Log(RuntimeServices.op_Addition("CurrentItemId : ", CurrentItemId.ToString()));
			MainGameScript.QueSound("CollectedItem");
		}
		if (slot >= 11 && slot <= 13)
		{
			SelectWeaponSlot(slot);
		}
		ReDrawHudWeaponAndItemIcons();
	}

	// ------------------------------------------------------------------ room-to-room camera

	public virtual Transform GetCameraTransform()
	{
		if (Cam != null)
		{
			return Cam;
		}
		GameObject cam = GameObject.FindGameObjectWithTag("tk2dCamera");
		if (cam != null)
		{
			return cam.transform;
		}
		return null;
	}

	/// <summary>
	/// Leaving the view past a bezel moves the camera one screen that way. The screen is the
	/// distance between the bezels plus the inward shift Start gave them (0.5 on each side, 0.25
	/// at the top and 0.15 at the bottom).
	/// </summary>
	public virtual void CheckForRoomChange()
	{
		if (player.isDead || _cutSceneInProgress || !lvlStartAllowPlayerMovement)
		{
			return;
		}
		Transform cam = GetCameraTransform();
		GameObject leftBezel = GameObject.FindGameObjectWithTag("LeftBezel");
		GameObject rightBezel = GameObject.FindGameObjectWithTag("RightBezel");
		GameObject topBezel = GameObject.FindGameObjectWithTag("TopBezel");
		GameObject bottomBezel = GameObject.FindGameObjectWithTag("BottomBezel");
		if (cam == null || leftBezel == null || rightBezel == null || topBezel == null || bottomBezel == null)
		{
			return;
		}
		Vector3 pos = GetPlayerPosition();
		float roomWidth = rightBezel.transform.position.x - leftBezel.transform.position.x + 1f;
		float roomHeight = topBezel.transform.position.y - bottomBezel.transform.position.y + 0.4f;
		if (pos.x > rightBezel.transform.position.x)
		{
			StartCameraMove(1, roomWidth, 0f, cam);
		}
		else if (pos.x < leftBezel.transform.position.x)
		{
			StartCameraMove(2, -roomWidth, 0f, cam);
		}
		else if (pos.y > topBezel.transform.position.y)
		{
			StartCameraMove(3, 0f, roomHeight, cam);
		}
		else if (pos.y < bottomBezel.transform.position.y)
		{
			StartCameraMove(4, 0f, -roomHeight, cam);
		}
	}

	public virtual void StartCameraMove(int tmpDirection, float stepX, float stepY, Transform cam)
	{
		NextRoomDirection = tmpDirection;
		camMoveTransform = cam;
		TargetX = cam.position.x + stepX;
		TargetY = cam.position.y + stepY;
		Vector3 pos = GetPlayerPosition();
		// The player is walked two units into the new room (or lifted two units going up).
		PlayerNudgeTargetX = pos.x;
		PlayerNudgeTargetY = pos.y;
		if (tmpDirection == 1)
		{
			PlayerNudgeTargetX = pos.x + 2f;
		}
		if (tmpDirection == 2)
		{
			PlayerNudgeTargetX = pos.x - 2f;
		}
		if (tmpDirection == 3)
		{
			PlayerNudgeTargetY = pos.y + 2f;
		}
		MoveCameraCounter = 0;
		MoveCameraCounterMax = 40;
		_CameraMoveInProgress = true;
		CameraMoveInProgress = true;
		_PlayerCameraMoveInProgress = true;
		PlayerCameraMoveInProgress = true;
		CharacterMotor.canControl = false;
		Debug.Log(RuntimeServices.op_Addition("Camera move : room direction ", tmpDirection.ToString()));
	}

	public virtual void UpdateCameraMove()
	{
		playerMoveDirection = 0;
		if (camMoveTransform == null)
		{
			FinishCameraMove();
			return;
		}
		MoveCameraCounter++;
		Vector3 camPos = camMoveTransform.position;
		Vector3 newCamPos = new Vector3(Mathf.Lerp(camPos.x, TargetX, CamMoveSpeed * Time.deltaTime), Mathf.Lerp(camPos.y, TargetY, CamMoveSpeed * Time.deltaTime), camPos.z);
		if (MoveCameraCounter >= MoveCameraCounterMax)
		{
			newCamPos = new Vector3(TargetX, TargetY, camPos.z);
		}
		Vector3 delta = newCamPos - camPos;
		camMoveTransform.position = newCamPos;
		// Bezels that are not children of the camera are carried along with it.
		string[] bezelTags = new string[] { "LeftBezel", "RightBezel", "TopBezel", "BottomBezel" };
		int i = 0;
		for (; i < bezelTags.Length; i++)
		{
			GameObject bezel = GameObject.FindGameObjectWithTag(bezelTags[i]);
			if (bezel != null && !bezel.transform.IsChildOf(camMoveTransform))
			{
				bezel.transform.position = bezel.transform.position + delta;
			}
		}
		Transform playerT = chrController.transform;
		Vector3 playerPos = playerT.position;
		float nudgeX = Mathf.Lerp(playerPos.x, PlayerNudgeTargetX, PlayerCamMoveSpeed * Time.deltaTime);
		float nudgeY = playerPos.y;
		if (NextRoomDirection == 3)
		{
			nudgeY = Mathf.Lerp(playerPos.y, PlayerNudgeTargetY, PlayerCamMoveSpeed * Time.deltaTime);
		}
		if (MoveCameraCounter >= MoveCameraCounterMax)
		{
			nudgeX = PlayerNudgeTargetX;
			if (NextRoomDirection == 3)
			{
				nudgeY = PlayerNudgeTargetY;
			}
		}
		playerT.position = new Vector3(nudgeX, nudgeY, playerPos.z);
		if (MoveCameraCounter >= MoveCameraCounterMax)
		{
			FinishCameraMove();
		}
	}

	public virtual void FinishCameraMove()
	{
		_CameraMoveInProgress = false;
		CameraMoveInProgress = false;
		_PlayerCameraMoveInProgress = false;
		PlayerCameraMoveInProgress = false;
		MoveCameraCounter = 0;
		CharacterMotor.canControl = AllowPlayerControl;
	}

	// ------------------------------------------------------------------ water

	/// <summary>
	/// The air timer: without the air tank the player has waterResetLimit seconds under water,
	/// shown each second over the player; when it runs out the player loses one unit and the
	/// timer starts again. A jump press under water is a swim stroke, and sinking is slowed.
	/// </summary>
	public virtual void UpdateWater()
	{
		if (!_isInWater || player.isDead)
		{
			return;
		}
		InWaterLifeCounter++;
		if (chrMotor.enabled && !player.isClimbing)
		{
			if (AllowPlayerControl && !subMenuVisible && !gamePaused && IsJumpPressed())
			{
				chrMotor.movement.velocity = new Vector3(chrMotor.movement.velocity.x, 6f, chrMotor.movement.velocity.z);
			}
			if (chrMotor.movement.velocity.y < -3f)
			{
				chrMotor.movement.velocity = new Vector3(chrMotor.movement.velocity.x, -3f, chrMotor.movement.velocity.z);
			}
		}
		if (hasAirTank || gamePaused)
		{
			return;
		}
		float airLeft = waterEndTime - Time.time;
		waterTextDelay++;
		if (waterTextDelay >= 60)
		{
			waterTextDelay = 0;
			ShowWaterTimerText(((int)(airLeft + 0.99f)).ToString());
		}
		if (airLeft <= 0)
		{
			ChangePlayerHealth(1);
			waterEndTime = Time.time + waterResetLimit;
			waterTextDelay = 0;
		}
	}

	public virtual void ShowWaterTimerText(string tmpText)
	{
		if (MainGameScript.FloatingTextPrefab == null)
		{
			return;
		}
		Vector3 pos = GetPlayerPosition();
		GameObject waterText = (GameObject)UnityEngine.Object.Instantiate(MainGameScript.FloatingTextPrefab, new Vector3(pos.x, pos.y, -2f), Quaternion.identity);
		FloatingTextScript waterTextScript = (FloatingTextScript)waterText.GetComponent(typeof(FloatingTextScript));
		if (waterTextScript != null)
		{
			waterTextScript.StartCoroutine(waterTextScript.StartWaterTimerFloatingText(tmpText));
		}
	}

	/// <summary>
	/// Entering water splashes and starts the air timer; leaving splashes and sets
	/// justOutOfWater for half a second.
	/// </summary>
	public static IEnumerator SetWater(bool tmp)
	{
		if (tmp && !_isInWater)
		{
			_isInWater = true;
			CreateWaterSplash();
			if (_playerScript != null)
			{
				_playerScript.waterEndTime = Time.time + _playerScript.waterResetLimit;
				_playerScript.waterTextDelay = 0;
				_playerScript.InWaterLifeCounter = 0;
			}
		}
		if (!tmp && _isInWater)
		{
			_isInWater = false;
			justOutOfWater = true;
			CreateWaterSplash();
			yield return new WaitForSeconds(0.5f);
			justOutOfWater = false;
		}
	}

	public static void CreateWaterSplash()
	{
		MainGameScript.QueSound("SndWaterSplash");
		if (WaterSplashParticle == null || _playerScript == null)
		{
			return;
		}
		Vector3 pos = _playerScript.GetPlayerPosition();
		UnityEngine.Object.Instantiate(WaterSplashParticle, new Vector3(pos.x, pos.y, pos.z), Quaternion.identity);
	}

	/// <summary>
	/// A bubble rises from (x, y); one at most every half second.
	/// </summary>
	public static void CreateWaterBubble(float x, float y)
	{
		if (WaterBubble == null || !playerBubbleReady)
		{
			return;
		}
		playerBubbleReady = false;
		float z = 0f;
		if (_playerScript != null)
		{
			z = _playerScript.GetPlayerPosition().z;
		}
		UnityEngine.Object.Instantiate(WaterBubble, new Vector3(x, y + 1f, z), Quaternion.identity);
		if (_playerScript != null)
		{
			_playerScript.StartCoroutine(_playerScript.ResetPlayerBubbleReady());
		}
		else
		{
			playerBubbleReady = true;
		}
	}

	public virtual IEnumerator ResetPlayerBubbleReady()
	{
		yield return new WaitForSeconds(0.5f);
		playerBubbleReady = true;
	}

	// ------------------------------------------------------------------ movement, health, death

	/// <summary>
	/// Gives or takes the player's control (and with it the motor's). Control is given only once
	/// the level start has handed it over (lvlStartAllowPlayerMovement), so the toggle Start makes
	/// during setup leaves it off until then.
	/// </summary>
	public static void SetPlayerMovement(bool tmp)
	{
		bool allow = tmp;
		if (_playerScript != null && !_playerScript.lvlStartAllowPlayerMovement)
		{
			allow = false;
		}
		AllowPlayerControl = allow;
		CharacterMotor.canControl = allow;
		if (!tmp && _playerScript != null && _playerScript.player != null)
		{
			_playerScript.playerMoveDirection = 0;
			_playerScript.walking = false;
			_playerScript.player.isWalking = false;
			_playerScript.player.isDucking = false;
			if (!_playerScript.player.isClimbing)
			{
				_playerScript.player.isIdle = true;
			}
		}
	}

	public static int GetPlayerMaxHealth()
	{
		int maxHealth = 3;
		if (hasHeart4)
		{
			maxHealth++;
		}
		if (hasHeart5)
		{
			maxHealth++;
		}
		if (hasHeart6)
		{
			maxHealth++;
		}
		return maxHealth;
	}

	/// <summary>
	/// Positive is damage, negative heals. Damage is ignored while invincible (after a hit, or
	/// after a boss is beaten) and gives 1.5 s of invincibility; health never goes above the hearts
	/// owned. At 0 the player dies, unless the helper bird revives him with an elixir.
	/// </summary>
	public static void ChangePlayerHealth(int tmpChange)
	{
		if (_isDead)
		{
			return;
		}
		int newHealth = (int)_health;
		if (_playerScript != null)
		{
			newHealth = _playerScript.health;
		}
		if (tmpChange > 0)
		{
			if (isInvincible || bossDefeatedPlayerInv || _startReviveInProgress || _helperBirdLifeRefillInProgress)
			{
				return;
			}
			newHealth = newHealth - tmpChange;
			if (tmpChange >= 60)
			{
				_isInstantDeath = true;
			}
			isInvincible = true;
			if (_playerScript != null)
			{
				_playerScript._isInvincible = true;
				_playerScript.invincibilityCounter = 90;
			}
			MainGameScript.QueSound("SndPunch");
		}
		else
		{
			newHealth = newHealth - tmpChange;
		}
		if (newHealth > GetPlayerMaxHealth())
		{
			newHealth = GetPlayerMaxHealth();
		}
		if (newHealth < 0)
		{
			newHealth = 0;
		}
		_health = newHealth;
		if (_playerScript != null)
		{
			_playerScript.health = newHealth;
		}
		Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("ChangePlayerHealth : ", tmpChange.ToString()), " : health "), newHealth.ToString()));
		ECGScript.ChangeStatus(GetHealthStatus(newHealth));
		if (newHealth <= 0)
		{
			_isDead = true;
			if (_playerScript != null)
			{
				_playerScript.player.isDead = true;
				_playerScript.StartCoroutine(_playerScript.PlayerDeathSeq());
			}
		}
	}

	/// <summary>
	/// The ECG monitor: 1 green (three units or more), 2 orange, 3 red, 4 dead.
	/// </summary>
	public static int GetHealthStatus(int tmpHealth)
	{
		if (tmpHealth <= 0)
		{
			return 4;
		}
		if (tmpHealth == 1)
		{
			return 3;
		}
		if (tmpHealth == 2)
		{
			return 2;
		}
		return 1;
	}

	/// <summary>
	/// With the helper bird and an elixir in slots 1-10 (and not killed outright by lava, spikes
	/// or fire), the bird brings the elixir and the player lives on. Otherwise the death sound
	/// plays and the level starts again from its checkpoint.
	/// </summary>
	public virtual IEnumerator PlayerDeathSeq()
	{
		SetPlayerMovement(false);
		playerMoveDirection = 0;
		player.isWhipping = false;
		player.isAttacking = false;
		player.isSpearing = false;
		int potionSlot = 0;
		int i = 1;
		for (; i <= 10; i++)
		{
			if (potionSlot == 0 && (subMenuInventory[i] == 18 || subMenuInventory[i] == 19 || subMenuInventory[i] == 21))
			{
				potionSlot = i;
			}
		}
		if (hasBird && potionSlot > 0 && !_isInstantDeath && GameObject.FindGameObjectWithTag("HelperBirdInGamePrefab") != null)
		{
			int potionType = subMenuInventory[potionSlot];
			Debug.Log(RuntimeServices.op_Addition("Helper bird revives the player with potion ", potionType.ToString()));
			_startReviveInProgress = true;
			_startReviveAnim = false;
			if (potionType == 19)
			{
				subMenuInventory[potionSlot] = 18;
			}
			else
			{
				subMenuInventory[potionSlot] = 0;
			}
			if (CurrentItemSlotId == potionSlot)
			{
				CurrentItemId = subMenuInventory[potionSlot];
			}
			_helperBirdLifeRefillPotionType = potionType;
			_helperBirdLifeRefillInProgress = true;
			// The bird sets _startReviveAnim when it hands the elixir over; the world runs in
			// near-frozen time meanwhile, so this waits in frames.
			int waitFrames = 0;
			while (!_startReviveAnim && waitFrames < 600)
			{
				waitFrames++;
				yield return null;
			}
			_isDead = false;
			player.isDead = false;
			health = 1;
			if (potionType == 21)
			{
				health = GetPlayerMaxHealth();
			}
			_health = health;
			ECGScript.ChangeStatus(GetHealthStatus(health));
			_startReviveAnim = false;
			_startReviveInProgress = false;
			_helperBirdLifeRefillInProgress = false;
			isInvincible = true;
			invincibilityCounter = 120;
			StartCoroutine(ReDrawSubMenuInventory());
			ReDrawHudWeaponAndItemIcons();
			yield break;
		}
		Debug.Log("Player died.");
		MainGameScript.QueSound("SndPlayerDeath");
		yield return new WaitForSeconds(1f);
		MainGameScript.QueSound("SndPlayerDeathJing");
		yield return new WaitForSeconds(2f);
		string levelName = SceneIDScript.GetSceneFileName();
		if (levelName == null || levelName == string.Empty)
		{
			levelName = MainGameScript.CurrentlyActiveLevelFileName;
		}
		MainGameScript.LoadLevel(levelName, false, false);
	}

	public static void SetTurnToStone()
	{
		turnToStone = true;
		if (_playerScript != null)
		{
			_playerScript.turnToStoneCounter = 0;
		}
	}

	// ------------------------------------------------------------------ climbing and platforms

	public static void SetPlayerTouchingClimable(bool tmp)
	{
		_isTouchingClimable = tmp;
		if (_playerScript != null)
		{
			_playerScript.player.isTouchingClimable = tmp;
		}
	}

	public static void SetPlayerClimbingStatus(bool tmp)
	{
		_isClimbing = tmp;
		if (_playerScript != null)
		{
			_playerScript.player.isClimbing = tmp;
			if (tmp)
			{
				_playerScript.player.isIdle = true;
			}
		}
	}

	public static void SetClimableItemXCenter(float tmp)
	{
		_climableItemXCenter = tmp;
		if (_playerScript != null)
		{
			_playerScript.player.climableItemXCenter = tmp;
		}
	}

	public static void SetClimableItemYMax(float tmp)
	{
		_climableItemYMax = tmp;
		if (_playerScript != null)
		{
			_playerScript.player.climableItemYMax = tmp;
		}
	}

	public static void SetTouchingPlatform(bool tmp)
	{
		isTouchingPlatform = tmp;
	}

	// ------------------------------------------------------------------ items, keys, bosses

	/// <summary>
	/// Shows the received item above the player and plays the power-up pose (the animation loop
	/// holds it for 3 s).
	/// </summary>
	public static IEnumerator ReceivedPowerUp(int itemId)
	{
		_isReceivingPowerUp = true;
		Debug.Log(RuntimeServices.op_Addition("ReceivedPowerUp : ", itemId.ToString()));
		if (ItemReceivedOverHeadPrefab != null && _playerScript != null)
		{
			Vector3 pos = _playerScript.GetPlayerPosition();
			GameObject overHead = (GameObject)UnityEngine.Object.Instantiate(ItemReceivedOverHeadPrefab, new Vector3(pos.x, pos.y + 3f, pos.z - 1f), Quaternion.identity);
			ItemReceivedOverHeadScript overHeadScript = (ItemReceivedOverHeadScript)overHead.GetComponent(typeof(ItemReceivedOverHeadScript));
			overHeadScript.StartCoroutine(overHeadScript.ShowReceivedItem(itemId));
		}
		ReDrawHudWeaponAndItemIconsQue = true;
		yield return new WaitForSeconds(3f);
		ReDrawHudWeaponAndItemIconsQue = true;
	}

	public static void SetForceClosedSubMenu()
	{
		forceClosedSubMenu = true;
	}

	/// <summary>
	/// Puts an item in the first free slot of 1-10; false when all ten are taken.
	/// </summary>
	public static bool InsertInventory(int itemId)
	{
		if (subMenuInventory == null)
		{
			return false;
		}
		int slot = 1;
		for (; slot <= 10; slot++)
		{
			if (subMenuInventory[slot] == 0 || subMenuInventory[slot] == 10)
			{
				subMenuInventory[slot] = itemId;
				if (slot == _currentItemSlotId)
				{
					CurrentItemId = itemId;
				}
				Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("InsertInventory : ", itemId.ToString()), " in slot "), slot.ToString()));
				RedrawInventoryNow();
				return true;
			}
		}
		Debug.Log(RuntimeServices.op_Addition("InsertInventory : no room for ", itemId.ToString()));
		return false;
	}

	public static void ForceInsertInventory(int slot, int itemId)
	{
		if (subMenuInventory == null || slot < 1 || slot > 15)
		{
			return;
		}
		subMenuInventory[slot] = itemId;
		if (slot == _currentItemSlotId)
		{
			CurrentItemId = itemId;
		}
		RedrawInventoryNow();
	}

	/// <summary>
	/// The boomerang (3) goes to slot 12 and the spear (60) to slot 13.
	/// </summary>
	public static bool InsertWeapon(int weaponId)
	{
		if (subMenuInventory == null)
		{
			return false;
		}
		int slot = 0;
		if (weaponId == 3)
		{
			slot = 12;
		}
		if (weaponId == 60)
		{
			slot = 13;
		}
		if (slot == 0)
		{
			return false;
		}
		subMenuInventory[slot] = weaponId;
		RedrawInventoryNow();
		return true;
	}

	public static void RedrawInventoryNow()
	{
		if (_playerScript != null)
		{
			_playerScript.StartCoroutine(ReDrawSubMenuInventory());
		}
		ReDrawHudWeaponAndItemIconsQue = true;
	}

	public virtual void ClearInventory()
	{
		int i = 0;
		for (; i < _subMenuInventory.Length; i++)
		{
			_subMenuInventory[i] = 0;
		}
		// The whip is always there.
		_subMenuInventory[11] = 2;
	}

	/// <summary>
	/// The profile's inventory slots; the whip is always in slot 11 and an owned boomerang or
	/// spear in 12 or 13.
	/// </summary>
	public virtual void LoadInventory()
	{
		int slot = 1;
		for (; slot <= 15; slot++)
		{
			_subMenuInventory[slot] = MainGameScript.GetInventoryItemFromSave(MainGameScript.CurrentProfileIndex, slot);
		}
		_subMenuInventory[11] = 2;
		if (MainGameScript.GetWeaponBoomerang(MainGameScript.CurrentProfileIndex))
		{
			_subMenuInventory[12] = 3;
		}
		if (PlayerPrefs.GetString(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_Spear")) == "True")
		{
			_subMenuInventory[13] = 60;
		}
	}

	/// <summary>
	/// Each slot of the sub-menu shows its item's sprite (10 is the empty one).
	/// </summary>
	public static IEnumerator ReDrawSubMenuInventory()
	{
		if (subMenuInventorySlot == null || subMenuInventory == null)
		{
			yield break;
		}
		int slot = 1;
		for (; slot <= 15; slot++)
		{
			if (subMenuInventorySlot[slot] == null)
			{
				continue;
			}
			tk2dSprite slotSprite = (tk2dSprite)subMenuInventorySlot[slot].GetComponent(typeof(tk2dSprite));
			if (slotSprite == null)
			{
				continue;
			}
			if (subMenuInventory[slot] == 0)
			{
				slotSprite.SetSprite(10);
			}
			else
			{
				slotSprite.SetSprite(subMenuInventory[slot]);
			}
		}
	}

	public virtual void ReDrawHudWeaponAndItemIcons()
	{
		if (HUDWeaponSpriteTexture != null)
		{
			HUDWeaponSpriteTexture.SetSprite(CurrentWeaponId);
		}
		if (HUDItemSpriteTexture != null)
		{
			if (CurrentItemId == 0)
			{
				HUDItemSpriteTexture.SetSprite(10);
			}
			else
			{
				HUDItemSpriteTexture.SetSprite(CurrentItemId);
			}
		}
	}

	/// <summary>
	/// 15 is the necklace, 16 the yellow diamond, 17 the blue diamond; doors count them.
	/// </summary>
	public static void AddItemCount(int itemId)
	{
		if (itemId == 15)
		{
			_necklaceCount++;
		}
		if (itemId == 16)
		{
			_yellowDiamondCount++;
		}
		if (itemId == 17)
		{
			_blueDiamondCount++;
		}
		if (_playerScript != null)
		{
			_playerScript.NecklaceCount = _necklaceCount;
			_playerScript.YellowDiamondCount = _yellowDiamondCount;
			_playerScript.BlueDiamondCount = _blueDiamondCount;
		}
	}

	public static void SetPlayerCollectedItem(string tmpItem)
	{
		_itemCollected = tmpItem;
		if (tmpItem == "idol")
		{
			_hasItemIdol = true;
		}
		if (tmpItem == "emerald")
		{
			_hasItemEmerald = true;
		}
	}

	public static void SetBossDefeated(int bossId)
	{
		if (bossDefeated == null)
		{
			bossDefeated = new bool[10];
		}
		if (bossId < 1 || bossId >= bossDefeated.Length)
		{
			return;
		}
		bossDefeated[bossId] = true;
		PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_BOSSID"), bossId));
		PlayerPrefs.SetString(RuntimeServices.op_Addition(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_BOSSID"), bossId), "true");
	}

	/// <summary>
	/// Key items: 4 purple, 13 red, 5 blue, 20 green.
	/// </summary>
	public static bool DoesPlayerHaveKey(int keyId)
	{
		if (keyId == 4)
		{
			return PurpleKeyCount > 0;
		}
		if (keyId == 13)
		{
			return RedKeyCount > 0;
		}
		if (keyId == 5)
		{
			return BlueKeyCount > 0;
		}
		if (keyId == 20)
		{
			return GreenKeyCount > 0;
		}
		if (keyId == 24)
		{
			return hasSilverKey;
		}
		return false;
	}

	/// <summary>
	/// Uses up a key of that colour (the silver key opens without one) and flies its sprite from
	/// the player to the lock.
	/// </summary>
	public static void KeyUnlockSeq(string keyColor, Vector3 lockPos)
	{
		if (keyColor == "purple" && PurpleKeyCount > 0)
		{
			PurpleKeyCount--;
		}
		else if (keyColor == "red" && RedKeyCount > 0)
		{
			RedKeyCount--;
		}
		else if (keyColor == "blue" && BlueKeyCount > 0)
		{
			BlueKeyCount--;
		}
		else if (keyColor == "green" && GreenKeyCount > 0)
		{
			GreenKeyCount--;
		}
		MainGameScript.RedrawHudText();
		if (_keyUnlockSprite == null || _playerScript == null)
		{
			return;
		}
		Vector3 pos = _playerScript.GetPlayerPosition();
		GameObject keySprite = (GameObject)UnityEngine.Object.Instantiate(_keyUnlockSprite, new Vector3(pos.x, pos.y + 1f, -2f), Quaternion.identity);
		KeyUnlockSpriteScript keyScript = (KeyUnlockSpriteScript)keySprite.GetComponent(typeof(KeyUnlockSpriteScript));
		if (keyScript == null)
		{
			return;
		}
		keyScript.SetColor(keyColor);
		keyScript.SetTargetDoorPos(lockPos);
		keyScript.StartObj();
	}

	public static void CreateHelperBird()
	{
		if (helperBirdObj == null)
		{
			return;
		}
		GameObject playerSprite = GameObject.FindGameObjectWithTag("PlayerSprite");
		Vector3 pos = Vector3.zero;
		if (playerSprite != null)
		{
			pos = playerSprite.transform.position;
		}
		else if (_playerScript != null)
		{
			pos = _playerScript.GetPlayerPosition();
		}
		UnityEngine.Object.Instantiate(helperBirdObj, new Vector3(pos.x, pos.y, 0), Quaternion.identity);
		hasBird = true;
	}

	// ------------------------------------------------------------------ profile flags

	/// <summary>
	/// Start clears the relic flags; here they come back from the profile, health is filled to
	/// the hearts owned and the relics the HUD shows are drawn.
	/// </summary>
	public virtual void ShowHudRelics()
	{
		int p = MainGameScript.CurrentProfileIndex;
		hasStoneEye = MainGameScript.GetRelicFoundStoneEye(p);
		hasObsidianUpgrade = MainGameScript.GetRelicFoundObsidianStone(p);
		_hasItemIdol = MainGameScript.GetRelicFoundIdol(p);
		hasObsidianFireRingUpgrade = MainGameScript.GetRelicFireRing(p);
		hasKaakTablet = MainGameScript.GetRelicKaakTablet(p);
		hasLuckyCoin = MainGameScript.GetRelicLuckyCoin(p);
		hasAirTank = MainGameScript.GetAirTank(p);
		hasKKey = MainGameScript.GetKKey(p);
		hasSunScreen = MainGameScript.GetSunScreen(p);
		hasSilverKey = MainGameScript.GetRelicWhiteKey(p);
		hasConch = MainGameScript.GetRelicShell(p);
		hasMaskUpgrade = MainGameScript.GetRelicMask(p);
		hasBoomerang = MainGameScript.GetWeaponBoomerang(p);
		hasSpear = PlayerPrefs.GetString(RuntimeServices.op_Addition(p, "_Spear")) == "True";
		hasAttackUpgrade = PlayerPrefs.GetString(RuntimeServices.op_Addition(p, "_hasAttackUpgrade")) == "True";
		hasHeart4 = PlayerPrefs.GetString(RuntimeServices.op_Addition(p, "_HasHeart4")) == "True";
		hasHeart5 = PlayerPrefs.GetString(RuntimeServices.op_Addition(p, "_HasHeart5")) == "True";
		hasHeart6 = PlayerPrefs.GetString(RuntimeServices.op_Addition(p, "_HasHeart6")) == "True";
		health = GetPlayerMaxHealth();
		_health = health;
		ECGScript.ChangeStatus(GetHealthStatus(health));
		string[] heartTags = new string[] { "PlayerHealthBar4", "PlayerHealthBar5", "PlayerHealthBar6" };
		bool[] hearts = new bool[] { hasHeart4, hasHeart5, hasHeart6 };
		int i = 0;
		for (; i < heartTags.Length; i++)
		{
			GameObject heart = GameObject.FindGameObjectWithTag(heartTags[i]);
			if (heart != null && heart.GetComponent<Renderer>() != null)
			{
				heart.GetComponent<Renderer>().enabled = hearts[i];
			}
		}
		GameObject kaakTablet = GameObject.FindGameObjectWithTag("SubMenuItemKaakTablet");
		if (kaakTablet != null && kaakTablet.GetComponent<Renderer>() != null)
		{
			kaakTablet.GetComponent<Renderer>().enabled = hasKaakTablet;
		}
		Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("ShowHudRelics : boomerang ", hasBoomerang.ToString()), " : spear "), hasSpear.ToString()), " : obsidian "), hasObsidianUpgrade.ToString()), " : fire ring "), hasObsidianFireRingUpgrade.ToString()), " : health "), health.ToString()));
	}

	/// <summary>
	/// The story events the profile has seen, and the helper bird.
	/// </summary>
	public virtual void LoadEvents()
	{
		int p = MainGameScript.CurrentProfileIndex;
		eventCalendarNowBroken = PlayerPrefs.GetInt(RuntimeServices.op_Addition(p, "_EventCalendarNowBroken")) > 0;
		eventShowAppearingBlocks = PlayerPrefs.GetInt(RuntimeServices.op_Addition(p, "_EventShowAppearingBlocks")) > 0;
		eventBirdGotRelic = PlayerPrefs.GetInt(RuntimeServices.op_Addition(p, "_EventBirdGotRelic")) > 0;
		eventLavaLowered = PlayerPrefs.GetInt(RuntimeServices.op_Addition(p, "_EventLavaLowered")) > 0;
		eventNewGameHaabEvent = PlayerPrefs.GetInt(RuntimeServices.op_Addition(p, "_EventNewGameStartedHaadEvent")) > 0;
		hasBird = PlayerPrefs.GetString(RuntimeServices.op_Addition(p, "_hasHelperBird")) == "True";
	}
}
