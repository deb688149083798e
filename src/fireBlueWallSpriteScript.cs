/*
 * Handles a destructible sprite that reacts to player attacks. A trigger from a Boomerang or
 * WhipHitBox spawns hit effects and costs one health point. The object is destroyed when its
 * health runs out or when it leaves the FocusPlane trigger, and inFocus follows its entry into and
 * exit from that plane. ShowHitParticles places a white poof on the object and a hit particle on
 * the side facing the player, tinted by DeathParticleColor.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class fireBlueWallSpriteScript : MonoBehaviour
{
    public bool shotYN;

    public int shotObjType;

    /// <summary>
    /// Set by ShowHitParticles: 2 when the player is to the left, 1 otherwise.
    /// </summary>
    public int direction;

    public GameObject EnemyHitParticle;

    public GameObject whitePoofPrefab;

    public string DeathParticleColor;

    /// <summary>
    /// Each hit spawns this value plus one effect sets, since the loop counts from 0 up to it
    /// inclusive.
    /// </summary>
    public int DeathParticleMaxCount;

    public int health;

    public bool inFocus;

    public virtual void Start()
    {
        // A zero or negative health from the inspector is raised to 1, so the first hit destroys
        // the object.
        if (this.health <= 0)
        {
            this.health = 1;
        }
        this.inFocus = false;
    }

    public virtual IEnumerator ShowHitParticles()
    {
        float xOffset = UnityEngine.Random.Range(0.1f, 0.28f);
        float yOffset = UnityEngine.Random.Range(0f, 0.22f);
        UnityEngine.Object.Instantiate<GameObject>(this.whitePoofPrefab, new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z), Quaternion.identity);
        GameObject hit = null;
        // Needs an object tagged PlayerSprite in the scene; the hit particle is offset 0.75 toward
        // the player and 0.5 upward.
        if (!(GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x >= base.transform.position.x))
        {
            this.direction = 2;
            hit = (UnityEngine.Object.Instantiate(this.EnemyHitParticle, new Vector3(base.transform.position.x - 0.75f, base.transform.position.y + 0.5f, base.transform.position.z), Quaternion.identity) as GameObject);
        }
        else
        {
            this.direction = 1;
            hit = (UnityEngine.Object.Instantiate(this.EnemyHitParticle, new Vector3(base.transform.position.x + 0.75f, base.transform.position.y + 0.5f, base.transform.position.z), Quaternion.identity) as GameObject);
        }
        // Color is a struct, so each channel is changed on a copy and written back; alpha keeps
        // the prefab's value, and an unlisted color name leaves the tint unchanged.
        if (this.DeathParticleColor == "drkblue")
        {
            Color color = hit.GetComponentInChildren<tk2dSprite>().color;
            color.r = 0f;
            hit.GetComponentInChildren<tk2dSprite>().color = color;
            color = hit.GetComponentInChildren<tk2dSprite>().color;
            color.g = 0f;
            hit.GetComponentInChildren<tk2dSprite>().color = color;
            color = hit.GetComponentInChildren<tk2dSprite>().color;
            color.b = 1f;
            hit.GetComponentInChildren<tk2dSprite>().color = color;
        }
        if (this.DeathParticleColor == "ltblue")
        {
            Color color = hit.GetComponentInChildren<tk2dSprite>().color;
            color.r = 0f;
            hit.GetComponentInChildren<tk2dSprite>().color = color;
            color = hit.GetComponentInChildren<tk2dSprite>().color;
            color.g = 0.4f;
            hit.GetComponentInChildren<tk2dSprite>().color = color;
            color = hit.GetComponentInChildren<tk2dSprite>().color;
            color.b = 0.7f;
            hit.GetComponentInChildren<tk2dSprite>().color = color;
        }
        if (this.DeathParticleColor == "red")
        {
            Color color = hit.GetComponentInChildren<tk2dSprite>().color;
            color.r = 1f;
            hit.GetComponentInChildren<tk2dSprite>().color = color;
            color = hit.GetComponentInChildren<tk2dSprite>().color;
            color.g = 0f;
            hit.GetComponentInChildren<tk2dSprite>().color = color;
            color = hit.GetComponentInChildren<tk2dSprite>().color;
            color.b = 0f;
            hit.GetComponentInChildren<tk2dSprite>().color = color;
        }
        if (this.DeathParticleColor == "green")
        {
            Color color = hit.GetComponentInChildren<tk2dSprite>().color;
            color.r = 0f;
            hit.GetComponentInChildren<tk2dSprite>().color = color;
            color = hit.GetComponentInChildren<tk2dSprite>().color;
            color.g = 1f;
            hit.GetComponentInChildren<tk2dSprite>().color = color;
            color = hit.GetComponentInChildren<tk2dSprite>().color;
            color.b = 0f;
            hit.GetComponentInChildren<tk2dSprite>().color = color;
        }
        if (this.DeathParticleColor == "brown")
        {
            Color color = hit.GetComponentInChildren<tk2dSprite>().color;
            color.r = 0.7f;
            hit.GetComponentInChildren<tk2dSprite>().color = color;
            color = hit.GetComponentInChildren<tk2dSprite>().color;
            color.g = 0.5f;
            hit.GetComponentInChildren<tk2dSprite>().color = color;
            color = hit.GetComponentInChildren<tk2dSprite>().color;
            color.b = 0f;
            hit.GetComponentInChildren<tk2dSprite>().color = color;
        }
        // The half-second wait only ends the coroutine; the effects are already spawned before it.
        yield return new WaitForSeconds(0.5f);
        yield break;
    }

    public virtual void UpdateHealth()
    {
        MainGameScript.QueSound("EnemyHit");
        // Each hit removes exactly one point; the object is destroyed once health reaches 0 or
        // below.
        this.health--;
        if (!(this.health > 0))
        {
            UnityEngine.Object.Destroy(base.gameObject);
        }
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.tag == "FocusPlane")
        {
            this.inFocus = true;
        }
        if (other.tag == "Boomerang" || other.tag == "WhipHitBox")
        {
            // The particle coroutines start before UpdateHealth, so their first spawns run even if
            // this hit destroys the object, since each coroutine runs up to its first yield at
            // once.
            for (int i = 0; i <= this.DeathParticleMaxCount; i++)
            {
                base.StartCoroutine(this.ShowHitParticles());
            }
            this.UpdateHealth();
        }
    }

    public virtual void OnTriggerExit(Collider other)
    {
        if (other.tag == "FocusPlane")
        {
            this.inFocus = false;
            // Leaving the focus plane removes the object whatever its health.
            UnityEngine.Object.Destroy(base.gameObject);
        }
    }
}
