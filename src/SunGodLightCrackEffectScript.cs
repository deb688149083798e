/*
 * Plays a flashing crack overlay for the sun god. SetFrame picks the stage, 1–3 for cracks and 4
 * for death, and plays that stage's animation. StartEffect reads the frame that SetFrame stored,
 * so the stage must be set first. It then blinks the renderer on and off while switching clips and
 * tints; in the death stage it also plays explosion sounds. Finally it destroys the object.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class SunGodLightCrackEffectScript : MonoBehaviour
{
    /// <summary>
    /// Stage chosen by SetFrame; with any value outside 1–4, StartEffect only blinks and tints and
    /// plays no clips.
    /// </summary>
    public int frame;
    public tk2dSpriteAnimator anim;

    public SunGodLightCrackEffectScript()
    {
    }

    public virtual void SetFrame(int tmp)
    {
        Debug.Log(RuntimeServices.op_Addition("SetFrame :", tmp.ToString()));
        frame = tmp;
        tk2dSpriteAnimator component = null;
        component = (tk2dSpriteAnimator) GetComponent(typeof(tk2dSpriteAnimator));
        // Values outside 1–4 leave the current animation as it is.
        if (frame == 1) component.Play("SunGodCrack1");
        if (frame == 2) component.Play("SunGodCrack2");
        if (frame == 3) component.Play("SunGodCrack3");
        if (frame == 4) component.Play("SunGodCrackDeath");
        return;
    }

    public virtual IEnumerator StartEffect(bool tmp)
    {
        int i;
        int maxI;
        // Fetched here so the loop can play clips whether or not anim was set earlier.
        anim = (tk2dSpriteAnimator) GetComponent(typeof(tk2dSpriteAnimator));
        // i starts at -5, so a crack stage runs 15 passes (-5..9) and death runs 96 passes
        // (-5..90); each pass waits 0.03 s twice, about 0.9 s and 5.8 s in all.
        if (frame == 4)
            maxI = 90;
        else
            maxI = 9;
        i = -5;
        while (i <= maxI)
        {
            GetComponent<Renderer>().enabled = true;
            yield return new WaitForSeconds(0.03f);
            // Crack stages tint the child sprite to (1, 1, 0.3) at i = 2, 4, 7, to (0.7, 1, 0.5)
            // at 3 and 5, and to white otherwise; the death stage leaves the colour unchanged and
            // alpha is never touched.
            if (frame < 4)
            {
                Color color;
                if (i == 2 || i == 4 || i == 7)
                {
                    color = GetComponentInChildren<tk2dSprite>().color;
                    color.r = 1f;
                    GetComponentInChildren<tk2dSprite>().color = color;
                    color = GetComponentInChildren<tk2dSprite>().color;
                    color.g = 1f;
                    GetComponentInChildren<tk2dSprite>().color = color;
                    color = GetComponentInChildren<tk2dSprite>().color;
                    color.b = 0.3f;
                    GetComponentInChildren<tk2dSprite>().color = color;
                }
                else if (i == 3 || i == 5)
                {
                    color = GetComponentInChildren<tk2dSprite>().color;
                    color.r = 0.7f;
                    GetComponentInChildren<tk2dSprite>().color = color;
                    color = GetComponentInChildren<tk2dSprite>().color;
                    color.g = 1f;
                    GetComponentInChildren<tk2dSprite>().color = color;
                    color = GetComponentInChildren<tk2dSprite>().color;
                    color.b = 0.5f;
                    GetComponentInChildren<tk2dSprite>().color = color;
                }
                else
                {
                    color = GetComponentInChildren<tk2dSprite>().color;
                    color.r = 1f;
                    GetComponentInChildren<tk2dSprite>().color = color;
                    color = GetComponentInChildren<tk2dSprite>().color;
                    color.g = 1f;
                    GetComponentInChildren<tk2dSprite>().color = color;
                    color = GetComponentInChildren<tk2dSprite>().color;
                    color.b = 1f;
                    GetComponentInChildren<tk2dSprite>().color = color;
                }
            }

            // Stage 1 mostly shows crack 1 and flickers to crack 2 at i = 4 and 7.
            if (frame == 1)
            {
                if (i == 4 || i == 7)
                {
                    anim.Play("SunGodCrack2");
                }
                else
                {
                    anim.Play("SunGodCrack1");
                }
            }

            // Stage 2 shows crack 2, drops to crack 1 at i = -5, -3 and 9, and jumps to crack 3 at
            // i = 4; the i == 4 check comes second, so it overrides the else.
            if (frame == 2)
            {
                if (i == -5 || i == -3 || i == 9)
                {
                    anim.Play("SunGodCrack1");
                }
                else
                {
                    anim.Play("SunGodCrack2");
                }

                if (i == 4)
                {
                    anim.Play("SunGodCrack3");
                }
            }

            // Stage 3 mirrors stage 2: crack 3 by default, crack 2 at i = -5, -3 and 9, and crack
            // 1 at i = 4.
            if (frame == 3)
            {
                if (i == -5 || i == -3 || i == 9)
                {
                    anim.Play("SunGodCrack2");
                }
                else
                {
                    anim.Play("SunGodCrack3");
                }

                if (i == 4)
                {
                    anim.Play("SunGodCrack1");
                }
            }

            if (frame == 4)
            {
                // Fifteen explosion sounds spread over the death run, from i = 5 to i = 56.
                if (i == 5 || i == 20 || i == 22 || i == 25 || i == 28 || i == 30 || i == 35 || i == 37 || i == 39 ||
                    i == 40 || i == 43 || i == 50 || i == 53 || i == 55 || i == 56)
                {
                    MainGameScript.QueSound("bombexplosion");
                }
            }

            // Hidden for the second half of each pass, which makes the on/off blink.
            GetComponent<Renderer>().enabled = false;

            yield return new WaitForSeconds(0.03f);
            i++;
        }

        // Waits 7 s after the death run or 2 s after a crack run before destruction, with the
        // renderer still off from the last pass.
        if (frame == 4)
        {
            yield return new WaitForSeconds(7f);
        }
        else
        {
            yield return new WaitForSeconds(2f);
        }

        GetComponent<Renderer>().enabled = false;
        Destroy(gameObject);
    }

    /// <summary>
    /// Caches the animator the same way StartEffect does when it begins.
    /// </summary>
    public virtual void Main() => anim = (tk2dSpriteAnimator) GetComponent(typeof(tk2dSpriteAnimator));
}
