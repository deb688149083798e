public partial class PlayerScript : UnityEngine.MonoBehaviour
{
    internal sealed partial class PlayerAnimationLoopGenerator : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds>
    {
        /// <summary>
        /// PlayerScript instance whose anim, player and transform state the loop reads and changes;
        /// it is handed unchanged to each enumerator this generator creates.
        /// </summary>
        internal PlayerScript self;

        public PlayerAnimationLoopGenerator(PlayerScript self_)
        {
            this.self = self_;
        }

        /// <summary>
        /// Each call returns a new enumerator with its own state, so two enumerations of the same
        /// generator run independent passes over the player.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> GetEnumerator()
        {
            return new PlayerAnimationLoopEnumerator(this.self);
        }

        internal sealed partial class PlayerAnimationLoopEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.WaitForSeconds>, System.Collections.IEnumerator
        {
            /// <summary>
            /// Inner sequence built on the first MoveNext; later calls keep advancing this same
            /// object until it runs out.
            /// </summary>
            private System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> animationSteps;
            /// <summary>
            /// These whip hit box values are scratch copies. Transform.position and localScale
            /// return Vector3 structs, so the code copies one, edits its x and assigns the whole
            /// vector back.
            /// </summary>
            internal float leftWhipBoxX;
            internal UnityEngine.Vector3 leftWhipBoxPosition;
            internal float leftWhipBoxScaleX;
            internal UnityEngine.Vector3 leftWhipBoxScale;
            internal float rightWhipBoxX;
            internal UnityEngine.Vector3 rightWhipBoxPosition;
            internal float rightWhipBoxScaleX;
            internal UnityEngine.Vector3 rightWhipBoxScale;
            internal float restWhipBoxScaleX;
            internal UnityEngine.Vector3 restWhipBoxScale;
            internal float rightWhipBoxLocalX;
            internal UnityEngine.Vector3 rightWhipBoxLocalPosition;
            internal float leftWhipBoxLocalX;
            internal UnityEngine.Vector3 leftWhipBoxLocalPosition;
            /// <summary>
            /// Shared with the generator; every animation, flag and transform change in
            /// PlayAnimations goes through this reference.
            /// </summary>
            internal PlayerScript self;

            public PlayerAnimationLoopEnumerator(PlayerScript self_)
            {
                this.self = self_;
            }

            /// <summary>
            /// A three-state machine: state 0 builds the sequence, state 2 resumes it, and state 1
            /// means finished, so every call after the end keeps returning false.
            /// </summary>
            public override bool MoveNext()
            {
                switch (this._state)
                {
                    case 0:
                        // Falls through to the MoveNext below, so the first call builds the
                        // sequence and runs it up to its first wait in the same call.
                        this.animationSteps = this.PlayAnimations();
                        break;

                    case 1:
                        return false;
                }

                // Yield stores state 2 with the pending wait, so the next call skips both switch
                // cases and resumes PlayAnimations at the point after that wait.
                if (this.animationSteps.MoveNext())
                    return this.Yield(2, this.animationSteps.Current);
                // Marks the enumerator finished once PlayAnimations has made its single pass, so a
                // later call returns false through case 1.
                this.YieldDefault(1);
                return false;
            }

            /// <summary>
            /// A single top-to-bottom pass that checks each player state in a fixed order, starts
            /// the matching clip, and pauses with a wait where an action must play out. Later
            /// blocks see any flags that earlier blocks changed in the same pass.
            /// </summary>
            private System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> PlayAnimations()
            {
                // Only compared against isWalking in the walk check, so that condition asks
                // whether isWalking is true.
                bool hda = true;
                // Reads the static _isDucking, while the idle, walk and jump checks below read the
                // instance player.isDucking.
                if (PlayerScript._isDucking && !this.self.anim.IsPlaying("Duck"))
                    this.self.anim.Play("Duck");
                // While the Tired clip plays, movement stays off for the whole 5 second wait. The
                // IsPlaying check keeps a later pass from restarting it.
                if (PlayerScript._isTired && !this.self.anim.IsPlaying("Tired"))
                {
                    PlayerScript.SetPlayerMovement(false);
                    this.self.anim.Play("Tired");
                    yield return new UnityEngine.WaitForSeconds(5f);
                    // After the sun god death animation, the player is left idle with movement
                    // still off. In every other case only movement is turned back on.
                    if (PlayerScript.isSunGodDeathAnim)
                    {
                        PlayerScript._isTired = false;
                        this.self.player.isIdle = true;
                        this.self.anim.Play("Idle");
                    }
                    else
                    {
                        PlayerScript._isTired = false;
                        PlayerScript.SetPlayerMovement(true);
                    }
                }

                // Tiredness takes priority: the level clear clip waits until _isTired has been
                // cleared.
                if (MainGameScript.levelCompleteSeqInProgress && !PlayerScript._isTired && !this.self.anim.IsPlaying("LevelClear"))
                    this.self.anim.Play("LevelClear");
                // Idle plays only when no other action or sequence flag is set. The list mirrors
                // the guards of the blocks below, so a new action flag needs adding here as well.
                if (this.self.player.isIdle && !PlayerScript._isCatchingBoomerang && !this.self.player.isAttacking && !this.self.player.isThrowingBoomerang && !this.self.player.isWhipping && !this.self.PlayerCameraMoveInProgress && !PlayerScript._isReceivingPowerUp && !this.self.player.isDead && !PlayerScript.PlayerWalkingIntoBossRoom && !this.self.player.isSpearing && !this.self.player.isDucking && !PlayerScript._isTired && !MainGameScript.levelCompleteSeqInProgress)
                {
                    if (!this.self.player.isClimbing && !this.self.anim.IsPlaying("Idle"))
                    {
                        this.self.anim.Play("Idle");
                        // Runs only on the switch into Idle, not on every pass while Idle is
                        // already playing.
                        this.self.flickerPlayerColliders();
                    }

                    // While climbing and idle, ClimbIdle is started on every pass because there is
                    // no IsPlaying guard.
                    if (this.self.player.isClimbing && !this.self.player.isDead)
                        this.self.anim.Play("ClimbIdle");
                }

                // Movement stays off for the 3 second clip. The flag is cleared afterwards, so the
                // walk and jump checks later in this pass see it as false.
                if (PlayerScript._isReceivingPowerUp && !this.self.player.isDead && !this.self.anim.IsPlaying("PowerUpGet"))
                {
                    this.self.anim.Play("PowerUpGet");
                    PlayerScript.SetPlayerMovement(false);
                    yield return new UnityEngine.WaitForSeconds(3f);
                    PlayerScript._isReceivingPowerUp = false;
                    PlayerScript.SetPlayerMovement(true);
                }

                // Walking also needs the character controller toggle enabled. Entering Walk
                // restores normal sideways speed, undoing any slowdown set by attack, catch or
                // sand.
                if (!this.self.anim.IsPlaying("Walk") && PlayerScript.ccToggle.enabled && !this.self.player.isDead && !PlayerScript._isReceivingPowerUp && this.self.player.isWalking == hda && !this.self.player.isAttacking && !PlayerScript._isCatchingBoomerang && !this.self.player.isClimbing && !this.self.player.isWhipping && !this.self.player.isSpearing && !this.self.player.isDucking && !MainGameScript.levelCompleteSeqInProgress && !PlayerScript._isTired)
                {
                    this.self.anim.Play("Walk");
                    CharacterMotorMovement.maxSidewaysSpeed = PlayerScript.playerSpeed;
                }

                // During a camera move, the climb or walk clip is forced regardless of the idle
                // and walk checks above.
                if (this.self.PlayerCameraMoveInProgress)
                    if (this.self.player.isClimbing)
                    {
                        if (!this.self.anim.IsPlaying("Climb"))
                            this.self.anim.Play("Climb");
                    }
                    else if (!this.self.anim.IsPlaying("Walk"))
                        this.self.anim.Play("Walk");
                if (PlayerScript._isCatchingBoomerang)
                {
                    // The flag is cleared at once, so each catch is handled in a single pass. If
                    // Catch is already playing, speed stays at 0.1 until another block resets it.
                    PlayerScript._isCatchingBoomerang = false;
                    CharacterMotorMovement.maxSidewaysSpeed = 0.1f;
                    if (!this.self.anim.IsPlaying("Catch"))
                    {
                        this.self.anim.Play("Catch");
                        // After 0.05 seconds the attack state is fully reset, with attackCounter
                        // set to 0, so the attack block below starts counting from scratch next
                        // time.
                        yield return new UnityEngine.WaitForSeconds(0.05f);
                        this.self.player.isAttacking = false;
                        this.self.player.attackCounter = 0;
                        UnityEngine.Debug.Log(("CATCH DONE." + PlayerScript._isCatchingBoomerang) + " : " + this.self.player.isThrowingBoomerang);
                        CharacterMotorMovement.maxSidewaysSpeed = PlayerScript.playerSpeed;
                    }
                }

                // Sand caps sideways speed at 2 while grounded. A later block in the same pass,
                // such as the attack block, can overwrite it.
                if (this.self.player.isGrounded && PlayerScript._isInSand)
                {
                    CharacterMotorMovement.maxSidewaysSpeed = 2f;
                    // The sand step sound is queued only when mainCounter leaves remainder 1 when
                    // divided by 20, for example at 1, 21 and 41.
                    if (this.self.mainCounter % 20 == 1)
                        MainGameScript.QueSound("SndSandWalk");
                }

                // One whip swing is handled in one pass. About 0.4 seconds of waits run before
                // isWhipping is cleared, and the IsPlaying checks stop a second swing from
                // starting while a whip clip plays.
                if (this.self.player.isWhipping && !this.self.anim.IsPlaying("whip") && !this.self.anim.IsPlaying("whipObsidian") && !PlayerScript._isReceivingPowerUp && !this.self.player.isDead && !this.self.player.isSpearing)
                {
                    if (!PlayerScript.hasObsidianUpgrade)
                        this.self.anim.Play("whip");
                    else
                    {
                        this.self.anim.Play("whipObsidian");
                        // With the obsidian upgrade, a particle is spawned 3 units to the left for
                        // direction 1 and 3 units to the right otherwise, matching the boomerang
                        // offsets below.
                        if (this.self.player.direction == 1)
                            UnityEngine.Object.Instantiate<UnityEngine.GameObject>(PlayerScript.WhipParticle, new UnityEngine.Vector3(this.self.transform.position.x - 3, this.self.transform.position.y, this.self.transform.position.z), UnityEngine.Quaternion.identity);
                        else
                            UnityEngine.Object.Instantiate<UnityEngine.GameObject>(PlayerScript.WhipParticle, new UnityEngine.Vector3(this.self.transform.position.x + 3, this.self.transform.position.y, this.self.transform.position.z), UnityEngine.Quaternion.identity);
                    }

                    // Before the hit frames, the box is nudged 0.3 units right for direction 1 and
                    // left otherwise, and its x scale grows by 2.05. From the rest scale of 2.5
                    // set below, that gives 4.55.
                    if (this.self.player.direction == 1)
                    {
                        this.leftWhipBoxX = UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").transform.position.x + 0.3f;
                        this.leftWhipBoxPosition = UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").transform.position;
                        this.leftWhipBoxPosition.x = this.leftWhipBoxX;
                        UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").transform.position = this.leftWhipBoxPosition;
                        this.leftWhipBoxScaleX = UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").transform.localScale.x + 2.05f;
                        this.leftWhipBoxScale = UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").transform.localScale;
                        this.leftWhipBoxScale.x = this.leftWhipBoxScaleX;
                        UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").transform.localScale = this.leftWhipBoxScale;
                    }
                    else
                    {
                        this.rightWhipBoxX = UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").transform.position.x - 0.3f;
                        this.rightWhipBoxPosition = UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").transform.position;
                        this.rightWhipBoxPosition.x = this.rightWhipBoxX;
                        UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").transform.position = this.rightWhipBoxPosition;
                        this.rightWhipBoxScaleX = UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").transform.localScale.x + 2.05f;
                        this.rightWhipBoxScale = UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").transform.localScale;
                        this.rightWhipBoxScale.x = this.rightWhipBoxScaleX;
                        UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").transform.localScale = this.rightWhipBoxScale;
                    }

                    // A small negative speed cap holds a grounded whip in place. If a platform is
                    // being touched, a leftward facing player gets forceRight and any other facing
                    // gets forceLeft.
                    if (this.self.player.isGrounded && !this.self.player.isJumping)
                    {
                        CharacterMotorMovement.maxSidewaysSpeed = -0.2f;
                        if (PlayerScript.isTouchingPlatform)
                            if (this.self.player.direction == 1)
                                this.self.forceLeft = true;
                            else
                                this.self.forceRight = true;
                    }

                    // The hit collider flickers on for 0.02 seconds, off for 0.02, then on for
                    // 0.01, so overlaps can register across more than one physics step.
                    yield return new UnityEngine.WaitForSeconds(0.1f);
                    UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").GetComponent<UnityEngine.Collider>().enabled = true;
                    yield return new UnityEngine.WaitForSeconds(0.02f);
                    UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").GetComponent<UnityEngine.Collider>().enabled = false;
                    yield return new UnityEngine.WaitForSeconds(0.02f);
                    UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").GetComponent<UnityEngine.Collider>().enabled = true;
                    yield return new UnityEngine.WaitForSeconds(0.01f);
                    UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").GetComponent<UnityEngine.Collider>().enabled = false;
                    // The scale is set back to the absolute values 2.5 and a local x of 2.555 or
                    // -2.285, not by undoing the deltas above. Repeated swings therefore do not
                    // drift.
                    this.restWhipBoxScaleX = 2.5f;
                    this.restWhipBoxScale = UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").transform.localScale;
                    this.restWhipBoxScale.x = this.restWhipBoxScaleX;
                    UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").transform.localScale = this.restWhipBoxScale;
                    // This test uses direction 2, while the nudge above tests direction 1. Any
                    // other direction value gets the nudge to the right of the else branch and the
                    // local x of the else branch here.
                    if (this.self.player.direction == 2)
                    {
                        this.rightWhipBoxLocalX = 2.555f;
                        this.rightWhipBoxLocalPosition = UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").transform.localPosition;
                        this.rightWhipBoxLocalPosition.x = this.rightWhipBoxLocalX;
                        UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").transform.localPosition = this.rightWhipBoxLocalPosition;
                    }
                    else
                    {
                        this.leftWhipBoxLocalX = -2.285f;
                        this.leftWhipBoxLocalPosition = UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").transform.localPosition;
                        this.leftWhipBoxLocalPosition.x = this.leftWhipBoxLocalX;
                        UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").transform.localPosition = this.leftWhipBoxLocalPosition;
                    }

                    // The box stays live for a final 0.25 seconds at rest size. Then the whip
                    // flag, speed cap, forced movement and platform flag are all reset together.
                    UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").GetComponent<UnityEngine.Collider>().enabled = true;
                    yield return new UnityEngine.WaitForSeconds(0.25f);
                    this.self.player.isWhipping = false;
                    UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").GetComponent<UnityEngine.Collider>().enabled = false;
                    CharacterMotorMovement.maxSidewaysSpeed = PlayerScript.playerSpeed;
                    this.self.forceLeft = false;
                    this.self.forceRight = false;
                    PlayerScript.isTouchingPlatform = false;
                }

                // The jump clip starts when a jump is in progress or the controller is off the
                // ground. Walking and ducking are cleared even when a whip suppresses the clip.
                if (!this.self.anim.IsPlaying("Jump"))
                    if (CharacterMotor.isJumping || !this.self.chrController.isGrounded)
                        if (!this.self.player.isAttacking && !this.self.player.isClimbing && !PlayerScript._isReceivingPowerUp && !this.self.player.isSpearing && !PlayerScript._isTired && !MainGameScript.levelCompleteSeqInProgress)
                        {
                            if (!this.self.player.isWhipping)
                                this.self.anim.Play("Jump");
                            this.self.player.isWalking = false;
                            this.self.player.isDucking = false;
                        }

                // Outside idle, climbing always shows the moving Climb clip. Idle climbing is
                // handled by ClimbIdle above.
                if (this.self.player.isClimbing && !this.self.player.isIdle && !this.self.anim.IsPlaying("Climb"))
                    this.self.anim.Play("Climb");
                // attackCounter advances once per pass and drives the throw timeline. Other
                // weapons are removed at 1, ThrowB plays at 2 and holds the pass for 0.4 seconds,
                // and the boomerang spawns at 13.
                if (this.self.player.isAttacking && !this.self.player.isWhipping && !PlayerScript.PlayerWalkingIntoBossRoom && !this.self.player.isSpearing)
                {
                    if (this.self.player.attackCounter == 1)
                        this.self.RemoveOtherWeapons();
                    if (this.self.player.attackCounter == 2 && !this.self.anim.IsPlaying("ThrowB"))
                    {
                        this.self.anim.Play("ThrowB");
                        this.self.player.isWalking = false;
                        yield return new UnityEngine.WaitForSeconds(0.4f);
                    }

                    // The increment comes after the checks for 1 and 2, so a counter of 2 plays
                    // ThrowB and then becomes 3.
                    this.self.player.attackCounter++;
                    // The boomerang spawns only while isThrowingBoomerang is set, and that flag is
                    // cleared first so it spawns once. Only the leftward branch removes other
                    // weapons again.
                    if (this.self.player.attackCounter == 13 && this.self.player.isThrowingBoomerang && !this.self.player.isSpearing)
                    {
                        this.self.player.isThrowingBoomerang = false;
                        if (this.self.player.direction == 1)
                        {
                            this.self.RemoveOtherWeapons();
                            UnityEngine.Object.Instantiate<UnityEngine.Transform>(this.self.boomerang, new UnityEngine.Vector3(this.self.transform.position.x - 1.75f, this.self.transform.position.y - 0.25f, this.self.transform.position.z), UnityEngine.Quaternion.identity);
                            BoomerangScript.directionAnimation = 1;
                            // FindGameObjectWithTag returns null when nothing carries the tag, and
                            // GetComponent on null throws. The catch then resets the throw and
                            // catch flags and the counter.
                            try
                            {
                                UnityEngine.GameObject.FindGameObjectWithTag("Boomerang").GetComponent<UnityEngine.Animation>().Play("StartAttackAnim1Left");
                            }
                            catch (System.Exception exception)
                            {
                                UnityEngine.Debug.Log("Boomerang : Left : error : " + exception.ToString());
                                this.self.player.isThrowingBoomerang = false;
                                PlayerScript._isCatchingBoomerang = false;
                                this.self.player.attackCounter = 0;
                            }
                        }

                        // The rightward spawn sits 0.75 below the player, while the leftward one
                        // sits 0.25 below.
                        if (this.self.player.direction == 2)
                        {
                            UnityEngine.Object.Instantiate<UnityEngine.Transform>(this.self.boomerang, new UnityEngine.Vector3(this.self.transform.position.x + 1.75f, this.self.transform.position.y - 0.75f, this.self.transform.position.z), UnityEngine.Quaternion.identity);
                            BoomerangScript.directionAnimation = 2;
                            try
                            {
                                UnityEngine.GameObject.FindGameObjectWithTag("Boomerang").GetComponent<UnityEngine.Animation>().Play("StartAttackAnim1");
                            }
                            catch (System.Exception exception)
                            {
                                UnityEngine.Debug.Log("Boomerang : Right : error : " + exception.ToString());
                                this.self.player.isThrowingBoomerang = false;
                                PlayerScript._isCatchingBoomerang = false;
                                this.self.player.attackCounter = 0;
                            }
                        }
                    }

                    // From counter 1 to 34 the grounded player is slowed to 0.15. From 35 on, and
                    // while jumping, normal speed returns.
                    if (this.self.player.attackCounter > 0 && this.self.player.attackCounter < 35 && !CharacterMotor.isJumping)
                        CharacterMotorMovement.maxSidewaysSpeed = 0.15f;
                    else
                        CharacterMotorMovement.maxSidewaysSpeed = PlayerScript.playerSpeed;
                    // The attack ends when the counter reaches 33 or 34. Nothing here resets the
                    // counter; that happens only on a catch or after a spear.
                    if (this.self.player.attackCounter > 32 && this.self.player.attackCounter < 35)
                    {
                        this.self.player.isAttacking = false;
                        CharacterMotorMovement.maxSidewaysSpeed = PlayerScript.playerSpeed;
                    }
                }

                // Spearing runs its own timeline on the same counter and cancels any boomerang
                // throw on every pass.
                if (this.self.player.isSpearing)
                {
                    this.self.player.attackCounter++;
                    this.self.player.isThrowingBoomerang = false;
                    // The Spear clip starts only when the counter equals exactly 3. If it does not
                    // start then, it is not retried later in the thrust.
                    if (!this.self.anim.IsPlaying("Spear") && this.self.player.attackCounter == 3)
                        this.self.anim.Play("Spear");
                    // At 46 the spear ends and the counter returns to 0. The checks below then see
                    // 0, so speed returns to playerSpeed in the same pass.
                    if (this.self.player.attackCounter > 45 && this.self.player.attackCounter < 52)
                    {
                        this.self.player.isSpearing = false;
                        this.self.player.attackCounter = 0;
                    }

                    // The spear slows the grounded player to 1 for counter values 1 to 41. From 42
                    // on, and while jumping, normal speed returns.
                    if (this.self.player.attackCounter > 0 && this.self.player.attackCounter < 42 && !CharacterMotor.isJumping)
                        CharacterMotorMovement.maxSidewaysSpeed = 1;
                    else
                        CharacterMotorMovement.maxSidewaysSpeed = PlayerScript.playerSpeed;
                    // isAttacking is cleared at counter values 43 to 45, before the spear itself
                    // ends at 46.
                    if (this.self.player.attackCounter > 42 && this.self.player.attackCounter < 52)
                    {
                        this.self.player.isAttacking = false;
                        CharacterMotorMovement.maxSidewaysSpeed = PlayerScript.playerSpeed;
                    }
                }

                // Falling plays only with attackCounter at 0, so a fall during an unfinished
                // attack or spear timeline keeps its current clip.
                if (!this.self.player.isAttacking && CharacterMotor.isFalling && this.self.player.attackCounter == 0 && !this.self.player.isWhipping && !this.self.player.isClimbing && !this.self.player.isIdle && !this.self.player.isWalking && !this.self.anim.IsPlaying("Falling"))
                    this.self.anim.Play("Falling");
            }
        }
    }
}
