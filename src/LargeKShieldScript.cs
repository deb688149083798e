/*
 * Drives a breakable shield that absorbs boomerang and whip hits, flickers more often the weaker
 * it gets, bursts apart at zero health and regrows 22 seconds later if the LargeKScript on
 * largeKObj still reports necklace health above zero. The string shieldMode carries the lifecycle
 * through hide, appear, full and broken. UpdateRenderer reads it every frame to set visibility and
 * depth, and each change is reported to parents through SendMessageUpwards with SetShieldStatus. A
 * hit flows from OnTriggerEnter to UpdateHealth, ShakeShield and, at zero health, ShieldBreak,
 * which switches to broken and restarts the clock that Update polls until ResetShield brings the
 * shield back.
 */
using System;
using UnityEngine;

[Serializable]
public class LargeKShieldScript : MonoBehaviour
{
    /// <summary>
    /// Leaves the shield in hide mode at full health (15), with the respawn clock tt backdated by
    /// TimeOffset seconds.
    /// </summary>
    public virtual void Start()
    {
        shieldMode = "appear";
        maxShieldHealth = 15;
        shieldHealth = maxShieldHealth;
        stunCounter = 0;
        zEffectCounter = 0;
        shieldMode = "hide";
        tt = Time.time - TimeOffset;
    }

    public virtual void Update()
    {

        UpdateRenderer();
        if (shieldMode == "broken")
        {
            // While broken, a new ShieldSpawnTimerUpdate starts every frame and each checks the
            // clock once; only one can pass the 22-second test, because the first to pass resets
            // tt before its wait.
            StartCoroutine(ShieldSpawnTimerUpdate());
        }
    }

    public virtual System.Collections.IEnumerator ShieldSpawnTimerUpdate()
    {
        // roundTimeLeft holds seconds elapsed since tt, not time remaining.
        roundTimeLeft = Time.time - tt;
        if ((roundTimeLeft >= 22))
        {
            ResetShieldSpawnTimer();

            yield return new WaitForSeconds((float) 0.1);

            // With zero necklace health the mode stays broken and the clock has just restarted, so
            // the check repeats 22 seconds later; a shield broken at t=100 is rechecked at 122,
            // 144 and so on.
            if (largeKObj.GetComponent<LargeKScript>().GetNecklaceHealth() > 0)
            {
                StartCoroutine(ResetShield());
            }
        }
    }


    public virtual void ResetShieldSpawnTimer()
    {
        tt = Time.time;
        roundTimeLeft = 0;
    }

    /// <summary>
    /// Regrows the shield: health and stun are restored, appear mode covers the 1-second appear
    /// animation, during which UpdateRenderer hides every third frame, and then the mode becomes
    /// full.
    /// </summary>
    public virtual System.Collections.IEnumerator ResetShield()
    {
        shieldMode = "appear";
        SendShieldStatusUpdate();
        shieldHealth = maxShieldHealth;
        stunCounter = 0;
        anim.Play("KShieldAppear");
        MainGameScript.QueSound("SndGrow");
        yield return new WaitForSeconds((float) 1);
        shieldMode = "full";
        SendShieldStatusUpdate();
        SendMessageUpwards("SetShieldStatus", "Reset");
    }

    public virtual void SendShieldStatusUpdate()
    {
        SendMessageUpwards("SetShieldStatus", shieldMode);
    }


    /// <summary>
    /// Runs once per frame from Update, so stunCounter and both counters below advance in frames,
    /// not seconds.
    /// </summary>
    public virtual void UpdateRenderer()
    {
        if (stunCounter > 0)
        {
            stunCounter -= 1;
        }

        if (shieldMode != "hide" && shieldMode != "broken")
        {
            updateRendererVisibleCounter += 1;
            zEffectCounter += 1;

            // Alternates the depth on visible frames: counter 0 to 1 gives z=0, 1 to 2 gives z=-1
            // and resets, so z goes 0, -1, 0, -1.
            if (zEffectCounter > 1)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y, -1);
                zEffectCounter = 0;
            }
            else
            {                
                transform.position = new Vector3(transform.position.x, transform.position.y, 0);
            }

            // Blink rule: the counter climbs to a threshold of shieldHealth (2 while appearing),
            // and passing it drops to 0 for one hidden frame. At health 10 in full mode the shield
            // shows for frames 1 to 10 and hides on the 11th, so it blinks more often as health
            // falls.
            if (updateRendererVisibleCounter > ((shieldMode != "appear") ? shieldHealth : 2))
            {
                // At full health outside appear mode, or at zero health during the break
                // animation, the counter restarts at 1 so the shield never hides.
                if (shieldHealth == maxShieldHealth && shieldMode != "appear" || shieldHealth <= 0)
                {
                    updateRendererVisibleCounter = 1;
                }
                else
                {
                    updateRendererVisibleCounter = 0;
                }
            }

            if (updateRendererVisibleCounter == 0)
            {
                GetComponent<Renderer>().enabled = false;
            }
            else
            {
                GetComponent<Renderer>().enabled = true;
            }
        }
        else
        {
            // Hide and broken modes keep the renderer off every frame.
            GetComponent<Renderer>().enabled = false;
        }
    }

    /// <summary>
    /// Called from OnTriggerEnter only while shieldHealth &gt; 0, so ShieldBreak starts at most
    /// once per depletion.
    /// </summary>
    public virtual void UpdateHealth()
    {
        shieldHealth -= 1;
        StartCoroutine(ShakeShield());
        if (shieldHealth <= 0)
        {
            StartCoroutine(ShieldBreak());
        }
        // Skipped on the breaking hit so KShieldBreak is not overridden, and not restarted while
        // already playing.
        if (!anim.IsPlaying("KShieldHit") && shieldHealth > 0)
        {
            anim.Play("KShieldHit");
        }
        // Starting from 15, the first hit (15 to 14) and the eighth hit (8 to 7) ask the parent to
        // start an attack.
        if (shieldHealth == 7 || shieldHealth == 14)
        {
            SendMessageUpwards("SetShieldStatus", "StartAttack");
        }
    }

    /// <summary>
    /// Nudges the shield left and back in 0.02-second steps; each left move is undone by the next
    /// right move, so the shake leaves no net offset.
    /// </summary>
    public virtual System.Collections.IEnumerator ShakeShield()
    {
        i = 0;
        while (i < 3)
        {
            transform.position = new Vector3((transform.position.x - 0.15f), transform.position.y, transform.position.z);
            yield return new WaitForSeconds((float) 0.02);
            transform.position = new Vector3((transform.position.x + 0.15f), transform.position.y, transform.position.z);
            yield return new WaitForSeconds((float) 0.02);
            i++;
        }
    }

    /// <summary>
    /// While KShieldBreak plays and the mode is still full at zero health, scatters poof and
    /// particle objects and queues explosion sounds, then after half a second switches to broken.
    /// </summary>
    public virtual System.Collections.IEnumerator ShieldBreak()
    {
        var explosionSound = new[] {0, 5, 10, 15, 20, 25, 30};
        anim.Play("KShieldBreak");
        i = 0;
        while (i <= 35)
        {
            // Random point within 5.25 horizontally and 7.25 vertically of the shield, spawned 1
            // unit lower at z=-3.
            randX = UnityEngine.Random.Range((transform.position.x - 5.25f), (transform.position.x + 5.25f));
            randY = UnityEngine.Random.Range((transform.position.y - 7.25f), (transform.position.y + 7.25f));                      


            Instantiate(poofObj,
                new Vector3(randX, randY - 1, -3),
                Quaternion.identity);

            Instantiate(particleObj,
                new Vector3(randX, randY - 1, -3),
                Quaternion.identity);
            Instantiate(particleObj,
                new Vector3(randX, randY - 1, -3),
                Quaternion.identity);
            yield return new WaitForSeconds((float) 0.03);
            // The sound plays only on passes whose counter is listed in explosionSound, every
            // fifth pass from 0 to 30.
            if ((Array.IndexOf(explosionSound, i) >= 0))
            {
                MainGameScript.QueSound("bombexplosion");
            }

            i++;
        }

        yield return new WaitForSeconds((float) 0.5);


        shieldMode = "broken";
        // Restarting tt here makes the 22-second regrow delay count from the moment the shield
        // becomes broken.
        ResetShieldSpawnTimer();
        SendShieldStatusUpdate();
    }

    /// <summary>
    /// Spawns one hit particle 4 units to the player's side of the shield at the player's height,
    /// tinted (0.5, 0.5, 1) with its alpha kept, and configures it by message with small random
    /// offsets and shotObjType.
    /// </summary>
    public virtual void ShowHitParticles()
    {
        var i = default(int);
        GameObject go = null;
        var randXoff = default(float);
        var randYoff = default(float);
        randXoff = UnityEngine.Random.Range((float) 0.1, (float) 0.23);
        randYoff = UnityEngine.Random.Range((float) 0, (float) 0.22);

        // A player x strictly less than the shield's gives direction 1 and a spawn to the left;
        // equal or greater gives direction 2 and a spawn to the right.
        if (!(GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x >= transform.position.x))
        {
            direction = (int) 1;
            go = (GameObject) Instantiate(EnemyHitParticle,
                new Vector3(transform.position.x - 4, GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.y,
                    transform.position.z),
                Quaternion.identity);
        }
        else
        {
            direction = (int) 2;
            go = (GameObject) Instantiate(EnemyHitParticle,
                new Vector3(transform.position.x + 4, GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.y,
                    transform.position.z),
                Quaternion.identity);
        }

        var tmpColor = go.GetComponentInChildren<tk2dSprite>().color;
        tmpColor.r = (float) 0.5;
        go.GetComponentInChildren<tk2dSprite>().color = tmpColor;
        tmpColor = go.GetComponentInChildren<tk2dSprite>().color;
        tmpColor.g = (float) 0.5;
        go.GetComponentInChildren<tk2dSprite>().color = tmpColor;
        tmpColor = go.GetComponentInChildren<tk2dSprite>().color;
        tmpColor.b = (float) 1;
        go.GetComponentInChildren<tk2dSprite>().color = tmpColor;
        go.SendMessage("SetXoffset", randXoff);
        go.SendMessage("SetYoffset", randYoff);
        go.SendMessage("SetTexture", shotObjType);
        go.SendMessage("SetDirection", direction);
        go.SendMessage("SetShotType", shotObjType);
        go.SendMessage("SetGravity", true);
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Boomerang" || other.tag == "WhipHitBox")
        {
            // A hit counts only after the 15-frame stun window from the last hit has run out,
            // while health remains, and never from an object named SunBeamPrefab(Clone).
            if (stunCounter <= 0 && shieldHealth > 0 && other.name != "SunBeamPrefab(Clone)")
            {
                stunCounter = 15;

                MainGameScript.QueSound("SndBlockAppearing");
                UpdateHealth();
                i = 0;
                // Six particles per registered hit.
                for (; i <= 5; i++)
                {
                    ShowHitParticles();
                }
            }
        }


        // Reports a health change of 3 only while the shield is intact; a broken or disabled
        // shield has zero health and is inert here.
        if (other.tag == "PlayerSprite" && shieldHealth > 0)
        {
            PlayerScript.ChangePlayerHealth((int) 3);
        }
    }

    /// <summary>
    /// Takes the shield out of play: no collisions, zero health so neither trigger branch acts,
    /// moved to x=9999 and hidden.
    /// </summary>
    public virtual void DisableShield()
    {
        GetComponent<Collider>().enabled = false;
        shieldHealth = (int) 0;
        transform.position = new Vector3(9999f, transform.position.y, transform.position.z);
        GetComponent<Renderer>().enabled = false;
    }

    /// <summary>
    /// Caches the animator that ResetShield, UpdateHealth and ShieldBreak play clips on, so it must
    /// be set before any of them runs.
    /// </summary>
    public virtual void Main()
    {
        anim = (tk2dSpriteAnimator) GetComponent(typeof(tk2dSpriteAnimator));
    }

    public int i;

    public float randX;

    public float randY;

    /// <summary>
    /// Lifecycle state compared as a string: hide, appear, full or broken.
    /// </summary>
    public string shieldMode;

    public int shieldHealth;

    public GameObject poofObj;

    public GameObject particleObj;

    public int maxShieldHealth;

    public int stunCounter;

    public int updateRendererVisibleCounter;

    public int zEffectCounter;

    public tk2dSpriteAnimator anim;

    /// <summary>
    /// Start time of the respawn clock read by ShieldSpawnTimerUpdate.
    /// </summary>
    public float tt;

    public float elapsed;

    public float roundTimeLeft;

    public float TimeOffset = 0f;

    /// <summary>
    /// Must carry a LargeKScript, whose necklace health gates regrowth.
    /// </summary>
    public GameObject largeKObj;

    public int shotObjType;

    public int direction;

    public GameObject EnemyHitParticle;

    public string ParticleColor;

    public GameObject whitePoofPrefab;
}
