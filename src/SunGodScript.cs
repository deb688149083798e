/*
 * Drives a boss sprite that appears from the moon, drifts with a small sine wobble, chases the
 * object tagged PlayerSprite and spawns a sun beam below itself at intervals. Update runs a mode
 * number (0 idle, 1 chase, 2 fire) that is gated by player-control and pause flags. TakeHit,
 * started by boomerang or whip contact, suspends all of it through allowHit. While the static
 * trappingInProgress is true, Update instead pulls the sprite toward the
 * LargeCalendarMissingCenter object, which starts TrapBeam once and, after 300 frames, the trapped
 * finale. CalBreakFlyAwaySeq is a separate sequence that lifts the sprite away.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SunGodScript : MonoBehaviour
{
    public tk2dSpriteAnimator anim;
    public bool isAppearingFromMoon;
    public bool allowHit;
    public int mode;
    public Vector3 TargetPos;
    public float speed;
    public float index;
    public float angle;
    public float rad;
    public float centerx;
    public float centery;
    public float centerz;
    /// <summary>
    /// Counts Update frames toward the next beam; it grows by one per frame outside the appearance
    /// sequence and dialogue, and a beam fires once it passes 220.
    /// </summary>
    public int attackCounter;
    public Vector3 enemyTargetPos;
    public float prevXPos;
    public float initWait;
    public Vector3 sunColliderDefault;
    public bool inFocus;
    public bool okToUpdate;
    public GameObject sunBeamPrefab;
    public GameObject whitePoofObj;
    public bool sunGodIsTrapped;

    [System.NonSerialized]
    public static bool trappingInProgress;

    /// <summary>
    /// Grows by one per TrappedCounter call, and so by one per frame while trapping.
    /// </summary>
    public int trappedCounter;

    public SunGodScript()
    {
    }

    public IEnumerator Start()
    {
        isAppearingFromMoon = false;
        mode = 0;
        sunGodIsTrapped = false;
        trappingInProgress = false;
        trappedCounter = 0;
        allowHit = true;
        // Loaded by name from Resources; the Instantiate in Update needs it to be non-null.
        sunBeamPrefab = (UnityEngine.GameObject) Resources.Load("SunBeamPrefab", typeof(GameObject));
        rad = 0.075f;
        centerx = this.transform.position.x;
        centery = this.transform.position.y;
        centerz = this.transform.position.z;
        // Needs a BoxCollider on this object: if the component is missing, the cast gives null and
        // reading size throws.
        sunColliderDefault = ((BoxCollider) GetComponent(typeof(BoxCollider))).size;
        speed = 5;
        prevXPos = 0;

        // A positive inspector value is kept; zero or a negative value falls back to 0.25 seconds.
        if (!(initWait > 0))
            initWait = 0.25f;

        inFocus = true;
        okToUpdate = false;

        // okToUpdate stays false for the initial wait and is raised afterwards.
        yield return new WaitForSeconds(initWait);

        okToUpdate = false;
        okToUpdate = true;
        attackCounter = 0;

        // Update skips all of its work in this scene, so mode 0 holds there.
        if (SceneIDScript.GetSceneFileName() == "StatueRoom")
            mode = 0;
    }

    public IEnumerator AppearFromMoonSeq(int tmp)
    {
        // Fetched here because TrappedCounter and CalBreakFlyAwaySeq later play clips through it.
        anim = (tk2dSpriteAnimator) GetComponent(typeof(tk2dSpriteAnimator));
        isAppearingFromMoon = true;
        anim.Play("AppearAnim");
        mode = 0;
        BGMManagerScript.QueSong("Boss1");
        // While isAppearingFromMoon is true, attackCounter does not grow, so the three-second
        // appear animation cannot trigger a beam; mode 1 then starts the chase with a fresh
        // counter.
        yield return new WaitForSeconds(3);
        attackCounter = 0;
        isAppearingFromMoon = false;
        mode = 1;
    }

    public void Update()
    {
        // All per-frame work is skipped when time is scaled to 0.1 or below, and in the StatueRoom
        // scene.
        if (!(Time.timeScale <= 0.1f) && SceneIDScript.GetSceneFileName() != "StatueRoom")
        {
            // Pins z to -5 every frame; the wobble below writes -3 when it runs.
            int temZ = -5;
            Vector3 tmpV = this.transform.position;
            float setZ = tmpV.z = temZ;
            Vector3 setPos = this.transform.position = tmpV;
            // The wobble phase uses unscaled time, so it keeps its pace when timeScale is lowered
            // but still above 0.1.
            index = index + Time.unscaledDeltaTime;

            if (mode != 3 && mode != 0 && PlayerScript.AllowPlayerControl && !PlayerScript.gamePaused && !PlayerScript.subMenuVisible && allowHit && !trappingInProgress)
            {
                centerx = this.transform.position.x;
                centery = this.transform.position.y;
                centerz = this.transform.position.z;
                angle = index;
                // The center is re-read from the current position each frame, so the sine offsets
                // add up as drift rather than circling a fixed point. With rad 0.075 and index 1,
                // x moves by sin(1)*0.075 ≈ 0.063 and y by sin(0)*0.075 = 0 in that frame.
                this.transform.position = new Vector3(centerx + Mathf.Sin(angle) * rad, centery + Mathf.Sin(angle - 1) * rad, -3);
            }

            // The counter is reset here and incremented just below, so it sits at 1 while the
            // player is tired and no beam fires.
            if (PlayerScript._isTired)
                attackCounter = 0;

            if (!isAppearingFromMoon && !DialogueScript.dialogueInProgress)
                attackCounter = attackCounter + 1;

            // On the frame the counter reaches 221, the mode becomes 2 and the block below fires
            // in that same frame if hits are allowed. While allowHit is false, the mode stays 2
            // and the counter keeps climbing. At 60 frames per second, 221 frames is about 3.7
            // seconds.
            if (mode != 2 && attackCounter > 220 && PlayerScript.AllowPlayerControl && !trappingInProgress)
                mode = 2;

            if (mode == 2 && PlayerScript.AllowPlayerControl && allowHit && !trappingInProgress)
            {
                // The beam appears 24 units below the sprite at z -2.65 with a fixed Euler
                // rotation; the counter then resets and mode 1 resumes the chase.
                UnityEngine.Object.Instantiate(sunBeamPrefab, new Vector3(this.transform.position.x, this.transform.position.y - 24, -2.65f), Quaternion.Euler(0, 90, 270));
                attackCounter = 0;
                mode = 1;
            }

            if (mode == 1 && PlayerScript.AllowPlayerControl && !PlayerScript.gamePaused && !PlayerScript.subMenuVisible && allowHit && !trappingInProgress)
            {
                prevXPos = this.transform.position.x;

                // When the absolute target coordinates are at least the absolute current ones,
                // within 0.01, on both x and y, the center fields are re-anchored to the current
                // position.
                if (Mathf.Abs(TargetPos.x) - Mathf.Abs(this.transform.position.x) >= -0.01f || !(Mathf.Abs(TargetPos.x) + Mathf.Abs(this.transform.position.x) > -0.01f))
                {
                    if (Mathf.Abs(TargetPos.y) - Mathf.Abs(this.transform.position.y) >= -0.01f || !(Mathf.Abs(TargetPos.y) + Mathf.Abs(this.transform.position.y) > -0.01f))
                    {
                        centerx = this.transform.position.x;
                        centery = this.transform.position.y;
                        centerz = this.transform.position.z;
                    }
                }

                // Aims at a point 8 units above the player sprite at z 0; Translate then moves
                // along that facing at speed units per second of scaled time.
                this.transform.LookAt(new Vector3(PlayerScript._PlayerDirection != 2 ? GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x : GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x, GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.y + 8, 0));
                this.transform.Translate(Vector3.forward * speed * Time.deltaTime);
                // These writes zero the x, y and z components of the local rotation quaternion,
                // then the y component of the world rotation, after the move has already been
                // applied.
                float zeroX = 0;
                Quaternion localRotX = this.transform.localRotation;
                float setRotX = localRotX.x = zeroX;
                Quaternion setLocalRotX = this.transform.localRotation = localRotX;
                float zeroY = 0;
                Quaternion localRotY = this.transform.localRotation;
                float setRotY = localRotY.y = zeroY;
                Quaternion setLocalRotY = this.transform.localRotation = localRotY;
                float zeroZ = 0;
                Quaternion localRotZ = this.transform.localRotation;
                float setRotZ = localRotZ.z = zeroZ;
                Quaternion setLocalRotZ = this.transform.localRotation = localRotZ;
                int zeroWorldY = 0;
                Quaternion worldRot = this.transform.rotation;
                float setWorldY = worldRot.y = zeroWorldY;
                Quaternion setWorldRot = this.transform.rotation = worldRot;
            }

            if (trappingInProgress)
            {
                // Moves toward the calendar center's x and y the same way. speed is raised to 10
                // only after this frame's Translate, so the first trapping frame still uses the
                // previous speed.
                this.transform.LookAt(new Vector3(GameObject.FindGameObjectWithTag("LargeCalendarMissingCenter").transform.position.x, GameObject.FindGameObjectWithTag("LargeCalendarMissingCenter").transform.position.y, 0));
                this.transform.Translate(Vector3.forward * speed * Time.deltaTime);
                // A new TrappedCounter coroutine starts on every trapping frame.
                StartCoroutine(TrappedCounter());
                speed = 10;
                float zeroX = 0;
                Quaternion localRotX = this.transform.localRotation;
                float setRotX = localRotX.x = zeroX;
                Quaternion setLocalRotX = this.transform.localRotation = localRotX;
                float zeroY = 0;
                Quaternion localRotY = this.transform.localRotation;
                float setRotY = localRotY.y = zeroY;
                Quaternion setLocalRotY = this.transform.localRotation = localRotY;
                float zeroZ = 0;
                Quaternion localRotZ = this.transform.localRotation;
                float setRotZ = localRotZ.z = zeroZ;
                Quaternion setLocalRotZ = this.transform.localRotation = localRotZ;
            }
        }
    }

    public IEnumerator TrappedCounter()
    {
        trappedCounter = trappedCounter + 1;

        // TrapBeam sets sunGodIsTrapped as its first step, so only the first call starts it.
        if (!sunGodIsTrapped)
            StartCoroutine(TrapBeam());

        // Only the 300th call runs the finale; later calls pass 300 and only increment.
        if (trappedCounter == 300)
        {
            anim.Play("Trapped");
            yield return new WaitForSeconds(1.25f);
            // Eight white puffs in two waves, each 2 units from the sprite; the second wave
            // repeats two of its diagonal positions.
            UnityEngine.Object.Instantiate(whitePoofObj, new Vector3(this.transform.position.x, this.transform.position.y - 2f, -2.65f), Quaternion.identity);
            UnityEngine.Object.Instantiate(whitePoofObj, new Vector3(this.transform.position.x, this.transform.position.y + 2f, -2.65f), Quaternion.identity);
            UnityEngine.Object.Instantiate(whitePoofObj, new Vector3(this.transform.position.x - 2f, this.transform.position.y, -2.65f), Quaternion.identity);
            UnityEngine.Object.Instantiate(whitePoofObj, new Vector3(this.transform.position.x + 2f, this.transform.position.y, -2.65f), Quaternion.identity);
            yield return new WaitForSeconds(0.02f);
            UnityEngine.Object.Instantiate(whitePoofObj, new Vector3(this.transform.position.x - 2f, this.transform.position.y - 2f, -2.65f), Quaternion.identity);
            UnityEngine.Object.Instantiate(whitePoofObj, new Vector3(this.transform.position.x + 2f, this.transform.position.y + 2f, -2.65f), Quaternion.identity);
            UnityEngine.Object.Instantiate(whitePoofObj, new Vector3(this.transform.position.x - 2f, this.transform.position.y - 2f, -2.65f), Quaternion.identity);
            UnityEngine.Object.Instantiate(whitePoofObj, new Vector3(this.transform.position.x + 2f, this.transform.position.y + 2f, -2.65f), Quaternion.identity);
            // Stops the music, plays a sound, and queues dialogue 73 about 1.5 seconds later.
            BGMManagerScript.QueSong("StopSong");
            yield return new WaitForSeconds(0.02f);
            MainGameScript.QueSound("SndSecretFound");
            yield return new WaitForSeconds(1.5f);
            DialogueScript.QueD(73);
        }
    }

    public IEnumerator TrapBeam()
    {
        sunGodIsTrapped = true;
        MainGameScript.QueSound("Snd_6SecRumble");

        int ii;
        ii = 0;

        // 33 passes (0 to 32) of about 0.1 seconds each, so roughly 3.3 seconds of shaking.
        while (ii <= 32)
        {
            // Nudges the calendar center 0.05 left and sets its material's green to 0, then after
            // 0.05 seconds moves it 0.05 right and sets green back to 1, so each pass ends where
            // it started.
            float leftX = GameObject.FindGameObjectWithTag("LargeCalendarMissingCenter").transform.position.x - 0.05f;
            Vector3 centerPos = GameObject.FindGameObjectWithTag("LargeCalendarMissingCenter").transform.position;
            float setX = centerPos.x = leftX;
            Vector3 setPos = GameObject.FindGameObjectWithTag("LargeCalendarMissingCenter").transform.position = centerPos;
            int greenOff = 0;
            Color centerColor = GameObject.FindGameObjectWithTag("LargeCalendarMissingCenter").GetComponent<Renderer>().material.color;
            float setG = centerColor.g = greenOff;
            Color setColor = GameObject.FindGameObjectWithTag("LargeCalendarMissingCenter").GetComponent<Renderer>().material.color = centerColor;
            yield return new WaitForSeconds(0.05f);
            float rightX = GameObject.FindGameObjectWithTag("LargeCalendarMissingCenter").transform.position.x + 0.05f;
            Vector3 centerPosBack = GameObject.FindGameObjectWithTag("LargeCalendarMissingCenter").transform.position;
            float setXBack = centerPosBack.x = rightX;
            Vector3 setPosBack = GameObject.FindGameObjectWithTag("LargeCalendarMissingCenter").transform.position = centerPosBack;
            int greenOn = 1;
            Color centerColorBack = GameObject.FindGameObjectWithTag("LargeCalendarMissingCenter").GetComponent<Renderer>().material.color;
            float setGBack = centerColorBack.g = greenOn;
            Color setColorBack = GameObject.FindGameObjectWithTag("LargeCalendarMissingCenter").GetComponent<Renderer>().material.color = centerColorBack;
            yield return new WaitForSeconds(0.05f);
            ii++;
        }
    }

    public IEnumerator TakeHit()
    {
        int i;
        i = 0;
        // With allowHit false, the wobble, chase, beam and further hits are all blocked until the
        // end of this coroutine.
        allowHit = false;
        attackCounter = 0;
        MainGameScript.QueSound("SndBlockAppearing");
        i = 0;

        // Six blink cycles (0 to 5) that hide and show the renderer; each 0.01-second wait lasts
        // at least one frame.
        while (i <= 5)
        {
            this.GetComponent<Renderer>().enabled = false;
            yield return new WaitForSeconds(0.01f);
            this.GetComponent<Renderer>().enabled = true;
            yield return new WaitForSeconds(0.01f);
            i++;
        }

        // One more second of invulnerability before hits are accepted again.
        yield return new WaitForSeconds(1);
        allowHit = true;
    }

    public void CalBreakFlyAwaySeqStart()
    {
        Debug.Log("CalBreakFlyAwaySeqStart");
        StartCoroutine(CalBreakFlyAwaySeq());
    }

    public IEnumerator CalBreakFlyAwaySeq()
    {
        Debug.Log("CalBreakFlyAwaySeq");
        anim.Play("SetFree");
        // The rise starts 8.5 seconds after the SetFree clip begins.
        yield return new WaitForSeconds(8.5f);
        MainGameScript.QueSound("SndGhostHit");
        int i;
        i = 0;

        // 41 steps (0 to 40), each adding 0.2*i/8, so the steps grow; in total 0.2*(0+1+…+40)/8 =
        // 0.2*820/8 = 20.5 units upward.
        while (i <= 40)
        {
            float newY = this.transform.position.y + 0.2f * i / 8;
            Vector3 pos = this.transform.position;
            float setY = pos.y = newY;
            Vector3 setPos = this.transform.position = pos;
            yield return new WaitForSeconds(0.01f);
            i++;
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        // Only boomerang or whip hitboxes start TakeHit, and not while invulnerable, while
        // trapping, or in StatueRoom.
        if (other.tag == "Boomerang" || other.tag == "WhipHitBox")
            if (allowHit && !trappingInProgress && SceneIDScript.GetSceneFileName() != "StatueRoom")
                StartCoroutine(TakeHit());
    }

    public void Main()
    {
        anim = (tk2dSpriteAnimator) GetComponent(typeof(tk2dSpriteAnimator));
    }
}
