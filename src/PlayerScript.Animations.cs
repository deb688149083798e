public partial class PlayerScript : UnityEngine.MonoBehaviour
{
    internal sealed partial class agi : Boo.Lang.GenericGenerator<UnityEngine.WaitForSeconds>
    {
        internal PlayerScript fjm;

        public agi(PlayerScript self_)
        {
            this.fjm = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> GetEnumerator()
        {
            return new agj(this.fjm);
        }

        internal sealed partial class agj : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.WaitForSeconds>, System.Collections.IEnumerator
        {
            private System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> animationSteps;
            internal float fix;
            internal UnityEngine.Vector3 fiy;
            internal float fiz;
            internal UnityEngine.Vector3 fja;
            internal float fjb;
            internal UnityEngine.Vector3 fjc;
            internal float fjd;
            internal UnityEngine.Vector3 fje;
            internal float fjf;
            internal UnityEngine.Vector3 fjg;
            internal float fjh;
            internal UnityEngine.Vector3 fji;
            internal float fjj;
            internal UnityEngine.Vector3 fjk;
            internal PlayerScript fjl;

            public agj(PlayerScript self_)
            {
                this.fjl = self_;
            }

            /// <summary>
            /// State 0 builds the inner sequence on the first call, and state 1 means it has
            /// already finished. Every other state resumes forwarding the inner enumerator, so each
            /// WaitForSeconds it yields is passed on unchanged.
            /// </summary>
            public override bool MoveNext()
            {
                switch (this._state)
                {
                    case 0:
                        this.animationSteps = this.PlayAnimations();
                        break;

                    case 1:
                        return false;
                }

                // When the inner sequence runs out, the generator is parked in state 1. Any later
                // MoveNext then returns false without touching the animations again.
                if (this.animationSteps.MoveNext())
                    return this.Yield(2, this.animationSteps.Current);
                this.YieldDefault(1);
                return false;
            }

            /// <summary>
            /// Each check below runs once per pass, in order. A yield inside an earlier block
            /// delays every later block, so one pass can last many seconds, for example 5s when
            /// tired and 3s for a power-up.
            /// </summary>
            private System.Collections.Generic.IEnumerator<UnityEngine.WaitForSeconds> PlayAnimations()
            {
                // hda is always true, so the walk check below just requires isWalking to be true.
                bool hda = true;
                if (PlayerScript._isDucking && !this.fjl.anim.IsPlaying("Duck"))
                    this.fjl.anim.Play("Duck");
                if (PlayerScript._isTired && !this.fjl.anim.IsPlaying("Tired"))
                {
                    PlayerScript.SetPlayerMovement(false);
                    this.fjl.anim.Play("Tired");
                    // Movement stays disabled for the full 5s, and the flag is cleared afterwards.
                    // Movement is restored only on the branch where isSunGodDeathAnim is not set.
                    yield return new UnityEngine.WaitForSeconds(5f);
                    if (PlayerScript.isSunGodDeathAnim)
                    {
                        PlayerScript._isTired = false;
                        this.fjl.player.isIdle = true;
                        this.fjl.anim.Play("Idle");
                    }
                    else
                    {
                        PlayerScript._isTired = false;
                        PlayerScript.SetPlayerMovement(true);
                    }
                }

                if (MainGameScript.levelCompleteSeqInProgress && !PlayerScript._isTired && !this.fjl.anim.IsPlaying("LevelClear"))
                    this.fjl.anim.Play("LevelClear");
                // Idle is chosen only when no other action flag is set. Any new action state needs
                // to be added to this list, or Idle can override it.
                if (this.fjl.player.isIdle && !PlayerScript._isCatchingBoomerang && !this.fjl.player.isAttacking && !this.fjl.player.isThrowingBoomerang && !this.fjl.player.isWhipping && !this.fjl.PlayerCameraMoveInProgress && !PlayerScript._isReceivingPowerUp && !this.fjl.player.isDead && !PlayerScript.PlayerWalkingIntoBossRoom && !this.fjl.player.isSpearing && !this.fjl.player.isDucking && !PlayerScript._isTired && !MainGameScript.levelCompleteSeqInProgress)
                {
                    if (!this.fjl.player.isClimbing && !this.fjl.anim.IsPlaying("Idle"))
                    {
                        this.fjl.anim.Play("Idle");
                        // The collider flicker happens only when Idle is started, not on every
                        // pass while it is already playing.
                        this.fjl.flickerPlayerColliders();
                    }

                    if (this.fjl.player.isClimbing && !this.fjl.player.isDead)
                        this.fjl.anim.Play("ClimbIdle");
                }

                if (PlayerScript._isReceivingPowerUp && !this.fjl.player.isDead && !this.fjl.anim.IsPlaying("PowerUpGet"))
                {
                    this.fjl.anim.Play("PowerUpGet");
                    PlayerScript.SetPlayerMovement(false);
                    yield return new UnityEngine.WaitForSeconds(3f);
                    PlayerScript._isReceivingPowerUp = false;
                    PlayerScript.SetPlayerMovement(true);
                }

                if (!this.fjl.anim.IsPlaying("Walk") && PlayerScript.ccToggle.enabled && !this.fjl.player.isDead && !PlayerScript._isReceivingPowerUp && this.fjl.player.isWalking == hda && !this.fjl.player.isAttacking && !PlayerScript._isCatchingBoomerang && !this.fjl.player.isClimbing && !this.fjl.player.isWhipping && !this.fjl.player.isSpearing && !this.fjl.player.isDucking && !MainGameScript.levelCompleteSeqInProgress && !PlayerScript._isTired)
                {
                    this.fjl.anim.Play("Walk");
                    CharacterMotorMovement.maxSidewaysSpeed = PlayerScript.playerSpeed;
                }

                if (this.fjl.PlayerCameraMoveInProgress)
                    if (this.fjl.player.isClimbing)
                    {
                        if (!this.fjl.anim.IsPlaying("Climb"))
                            this.fjl.anim.Play("Climb");
                    }
                    else if (!this.fjl.anim.IsPlaying("Walk"))
                        this.fjl.anim.Play("Walk");
                if (PlayerScript._isCatchingBoomerang)
                {
                    // The flag is cleared before the wait, so a catch that arrives during the
                    // 0.05s pause starts a new Catch on a later pass.
                    PlayerScript._isCatchingBoomerang = false;
                    // Sideways speed is cut while catching, and it is restored only when the Catch
                    // animation was actually started here.
                    CharacterMotorMovement.maxSidewaysSpeed = 0.1f;
                    if (!this.fjl.anim.IsPlaying("Catch"))
                    {
                        this.fjl.anim.Play("Catch");
                        yield return new UnityEngine.WaitForSeconds(0.05f);
                        this.fjl.player.isAttacking = false;
                        this.fjl.player.attackCounter = 0;
                        UnityEngine.Debug.Log(("CATCH DONE." + PlayerScript._isCatchingBoomerang) + " : " + this.fjl.player.isThrowingBoomerang);
                        CharacterMotorMovement.maxSidewaysSpeed = PlayerScript.playerSpeed;
                    }
                }

                if (this.fjl.player.isGrounded && PlayerScript._isInSand)
                {
                    CharacterMotorMovement.maxSidewaysSpeed = 2f;
                    // The sand sound is queued on every 20th count, when the remainder is 1, so it
                    // plays at 1, 21, 41 and so on.
                    if (this.fjl.mainCounter % 20 == 1)
                        MainGameScript.QueSound("SndSandWalk");
                }

                if (this.fjl.player.isWhipping && !this.fjl.anim.IsPlaying("whip") && !this.fjl.anim.IsPlaying("whipObsidian") && !PlayerScript._isReceivingPowerUp && !this.fjl.player.isDead && !this.fjl.player.isSpearing)
                {
                    if (!PlayerScript.hasObsidianUpgrade)
                        this.fjl.anim.Play("whip");
                    else
                    {
                        this.fjl.anim.Play("whipObsidian");
                        if (this.fjl.player.direction == 1)
                            UnityEngine.Object.Instantiate<UnityEngine.GameObject>(PlayerScript.WhipParticle, new UnityEngine.Vector3(this.fjl.transform.position.x - 3, this.fjl.transform.position.y, this.fjl.transform.position.z), UnityEngine.Quaternion.identity);
                        else
                            UnityEngine.Object.Instantiate<UnityEngine.GameObject>(PlayerScript.WhipParticle, new UnityEngine.Vector3(this.fjl.transform.position.x + 3, this.fjl.transform.position.y, this.fjl.transform.position.z), UnityEngine.Quaternion.identity);
                    }

                    // The hit box is widened by adding 2.05 to its current x scale, and later it
                    // is set back to a fixed 2.5. For example, a scale of 2.5 grows to 4.55 for
                    // the opening pulses and is then reset to 2.5.
                    if (this.fjl.player.direction == 1)
                    {
                        this.fix = UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").transform.position.x + 0.3f;
                        this.fiy = UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").transform.position;
                        this.fiy.x = this.fix;
                        UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").transform.position = this.fiy;
                        this.fiz = UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").transform.localScale.x + 2.05f;
                        this.fja = UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").transform.localScale;
                        this.fja.x = this.fiz;
                        UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").transform.localScale = this.fja;
                    }
                    else
                    {
                        this.fjb = UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").transform.position.x - 0.3f;
                        this.fjc = UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").transform.position;
                        this.fjc.x = this.fjb;
                        UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").transform.position = this.fjc;
                        this.fjd = UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").transform.localScale.x + 2.05f;
                        this.fje = UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").transform.localScale;
                        this.fje.x = this.fjd;
                        UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").transform.localScale = this.fje;
                    }

                    if (this.fjl.player.isGrounded && !this.fjl.player.isJumping)
                    {
                        // A negative sideways speed is written while a grounded swing plays. It is
                        // restored to playerSpeed at the end of the whip block.
                        CharacterMotorMovement.maxSidewaysSpeed = -0.2f;
                        // When touching a platform, a push is forced opposite to the facing
                        // direction for the swing. Both flags, and isTouchingPlatform, are cleared
                        // once the swing ends.
                        if (PlayerScript.isTouchingPlatform)
                            if (this.fjl.player.direction == 1)
                                this.fjl.forceLeft = true;
                            else
                                this.fjl.forceRight = true;
                    }

                    // The collider goes on and off in short steps: wait 0.1s, on for 0.02s, off
                    // for 0.02s, on for 0.01s, then off. After that the box is rescaled and moved,
                    // and the collider stays on for 0.25s. The whole swing takes about 0.4s of
                    // waiting before isWhipping is cleared.
                    yield return new UnityEngine.WaitForSeconds(0.1f);
                    UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").GetComponent<UnityEngine.Collider>().enabled = true;
                    yield return new UnityEngine.WaitForSeconds(0.02f);
                    UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").GetComponent<UnityEngine.Collider>().enabled = false;
                    yield return new UnityEngine.WaitForSeconds(0.02f);
                    UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").GetComponent<UnityEngine.Collider>().enabled = true;
                    yield return new UnityEngine.WaitForSeconds(0.01f);
                    UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").GetComponent<UnityEngine.Collider>().enabled = false;
                    this.fjf = 2.5f;
                    this.fjg = UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").transform.localScale;
                    this.fjg.x = this.fjf;
                    UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").transform.localScale = this.fjg;
                    // The local x is set to fixed values here, 2.555 for direction 2 and -2.285
                    // otherwise. Any drift from the earlier ±0.3 world-space nudge is dropped.
                    if (this.fjl.player.direction == 2)
                    {
                        this.fjh = 2.555f;
                        this.fji = UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").transform.localPosition;
                        this.fji.x = this.fjh;
                        UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").transform.localPosition = this.fji;
                    }
                    else
                    {
                        this.fjj = -2.285f;
                        this.fjk = UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").transform.localPosition;
                        this.fjk.x = this.fjj;
                        UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").transform.localPosition = this.fjk;
                    }

                    UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").GetComponent<UnityEngine.Collider>().enabled = true;
                    yield return new UnityEngine.WaitForSeconds(0.25f);
                    // isWhipping is cleared only after the last wait. If this enumerator is
                    // stopped partway, the collider can be left enabled and the speed left
                    // unrestored.
                    this.fjl.player.isWhipping = false;
                    UnityEngine.GameObject.FindGameObjectWithTag("WhipHitBox").GetComponent<UnityEngine.Collider>().enabled = false;
                    CharacterMotorMovement.maxSidewaysSpeed = PlayerScript.playerSpeed;
                    this.fjl.forceLeft = false;
                    this.fjl.forceRight = false;
                    PlayerScript.isTouchingPlatform = false;
                }

                // Jump plays when the motor reports a jump or the controller is off the ground. It
                // also clears walking and ducking, even during a whip, so those states do not
                // persist while airborne.
                if (!this.fjl.anim.IsPlaying("Jump"))
                    if (CharacterMotor.isJumping || !this.fjl.chrController.isGrounded)
                        if (!this.fjl.player.isAttacking && !this.fjl.player.isClimbing && !PlayerScript._isReceivingPowerUp && !this.fjl.player.isSpearing && !PlayerScript._isTired && !MainGameScript.levelCompleteSeqInProgress)
                        {
                            if (!this.fjl.player.isWhipping)
                                this.fjl.anim.Play("Jump");
                            this.fjl.player.isWalking = false;
                            this.fjl.player.isDucking = false;
                        }

                if (this.fjl.player.isClimbing && !this.fjl.player.isIdle && !this.fjl.anim.IsPlaying("Climb"))
                    this.fjl.anim.Play("Climb");
                if (this.fjl.player.isAttacking && !this.fjl.player.isWhipping && !PlayerScript.PlayerWalkingIntoBossRoom && !this.fjl.player.isSpearing)
                {
                    // attackCounter is counted in passes of this routine, not in seconds. Weapons
                    // are removed at 1, the throw animation starts at 2 with a 0.4s hold, and the
                    // boomerang spawns at 13.
                    if (this.fjl.player.attackCounter == 1)
                        this.fjl.RemoveOtherWeapons();
                    if (this.fjl.player.attackCounter == 2 && !this.fjl.anim.IsPlaying("ThrowB"))
                    {
                        this.fjl.anim.Play("ThrowB");
                        this.fjl.player.isWalking = false;
                        yield return new UnityEngine.WaitForSeconds(0.4f);
                    }

                    this.fjl.player.attackCounter++;
                    // The boomerang is spawned only once, when the count is exactly 13, and
                    // isThrowingBoomerang is cleared first. If the count skips 13, no boomerang
                    // appears.
                    if (this.fjl.player.attackCounter == 13 && this.fjl.player.isThrowingBoomerang && !this.fjl.player.isSpearing)
                    {
                        this.fjl.player.isThrowingBoomerang = false;
                        if (this.fjl.player.direction == 1)
                        {
                            this.fjl.RemoveOtherWeapons();
                            UnityEngine.Object.Instantiate<UnityEngine.Transform>(this.fjl.boomerang, new UnityEngine.Vector3(this.fjl.transform.position.x - 1.75f, this.fjl.transform.position.y - 0.25f, this.fjl.transform.position.z), UnityEngine.Quaternion.identity);
                            BoomerangScript.directionAnimation = 1;
                            // When no object tagged Boomerang is found, or it has no Animation,
                            // the throw state is reset so that later passes are not left waiting
                            // for a catch.
                            try
                            {
                                UnityEngine.GameObject.FindGameObjectWithTag("Boomerang").GetComponent<UnityEngine.Animation>().Play("StartAttackAnim1Left");
                            }
                            catch (System.Exception exception)
                            {
                                UnityEngine.Debug.Log("Boomerang : Left : error : " + exception.ToString());
                                this.fjl.player.isThrowingBoomerang = false;
                                PlayerScript._isCatchingBoomerang = false;
                                this.fjl.player.attackCounter = 0;
                            }
                        }

                        if (this.fjl.player.direction == 2)
                        {
                            // The right-hand spawn sits 0.75 below the player, while the left-hand
                            // spawn is 0.25 below. Only the left branch calls RemoveOtherWeapons
                            // first.
                            UnityEngine.Object.Instantiate<UnityEngine.Transform>(this.fjl.boomerang, new UnityEngine.Vector3(this.fjl.transform.position.x + 1.75f, this.fjl.transform.position.y - 0.75f, this.fjl.transform.position.z), UnityEngine.Quaternion.identity);
                            BoomerangScript.directionAnimation = 2;
                            try
                            {
                                UnityEngine.GameObject.FindGameObjectWithTag("Boomerang").GetComponent<UnityEngine.Animation>().Play("StartAttackAnim1");
                            }
                            catch (System.Exception exception)
                            {
                                UnityEngine.Debug.Log("Boomerang : Right : error : " + exception.ToString());
                                this.fjl.player.isThrowingBoomerang = false;
                                PlayerScript._isCatchingBoomerang = false;
                                this.fjl.player.attackCounter = 0;
                            }
                        }
                    }

                    // The player is slowed to 0.15 between counts 1 and 34 unless jumping.
                    // isAttacking is released only at 33 or 34, so that window must be hit
                    // exactly.
                    if (this.fjl.player.attackCounter > 0 && this.fjl.player.attackCounter < 35 && !CharacterMotor.isJumping)
                        CharacterMotorMovement.maxSidewaysSpeed = 0.15f;
                    else
                        CharacterMotorMovement.maxSidewaysSpeed = PlayerScript.playerSpeed;
                    if (this.fjl.player.attackCounter > 32 && this.fjl.player.attackCounter < 35)
                    {
                        this.fjl.player.isAttacking = false;
                        CharacterMotorMovement.maxSidewaysSpeed = PlayerScript.playerSpeed;
                    }
                }

                if (this.fjl.player.isSpearing)
                {
                    this.fjl.player.attackCounter++;
                    this.fjl.player.isThrowingBoomerang = false;
                    // Spear plays only when the count is exactly 3. Spearing ends for any count
                    // from 46 to 51, and the counter then returns to 0.
                    if (!this.fjl.anim.IsPlaying("Spear") && this.fjl.player.attackCounter == 3)
                        this.fjl.anim.Play("Spear");
                    if (this.fjl.player.attackCounter > 45 && this.fjl.player.attackCounter < 52)
                    {
                        this.fjl.player.isSpearing = false;
                        this.fjl.player.attackCounter = 0;
                    }

                    // The slowdown to 1 covers counts 1 to 41. isAttacking is released from 43 to
                    // 51, before spearing itself ends.
                    if (this.fjl.player.attackCounter > 0 && this.fjl.player.attackCounter < 42 && !CharacterMotor.isJumping)
                        CharacterMotorMovement.maxSidewaysSpeed = 1;
                    else
                        CharacterMotorMovement.maxSidewaysSpeed = PlayerScript.playerSpeed;
                    if (this.fjl.player.attackCounter > 42 && this.fjl.player.attackCounter < 52)
                    {
                        this.fjl.player.isAttacking = false;
                        CharacterMotorMovement.maxSidewaysSpeed = PlayerScript.playerSpeed;
                    }
                }

                // Falling plays only when attackCounter is 0, so a count left non-zero after an
                // attack blocks the falling animation.
                if (!this.fjl.player.isAttacking && CharacterMotor.isFalling && this.fjl.player.attackCounter == 0 && !this.fjl.player.isWhipping && !this.fjl.player.isClimbing && !this.fjl.player.isIdle && !this.fjl.player.isWalking && !this.fjl.anim.IsPlaying("Falling"))
                    this.fjl.anim.Play("Falling");
            }
        }
    }
}
