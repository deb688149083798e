/// <summary>
/// Drives a skeleton enemy through three string modes: it rests until the player touches it, spends
/// 1.2 s getting up, then walks. Update picks the animation from mode and health, and while walking
/// it resizes this object's hit box from the child sprite's collider. Weapon triggers lower health,
/// drop the head when health reaches 1, and start UpdateHealth. UpdateHealth either runs the death
/// sequence or briefly turns the collider off. Speed and PositionA/B live on a
/// WalkingSkeletonMasterObjScript on the same object, and shake, Update and the death sequence
/// change that Speed. SetShadowFightObj turns the skeleton into a black-tinted variant whose
/// spawned effects are also black.
/// </summary>
[System.Serializable]
public class WalkingSkeletonScript : UnityEngine.MonoBehaviour {
    public tk2dSpriteAnimator anim;
    public bool inFocus;
    /// <summary>
    /// Hit points: 2 or more walks with the head, 1 walks headless, and 0 or less sends
    /// UpdateHealth into the death sequence. Start raises values of 0 or below to 1.
    /// </summary>
    public int health;
    public UnityEngine.GameObject poofObj;
    public UnityEngine.GameObject zombieSprite;
    /// <summary>
    /// Gates weapon hits and the per-frame collider resize in Update.
    /// </summary>
    public bool allowNextHit;
    public UnityEngine.GameObject BoneSpinEffectPrefab;
    /// <summary>
    /// Vertical offset of each bone-spin effect; it is given a new random integer for every effect
    /// spawned.
    /// </summary>
    public float BoneSpinYOffset;
    public int randNbr;
    /// <summary>
    /// While true, Update skips animation and waits until 0.75 s have passed since tt, then resumes
    /// with Speed 3.
    /// </summary>
    public bool pauseEnemy;
    /// <summary>
    /// Reference time for the pause timer; Start sets it to Time.time minus TimeOffset, so a pause
    /// timed from that start value ends TimeOffset seconds sooner.
    /// </summary>
    float tt;
    float elapsed;
    float roundTimeLeft;
    public float TimeOffset;
    /// <summary>
    /// Behaviour state "rest", "gettingup" or "walking", compared as exact strings; any other value
    /// plays no animation and takes no damage.
    /// </summary>
    public string mode;
    public bool hasHead;
    public UnityEngine.GameObject headSpriteObj;
    public string ParticleColor;
    /// <summary>
    /// Side of the hit particle: 1 when the player's x is at or right of the skeleton, 2 when it is
    /// left.
    /// </summary>
    public int direction;
    public UnityEngine.GameObject whitePoofPrefab;
    public UnityEngine.GameObject EnemyHitParticle;
    /// <summary>
    /// Sent to each hit particle both as its texture and as its shot type.
    /// </summary>
    public int shotObjType;
    /// <summary>
    /// Becomes true at the end of SetShadowFightObj. It switches the spawned head, hit and bone
    /// effects from white to black and adds the shadow-collect step on death.
    /// </summary>
    bool ifShadowSkeleton;
    public UnityEngine.GameObject ShadowCollectParticle;
    public virtual void Main() {
        anim = (tk2dSpriteAnimator)GetComponent(typeof(tk2dSpriteAnimator));
    }
    public virtual void Start() {
        // Animations play on the child sprite's animator, replacing whatever Main assigned.
        anim = (tk2dSpriteAnimator)zombieSprite.GetComponent(typeof(tk2dSpriteAnimator));
        ifShadowSkeleton = false;
        mode = "rest";
        hasHead = true;
        // Clamp so a skeleton placed with no health still takes one hit and has a walking clip in
        // ManageAnimation.
        if (health <= 0) {
            health = 1;
        }
        tt = UnityEngine.Time.time - TimeOffset;
        pauseEnemy = false;
        allowNextHit = true;
    }

    public virtual void Update() {
        if (pauseEnemy == true) {
            // Seconds since tt; once it reaches 0.75 the pause ends and tt moves to now.
            roundTimeLeft = (UnityEngine.Time.time - tt);
            if (roundTimeLeft >= 0.75f) {
                tt = UnityEngine.Time.time;
                roundTimeLeft = 0;
                pauseEnemy = false;
                GetComponent<WalkingSkeletonMasterObjScript>().Speed = 3;
            }
        } else {
            ManageAnimation();
        }
        // Each frame the box is rebuilt from the sprite's collider, not from its own current size,
        // so the scaling below does not compound from frame to frame. Example: a sprite box of
        // (0.25, 0.3, 1) becomes (2, 3, 12) with center.x at -1.
        if (mode == "walking" && allowNextHit == true) {
            // An exception from a missing component is caught and ignored, so Update carries on.
            try {
                ((UnityEngine.BoxCollider)GetComponent(typeof(UnityEngine.BoxCollider))).size = ((UnityEngine.BoxCollider)zombieSprite.GetComponent(typeof(UnityEngine.BoxCollider))).size;
                float b = (GetComponent<UnityEngine.BoxCollider>().size.x * 8);
                UnityEngine.Vector3 g = GetComponent<UnityEngine.BoxCollider>().size;
                g.x = b;
                GetComponent<UnityEngine.BoxCollider>().size = g;
                float i = (GetComponent<UnityEngine.BoxCollider>().size.y * 10);
                UnityEngine.Vector3 r = GetComponent<UnityEngine.BoxCollider>().size;
                r.y = i;
                GetComponent<UnityEngine.BoxCollider>().size = r;
                // Depth is fixed at 12 whatever the sprite's collider has.
                int v = 12;
                UnityEngine.Vector3 x = GetComponent<UnityEngine.BoxCollider>().size;
                x.z = v;
                GetComponent<UnityEngine.BoxCollider>().size = x;
                // Only center.x is pinned to -1; the center's y and z are kept.
                int y = -1;
                UnityEngine.Vector3 z = GetComponent<UnityEngine.BoxCollider>().center;
                z.x = y;
                GetComponent<UnityEngine.BoxCollider>().center = z;
            } catch (System.Exception) {
            }
        }
    }

    /// <summary>
    /// Each clip starts only when it is not already playing, so calling this every frame does not
    /// restart it. With health 0 or below no walking clip is chosen, and with hasHead false nothing
    /// plays.
    /// </summary>
    public virtual void ManageAnimation() {
        if (mode == "walking" && hasHead == true) {
            if (health >= 2 && !anim.IsPlaying("SkeletonHeadWalking")) {
                anim.Play("SkeletonHeadWalking");
            }
            if (health == 1 && !anim.IsPlaying("SkeletonNoHeadWalking")) {
                anim.Play("SkeletonNoHeadWalking");
            }
        }
        if (mode == "gettingup" && hasHead == true && !anim.IsPlaying("SkeletonGetUp")) {
            anim.Play("SkeletonGetUp");
        }
        if (mode == "rest" && hasHead == true && !anim.IsPlaying("SkeletonRestIdle")) {
            anim.Play("SkeletonRestIdle");
        }
    }

    /// <summary>
    /// Coroutine started after each counted weapon hit. At 0 health or below it runs the death
    /// sequence over about 0.2 s (four rounds of 0.05 s) and ends by asking a parent to remove the
    /// object. Otherwise it turns the collider off for 0.4 s, so the same swing or bomb cannot
    /// register again straight away.
    /// </summary>
    public virtual System.Collections.IEnumerator UpdateHealth() {
        float x = 0f;
        int i = 0;
        if (health <= 0) {
            GetComponent<WalkingSkeletonMasterObjScript>().Speed = 0;
            // Stops the animator and hides the sprite, so only the spawned effects stay visible.
            zombieSprite.GetComponent<tk2dSpriteAnimator>().enabled = false;
            MainGameScript.slowMotionRequest = 0.01f;
            zombieSprite.GetComponent<UnityEngine.Renderer>().enabled = false;
            GetComponent<UnityEngine.Collider>().enabled = false;
            // Four rounds, i = 0 to 3.
            for (i = 0; i <= 3; i++) {
                // One random value offsets both x and y, so each poof lands on a diagonal within
                // one unit of the centre, at z minus 1.
                x = UnityEngine.Random.Range(-1f, 1f);
                UnityEngine.Object.Instantiate(poofObj, new UnityEngine.Vector3((transform.position.x + x), (transform.position.y + x), (transform.position.z - 1)), UnityEngine.Quaternion.Euler(((float)(0)), ((float)(0)), ((float)(0))));
                GetComponent<WalkingSkeletonMasterObjScript>().Speed = 0;
                UnityEngine.GameObject tmpObj = (UnityEngine.GameObject)null;
                // The integer overload of Random.Range excludes its maximum, so the offset is a
                // whole number from -3 to 2.
                BoneSpinYOffset = UnityEngine.Random.Range((-3), 3);
                tmpObj = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(BoneSpinEffectPrefab, new UnityEngine.Vector3(transform.position.x, (transform.position.y + BoneSpinYOffset), transform.position.z), UnityEngine.Quaternion.identity);
                // Black tint for the shadow variant and white otherwise; alpha keeps the prefab's
                // value.
                if (ifShadowSkeleton == true) {
                    float a = 0f;
                    UnityEngine.Color b = tmpObj.GetComponentInChildren<tk2dSprite>().color;
                    b.r = a;
                    tmpObj.GetComponentInChildren<tk2dSprite>().color = b;
                    float g = 0f;
                    UnityEngine.Color r = tmpObj.GetComponentInChildren<tk2dSprite>().color;
                    r.g = g;
                    tmpObj.GetComponentInChildren<tk2dSprite>().color = r;
                    float v = 0f;
                    UnityEngine.Color y = tmpObj.GetComponentInChildren<tk2dSprite>().color;
                    y.b = v;
                    tmpObj.GetComponentInChildren<tk2dSprite>().color = y;
                } else {
                    float z = 1f;
                    UnityEngine.Color @as = tmpObj.GetComponentInChildren<tk2dSprite>().color;
                    @as.r = z;
                    tmpObj.GetComponentInChildren<tk2dSprite>().color = @as;
                    float by = 1f;
                    UnityEngine.Color @do = tmpObj.GetComponentInChildren<tk2dSprite>().color;
                    @do.g = by;
                    tmpObj.GetComponentInChildren<tk2dSprite>().color = @do;
                    float dx = 1f;
                    UnityEngine.Color dy = tmpObj.GetComponentInChildren<tk2dSprite>().color;
                    dy.b = dx;
                    tmpObj.GetComponentInChildren<tk2dSprite>().color = dy;
                }
                // While walking, each round squashes the object by 0.015 in y, 0.06 over the four
                // rounds (for example 1 becomes 0.94).
                if (mode == "walking") {
                    float id = (transform.localScale.y - 0.015f);
                    UnityEngine.Vector3 @if = transform.localScale;
                    @if.y = id;
                    transform.localScale = @if;
                    GetComponent<UnityEngine.Collider>().enabled = false;
                }
                yield return new UnityEngine.WaitForSeconds(0.05f);
            }
            // Uses x from the last round, so the collect particle sits at the last poof's offset,
            // at z minus 4. The object tagged ShadowSydneyBossSprite is then sent PowerBlastReady.
            if (ifShadowSkeleton == true) {
                UnityEngine.Object.Instantiate(ShadowCollectParticle, new UnityEngine.Vector3((transform.position.x + x), (transform.position.y + x), (transform.position.z - 4)), UnityEngine.Quaternion.Euler(((float)(0)), ((float)(0)), ((float)(0))));
                UnityEngine.GameObject.FindGameObjectWithTag("ShadowSydneyBossSprite").SendMessage("PowerBlastReady");
            }
            MainGameScript.QueSound("blockhit");
            // Parent objects receive RemoveObject; this script does not destroy itself.
            SendMessageUpwards("RemoveObject");
        } else {
            GetComponent<UnityEngine.Collider>().enabled = false;
            yield return new UnityEngine.WaitForSeconds(0.4f);
            GetComponent<UnityEngine.Collider>().enabled = true;
        }
    }

    /// <summary>
    /// Spawns a white poof at the skeleton and a hit particle 0.75 units toward the player and 0.5
    /// up, then sets the particle up through messages. The random x offset is 0.1 to 0.23 and the y
    /// offset is 0 to 0.22.
    /// </summary>
    public virtual void ShowHitParticles() {
        UnityEngine.GameObject b = (UnityEngine.GameObject)null;
        float g = 0f;
        float i = 0f;
        g = UnityEngine.Random.Range(0.1f, 0.23f);
        i = UnityEngine.Random.Range(0f, 0.22f);
        UnityEngine.Object.Instantiate(whitePoofPrefab, new UnityEngine.Vector3(transform.position.x, transform.position.y, transform.position.z), UnityEngine.Quaternion.identity);
        // A player strictly left of the skeleton gives direction 2 and a particle on the left; an
        // equal or greater x gives direction 1 on the right.
        if (!(UnityEngine.GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x >= transform.position.x)) {
            direction = 2;
            b = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(EnemyHitParticle, new UnityEngine.Vector3((transform.position.x - 0.75f), (transform.position.y + 0.5f), transform.position.z), UnityEngine.Quaternion.identity);
        } else {
            direction = 1;
            b = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(EnemyHitParticle, new UnityEngine.Vector3((transform.position.x + 0.75f), (transform.position.y + 0.5f), transform.position.z), UnityEngine.Quaternion.identity);
        }
        // Same black-or-white tint rule as the death effects, leaving alpha unchanged.
        if (ifShadowSkeleton == true) {
            float r = 0f;
            UnityEngine.Color v = b.GetComponentInChildren<tk2dSprite>().color;
            v.r = r;
            b.GetComponentInChildren<tk2dSprite>().color = v;
            float x = 0f;
            UnityEngine.Color y = b.GetComponentInChildren<tk2dSprite>().color;
            y.g = x;
            b.GetComponentInChildren<tk2dSprite>().color = y;
            float z = 0f;
            UnityEngine.Color @as = b.GetComponentInChildren<tk2dSprite>().color;
            @as.b = z;
            b.GetComponentInChildren<tk2dSprite>().color = @as;
        } else {
            float by = 1f;
            UnityEngine.Color @do = b.GetComponentInChildren<tk2dSprite>().color;
            @do.r = by;
            b.GetComponentInChildren<tk2dSprite>().color = @do;
            float dx = 1f;
            UnityEngine.Color dy = b.GetComponentInChildren<tk2dSprite>().color;
            dy.g = dx;
            b.GetComponentInChildren<tk2dSprite>().color = dy;
            float id = 1f;
            UnityEngine.Color @if = b.GetComponentInChildren<tk2dSprite>().color;
            @if.b = id;
            b.GetComponentInChildren<tk2dSprite>().color = @if;
        }
        // With SendMessage's default options, Unity logs an error for any message that no
        // component on the particle handles.
        b.SendMessage("SetXoffset", ((object)(g)));
        b.SendMessage("SetYoffset", ((object)(i)));
        b.SendMessage("SetTexture", ((object)(shotObjType)));
        b.SendMessage("SetDirection", ((object)(direction)));
        b.SendMessage("SetShotType", ((object)(shotObjType)));
        b.SendMessage("SetGravity", ((object)(true)));
    }

    /// <summary>
    /// Jitters the skeleton four times: 0.2 left, then 0.2 back, with 0.02 s between moves. That is
    /// about 0.16 s in all, with no net change in x. Speed is held at 0 during the jitter and set
    /// to 3 afterwards, whatever it was before.
    /// </summary>
    public virtual System.Collections.IEnumerator shake() {
        GetComponent<WalkingSkeletonMasterObjScript>().Speed = 0;
        int i = default(int);
        for (i = 0; i <= 3; i++) {
            float x = 0;
            x = (transform.position.x - 0.2f);
            UnityEngine.Vector3 y = transform.position;
            y.x = x;
            transform.position = y;
            yield return new UnityEngine.WaitForSeconds(0.02f);
            float z = 0;
            z = (transform.position.x + 0.2f);
            UnityEngine.Vector3 @as = transform.position;
            @as.x = z;
            transform.position = @as;
            yield return new UnityEngine.WaitForSeconds(0.02f);
        }
        GetComponent<WalkingSkeletonMasterObjScript>().Speed = 3;
    }

    /// <summary>
    /// Keeps mode at "gettingup" for 1.2 s. During that time ManageAnimation plays the get-up clip
    /// and weapon hits only shake the skeleton; then walking begins.
    /// </summary>
    public virtual System.Collections.IEnumerator GetUp() {
        mode = "gettingup";
        yield return new UnityEngine.WaitForSeconds(1.2f);
        mode = "walking";
    }

    /// <summary>
    /// Turns the skeleton into the shadow variant. It tints the sprite black, plays a short rise,
    /// then an accelerating fall until y is at or below -60.1, sets PositionA/B on the master
    /// script according to tmp, and finally sets ifShadowSkeleton.
    /// </summary>
    public virtual System.Collections.IEnumerator SetShadowFightObj( int tmp ) {
        UnityEngine.Debug.Log("SetShadowFightObj() started....");
        float a = 0f;
        // Only r, g and b are zeroed; alpha is kept.
        UnityEngine.Color b = GetComponentInChildren<tk2dSprite>().color;
        b.r = a;
        GetComponentInChildren<tk2dSprite>().color = b;
        float g = 0f;
        UnityEngine.Color r = GetComponentInChildren<tk2dSprite>().color;
        r.g = g;
        GetComponentInChildren<tk2dSprite>().color = r;
        float v = 0f;
        UnityEngine.Color x = GetComponentInChildren<tk2dSprite>().color;
        x.b = v;
        GetComponentInChildren<tk2dSprite>().color = x;
        int i = default(int);
        float yOffset = 0f;
        for (i = 0; i <= 5; i++) {
            // tmp 1 drifts 0.2 left per step, tmp 3 drifts 0.2 right, and tmp 2 stays in place;
            // the fall below uses the same rule.
            if (tmp == 1) {
                float y = (transform.position.x - 0.2f);
                UnityEngine.Vector3 z = transform.position;
                z.x = y;
                transform.position = z;
            }
            if (tmp == 3) {
                float @as = (transform.position.x + 0.2f);
                UnityEngine.Vector3 by = transform.position;
                by.x = @as;
                transform.position = by;
            }
            // Rise offsets shrink step by step: 0.35, 0.3, 0.25, 0.15, 0.05 and 0. Over six 0.02 s
            // steps this lifts the object 1.1 units.
            if (i == 0) {
                yOffset = 0.35f;
            }
            if (i == 1) {
                yOffset = 0.3f;
            }
            if (i == 2) {
                yOffset = 0.25f;
            }
            if (i == 3) {
                yOffset = 0.15f;
            }
            if (i == 4) {
                yOffset = 0.05f;
            }
            if (i == 5) {
                yOffset = 0;
            }
            float @do = (transform.position.y + yOffset);
            UnityEngine.Vector3 dx = transform.position;
            dx.y = @do;
            transform.position = dx;
            yield return new UnityEngine.WaitForSeconds(0.02f);
        }
        // The drop per step starts at 0.1 and rises to 0.15, 0.25, 0.35 and 0.4 at counts 5, 9, 14
        // and 20, then stays at 0.4. For example, the first four steps drop 0.4 in total.
        yOffset = 0.1f;
        i = 0;
        // An object already at or below -60.1 skips the fall entirely.
        while (transform.position.y > (-60.1f)) {
            i++;
            if (tmp == 1) {
                float dy = (transform.position.x - 0.2f);
                UnityEngine.Vector3 id = transform.position;
                id.x = dy;
                transform.position = id;
            }
            if (tmp == 3) {
                float @if = (transform.position.x + 0.2f);
                UnityEngine.Vector3 @in = transform.position;
                @in.x = @if;
                transform.position = @in;
            }
            if (i == 5) {
                yOffset = 0.15f;
            }
            if (i == 9) {
                yOffset = 0.25f;
            }
            if (i == 14) {
                yOffset = 0.35f;
            }
            if (i == 20) {
                yOffset = 0.4f;
            }
            float @is = (transform.position.y - yOffset);
            UnityEngine.Vector3 on = transform.position;
            on.y = @is;
            transform.position = on;
            yield return new UnityEngine.WaitForSeconds(0.02f);
        }
        // A tmp outside 1 to 3 still tints and falls but leaves PositionA and PositionB unchanged.
        if (tmp == 1) {
            GetComponent<WalkingSkeletonMasterObjScript>().PositionA = new UnityEngine.Vector3(((float)(359)), (-60.5f), ((float)(-4)));
            GetComponent<WalkingSkeletonMasterObjScript>().PositionB = new UnityEngine.Vector3(((float)(375)), (-60.5f), ((float)(-4)));
        }
        if (tmp == 2) {
            GetComponent<WalkingSkeletonMasterObjScript>().PositionA = new UnityEngine.Vector3(((float)(375)), (-60.5f), ((float)(-4)));
            GetComponent<WalkingSkeletonMasterObjScript>().PositionB = new UnityEngine.Vector3(((float)(382)), (-60.5f), ((float)(-4)));
        }
        if (tmp == 3) {
            GetComponent<WalkingSkeletonMasterObjScript>().PositionA = new UnityEngine.Vector3(((float)(382)), (-60.5f), ((float)(-4)));
            GetComponent<WalkingSkeletonMasterObjScript>().PositionB = new UnityEngine.Vector3(((float)(396)), (-60.5f), ((float)(-4)));
        }
        // Set only after the fall, so any effect spawned during it still uses the white tint.
        ifShadowSkeleton = true;
    }

    /// <summary>
    /// Routes contacts by tag. FocusPlane sets inFocus, weapon tags deal damage, and the player
    /// either wakes a resting skeleton or, while it is up, triggers
    /// PlayerScript.ChangePlayerHealth(1).
    /// </summary>
    public virtual void OnTriggerEnter( UnityEngine.Collider other ) {
        if (((UnityEngine.Component)other).tag == "FocusPlane") {
            inFocus = true;
        }
        if (((UnityEngine.Component)other).tag == "Boomerang" || ((UnityEngine.Component)other).tag == "WhipHitBox" || ((UnityEngine.Component)other).tag == "ExplodingBomb") {
            // While getting up, a hit only shakes the skeleton and costs no health.
            if (mode == "gettingup") {
                StartCoroutine(shake());
            }
            // Repeat hits are spaced out by UpdateHealth, which turns the collider off for 0.4 s.
            if (mode == "walking" && allowNextHit == true) {
                allowNextHit = false;
                MainGameScript.QueSound("SndZombieHit");
                StartCoroutine(shake());
                health--;
                // Dropping to exactly 1 spawns the loose head 0.5 right and 3.2 up, and
                // ManageAnimation then switches to the headless walk. A skeleton starting at 1
                // skips this step and dies on its first hit.
                if (health == 1) {
                    UnityEngine.GameObject a = (UnityEngine.GameObject)null;
                    a = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(headSpriteObj, new UnityEngine.Vector3((transform.position.x + 0.5f), (transform.position.y + 3.2f), transform.position.z), UnityEngine.Quaternion.Euler(((float)(0)), ((float)(0)), ((float)(0))));
                    if (ifShadowSkeleton) {
                        float b = 0f;
                        UnityEngine.Color g = a.GetComponentInChildren<tk2dSprite>().color;
                        g.r = b;
                        a.GetComponentInChildren<tk2dSprite>().color = g;
                        float i = 0f;
                        UnityEngine.Color r = a.GetComponentInChildren<tk2dSprite>().color;
                        r.g = i;
                        a.GetComponentInChildren<tk2dSprite>().color = r;
                        float v = 0f;
                        UnityEngine.Color x = a.GetComponentInChildren<tk2dSprite>().color;
                        x.b = v;
                        a.GetComponentInChildren<tk2dSprite>().color = x;
                    } else {
                        float y = 1f;
                        UnityEngine.Color z = a.GetComponentInChildren<tk2dSprite>().color;
                        z.r = y;
                        a.GetComponentInChildren<tk2dSprite>().color = z;
                        float @as = 1f;
                        UnityEngine.Color by = a.GetComponentInChildren<tk2dSprite>().color;
                        by.g = @as;
                        a.GetComponentInChildren<tk2dSprite>().color = by;
                        float @do = 1f;
                        UnityEngine.Color dx = a.GetComponentInChildren<tk2dSprite>().color;
                        dx.b = @do;
                        a.GetComponentInChildren<tk2dSprite>().color = dx;
                    }
                }
                allowNextHit = true;
                // Started for every counted hit; it chooses between the death sequence and the
                // short collider pause.
                StartCoroutine(UpdateHealth());
            }
        }
        if (((UnityEngine.Component)other).tag == "PlayerSprite") {
            if (mode == "walking" || mode == "gettingup") {
                PlayerScript.ChangePlayerHealth(1);
            }
            // First player contact while resting starts GetUp, sets a fixed 2 by 2 by 12 box and
            // plays the wake sound. Update replaces this box once the mode becomes walking.
            if (mode == "rest") {
                StartCoroutine(GetUp());
                ((UnityEngine.BoxCollider)GetComponent(typeof(UnityEngine.BoxCollider))).size = new UnityEngine.Vector3(((float)(2)), ((float)(2)), ((float)(12)));
                MainGameScript.QueSound("SndSkeletonWake");
            }
        }
    }

    /// <summary>
    /// Clears inFocus on leaving the FocusPlane trigger.
    /// </summary>
    public virtual void OnTriggerExit( UnityEngine.Collider other ) {
        if (((UnityEngine.Component)other).tag == "FocusPlane") {
            inFocus = false;
        }
    }
}
