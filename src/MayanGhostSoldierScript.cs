/*
 * Runs a ghost soldier enemy that patrols through a sibling MovingTwoPointScript and reacts to
 * weapon triggers. Each hit randomly either hurts it or makes it block, and a block sometimes
 * turns into a counterattack. Damage starts UpdateHealth, which either gives a short window with
 * the collider off or plays the death burst and removes the object. A block pauses the soldier,
 * and FixedUpdate resumes walking after 0.75 s. Several coroutines write the mover's Speed, so the
 * one that writes last decides whether the soldier moves.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MayanGhostSoldierScript : MonoBehaviour
{

    public GameObject enemySprite;
    /// <summary>
    /// Set and cleared by entering and leaving a trigger tagged "FocusPlane".
    /// </summary>
    public bool inFocus;
    public GameObject HitEffectParticle;
    public int health;
    public GameObject poofObj;

    public GameObject zombieSprite;
    public bool allowNextHit;
    public GameObject BoneSpinEffectPrefab;
    public float BoneSpinYOffset;

    /// <summary>
    /// Last roll from OnTriggerEnter, from 0 to 4; 2 to 4 means the hit lands, 0 or 1 means a
    /// block.
    /// </summary>
    public int randNbr;
    /// <summary>
    /// While true, FixedUpdate counts from tt and restarts movement once 0.75 s have passed.
    /// </summary>
    public bool pauseEnemy;
    /// <summary>
    /// Start time of the current pause, read against Time.time.
    /// </summary>
    float tt;
    float elapsed;
    float roundTimeLeft;
    public float TimeOffset;
    /// <summary>
    /// True for the whole Attack coroutine; while set, hits neither hurt nor start another block.
    /// </summary>
    public bool isAttacking;

    /// <summary>
    /// Gives at least 1 health and shifts the pause clock back by TimeOffset.
    /// </summary>
    public virtual void start()
    {
        if (health <= 0) health = 1;
        tt = Time.time - TimeOffset;
        pauseEnemy = false;
        isAttacking = false;
        allowNextHit = true;
    }

    public virtual void FixedUpdate()
    {
        if (pauseEnemy)
        {
            // Despite its name this holds the time since the pause began, not the time left.
            roundTimeLeft = Time.time - tt;
            if (roundTimeLeft >= 0.75f)
            {
                tt = Time.time;
                roundTimeLeft = 0;
                pauseEnemy = false;
                // Resumes the walk at speed 3, the same value shake and Attack restore.
                GetComponent<MovingTwoPointScript>().Speed = 3;
                ((tk2dSpriteAnimator)enemySprite.GetComponent<tk2dSpriteAnimator>()).Play("MayanGhostSoldierWalk");
            }
        }

    }

    /// <summary>
    /// Called after each weapon hit; health has already been lowered by the caller when the hit
    /// landed.
    /// </summary>
    public virtual IEnumerator UpdateHealth()
    {
        float randomTime;
        int ii;
        if (health <= 0)
        {
            // Death: movement, collider and animation stop before a burst of 7 effects (ii from 0
            // to 6), spaced 0.08 s apart, which takes about 0.56 s.
            GetComponent<MovingTwoPointScript>().Speed = 0;
            ((Behaviour)zombieSprite.GetComponent<tk2dSpriteAnimator>()).enabled = false;

            GetComponent<Collider>().enabled = false;
            MainGameScript.slowMotionRequest = 0.01f;

            for (ii = 0; ii <= 6; ii++)
            {
                randomTime = Random.Range(-1f, 1f);
                Instantiate(poofObj, new Vector3(transform.position.x + randomTime, transform.position.y + randomTime, transform.position.z - 1), Quaternion.Euler(0f, 0f, 0f));
                // Set again on every pass, because a shake started by the same hit restores speed
                // 3 after about 0.16 s.
                GetComponent<MovingTwoPointScript>().Speed = 0;
                GameObject BoneSpinEffect = null;

                // The integer overload excludes the maximum, so the offset is -2, -1, 0 or 1.
                BoneSpinYOffset = (float)Random.Range(-2, 2);
                BoneSpinEffect = (GameObject)Instantiate(BoneSpinEffectPrefab, new Vector3(transform.position.x, transform.position.y + BoneSpinYOffset, transform.position.z), Quaternion.identity);

                Color cc;
                cc = ((tk2dSprite)BoneSpinEffect.GetComponentInChildren<tk2dSprite>()).color;
                // Sets the red, green and blue channels of the effect's sprite to 1 one at a time
                // and leaves alpha unchanged.
                cc.r = 1f;
                ((tk2dSprite)BoneSpinEffect.GetComponentInChildren<tk2dSprite>()).color = cc;
                Color cc2;
                cc2 = ((tk2dSprite)BoneSpinEffect.GetComponentInChildren<tk2dSprite>()).color;
                cc2.g = 1f;
                ((tk2dSprite)BoneSpinEffect.GetComponentInChildren<tk2dSprite>()).color = cc2;
                Color cc3;
                cc3 = ((tk2dSprite)BoneSpinEffect.GetComponentInChildren<tk2dSprite>()).color;
                cc3.b = 1f;
                ((tk2dSprite)BoneSpinEffect.GetComponentInChildren<tk2dSprite>()).color = cc3;

                MainGameScript.QueSound("blockhit");
                Vector3 tempScale;
                tempScale = transform.localScale;
                // The x scale shrinks by 0.025 per pass, 0.175 over all 7.
                tempScale.x = transform.localScale.x - 0.025f;
                transform.localScale = tempScale;
                yield return new WaitForSeconds(0.08f);
            }
            // Asks this object or a parent that handles RemoveObject to dispose of the soldier.
            SendMessageUpwards("RemoveObject");
        }
        else
        {
            // With the collider off for 0.3 s, the same weapon swing cannot register a second hit.
            GetComponent<Collider>().enabled = false;
            yield return new WaitForSeconds(0.3f);
            GetComponent<Collider>().enabled = true;
        }
    }

    /// <summary>
    /// Four cycles of 0.2 left then 0.2 right bring it back to where it started, taking about 0.16
    /// s, and then the walk speed is restored.
    /// </summary>
    public virtual IEnumerator shake()
    {
        GetComponent<MovingTwoPointScript>().Speed = 0;
        int i;
        for (i = 0; i <= 3; i++)
        {
            Vector3 tempPos;
            tempPos = transform.position;
            tempPos.x = transform.position.x - 0.2f;
            transform.position = tempPos;

            yield return new WaitForSeconds(0.02f);

            Vector3 tempPosB;
            tempPosB = transform.position;
            tempPosB.x = transform.position.x + 0.2f;
            transform.position = tempPosB;

            yield return new WaitForSeconds(0.02f);
        }
        GetComponent<MovingTwoPointScript>().Speed = 3;
    }

    /// <summary>
    /// Widens the collider to the normal body size, turns to face the player, stops, and backs off
    /// in small steps.
    /// </summary>
    public IEnumerator BlockAttack()
    {
        MainGameScript.QueSound("SndBlockAppearing");
        ((BoxCollider)GetComponent(typeof(BoxCollider))).size = new Vector3(1.56f, 3.65f, 12f);

        // When the player's direction value matches the soldier's direction, the soldier's
        // direction and CurrentState flip.
        if (PlayerScript._PlayerDirection == 2 && gameObject.GetComponent<MovingTwoPointScript>().direction == 2)
        {
            gameObject.GetComponent<MovingTwoPointScript>().direction = 1;
            gameObject.GetComponent<MovingTwoPointScript>().CurrentState = "B";
        }
        else if (PlayerScript._PlayerDirection == 1 && gameObject.GetComponent<MovingTwoPointScript>().direction == 1)
        {
            gameObject.GetComponent<MovingTwoPointScript>().direction = 2;
            gameObject.GetComponent<MovingTwoPointScript>().CurrentState = "A";
        }
        enemySprite.GetComponent<tk2dSpriteAnimator>().Play("MayanGhostSoldierBlock");
        GetComponent<MovingTwoPointScript>().Speed = 0;
        tt = Time.time;
        roundTimeLeft = 0;
        // FixedUpdate ends this pause after 0.75 s and starts the walk again.
        pauseEnemy = true;

        int i;
        // Up to 4 steps of 0.1 in the current direction (direction 1 moves +x), 0.4 in all; a step
        // is skipped, without waiting, once x is no longer strictly between PositionA.x and
        // PositionB.x.
        for (i = 0; i < 4; i++)
            if (transform.position.x < GetComponent<MovingTwoPointScript>().PositionB.x)
                if (transform.position.x > GetComponent<MovingTwoPointScript>().PositionA.x)
                    if (gameObject.GetComponent<MovingTwoPointScript>().direction == 1)
                    {
                        Vector3 tempPos;
                        tempPos = transform.position;
                        tempPos.x = transform.position.x + 0.1f;
                        transform.position = tempPos;
                        yield return new WaitForSeconds(0.02f);
                    }
                    else
                    {
                        Vector3 tempPosB;
                        tempPosB = transform.position;
                        tempPosB.x = transform.position.x - 0.1f;
                        transform.position = tempPosB;
                        yield return new WaitForSeconds(0.02f);
                    }
        // The roll returns 0 to 5, so there is a 1 in 6 chance of a counterattack after a block.
        if (UnityEngine.Random.Range(0, 6) == 4) { StartCoroutine(Attack()); };
    }


    public IEnumerator Attack()
    {
        isAttacking = true;
        MainGameScript.QueSound("SndGhostAppear");
        ((BoxCollider)GetComponent(typeof(BoxCollider))).size = new Vector3(4.5f, 3.65f, 12f);

        GetComponent<MovingTwoPointScript>().Speed = 0;
        // A 0.7 lunge, +x for direction 1, but only while inside the patrol bounds.
        if (transform.position.x < GetComponent<MovingTwoPointScript>().PositionB.x)
            if (transform.position.x > GetComponent<MovingTwoPointScript>().PositionA.x)
                if (gameObject.GetComponent<MovingTwoPointScript>().direction == 1)
                {
                    Vector3 tempPos;
                    tempPos = transform.position;
                    tempPos.x = transform.position.x + 0.7f;
                    transform.position = tempPos;
                }
                else
                {
                    Vector3 tempPosB;
                    tempPosB = transform.position;
                    tempPosB.x = transform.position.x - 0.7f;
                    transform.position = tempPosB;
                }
        enemySprite.GetComponent<tk2dSpriteAnimator>().Play("MayanGhostSoldierAttack");
        int i;
        // Then up to six 0.4 steps the opposite way (direction 2 moves +x), up to 2.4, with the
        // same bounds check on each step.
        for (i = 0; i < 6; i++)
            if (transform.position.x < GetComponent<MovingTwoPointScript>().PositionB.x)
                if (transform.position.x > GetComponent<MovingTwoPointScript>().PositionA.x)
                    if (gameObject.GetComponent<MovingTwoPointScript>().direction == 2)
                    {
                        Vector3 tempPosB;
                        tempPosB = transform.position;
                        tempPosB.x = transform.position.x + 0.4f;
                        transform.position = tempPosB;
                        yield return new WaitForSeconds(0.02f);
                    }
                    else
                    {
                        Vector3 tempPos;
                        tempPos = transform.position;
                        tempPos.x = transform.position.x - 0.4f;
                        transform.position = tempPos;
                        yield return new WaitForSeconds(0.02f);
                    }
        yield return new WaitForSeconds(0.4f);
        isAttacking = false;
        enemySprite.GetComponent<tk2dSpriteAnimator>().Play("MayanGhostSoldierWalk");
        GetComponent<MovingTwoPointScript>().Speed = 3;
        ((BoxCollider)GetComponent(typeof(BoxCollider))).size = new Vector3(1.56f, 3.65f, 12f);
    }

    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.tag == "FocusPlane") inFocus = true;

        if (other.tag == "Boomerang" || other.tag == "WhipHitBox" || other.tag == "ExplodingBomb")
        {
            // Five outcomes, 0 to 4: 2, 3 and 4 hurt (3 in 5) and 0 or 1 block, as long as no
            // attack is running.
            randNbr = UnityEngine.Random.Range(0, 5);

            if (randNbr > 1 && !isAttacking)
            {
                ((tk2dSpriteAnimator)enemySprite.GetComponent<tk2dSpriteAnimator>()).Play("MayanGhostSoldierHurt");

                allowNextHit = false;
                MainGameScript.QueSound("SndZombieHit");
                StartCoroutine(shake());
                health = health - 1;
                allowNextHit = true;
                // Started before the wait, so death or the short collider-off window begins at
                // once.
                StartCoroutine(UpdateHealth());
                yield return new WaitForSeconds(0.75f);
                ((tk2dSpriteAnimator)enemySprite.GetComponent<tk2dSpriteAnimator>()).Play("MayanGhostSoldierWalk");
            }
            else
            {
                if (!isAttacking)
                    StartCoroutine(BlockAttack());

                // Even a block runs UpdateHealth; health is unchanged, so this only switches the
                // collider off for 0.3 s.
                StartCoroutine(UpdateHealth());
            }
        }

        // Touching the player calls ChangePlayerHealth(2), and any exception it throws is ignored.
        try
        {
            if (other.tag == "PlayerSprite") PlayerScript.ChangePlayerHealth(2);
        }
        catch (System.Exception)
        {
        }
    }

    public virtual void OnTriggerExit(Collider other)
    {
        if (other.tag == "FocusPlane") inFocus = false;
    }
}
