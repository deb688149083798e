/*
 * Two coroutines of this partial MonoBehaviour play an ending cutscene as a fixed timeline of
 * waits. StartCutscene places a background set, fades its mask out, flips a sprite, plays boss
 * animations with screen shakes, raises three skeletons with sparkle effects and swaps them for
 * NPCs by toggling renderers. It then fades the mask back to opaque, parks the set at x=999 and
 * hands off to StartAfterCreditsSeq. That sequence stages the camera, a star emitter, a prop and a
 * bird, pans and lowers them in small per-tick steps, flies the bird up with the camera following,
 * and then starts FadeOut and LargeWallSeq.
 */
using UnityEngine;
using System;
using System.Collections;

public partial class GoodEndingScene1Script : MonoBehaviour
{
    private IEnumerator StartCutscene()
    {
        yield return new WaitForSeconds(1.25f);
        //Background boss jolt.
        bossBkg6.transform.position = new Vector3 (-4.58f, 380.9f, -18.113f);
        // Each pass lowers the mask alpha by 0.2 and waits 0.25s, so a mask starting at alpha 1
        // takes about five passes (~1.25s); float subtraction can leave a tiny positive remainder
        // that costs one more pass and drops below zero.
        for (int i = 0; bossBkg6Mask.GetComponent<Renderer>().material.color.a > 0; i++)
        {
            Color tempColor = bossBkg6Mask.GetComponent<Renderer>().material.color;
            float tempAlpha = bossBkg6Mask.GetComponent<Renderer>().material.color.a - 0.2f;
            tempColor.a = tempAlpha;
            bossBkg6Mask.GetComponent<Renderer>().material.color = tempColor;
            yield return new WaitForSeconds(0.25f);
        }
        // Pins alpha to exactly 0, because the stepping above can end slightly below zero.
        Color temp = bossBkg6Mask.GetComponent<Renderer>().material.color;
        // The int 0 converts implicitly to the float alpha channel.
        int tempAlpha2 = 0;
        temp.a = tempAlpha2;
        bossBkg6Mask.GetComponent<Renderer>().material.color = temp;
        yield return new WaitForSeconds(1.2f);
        // Three passes of 0.35s plus 0.45s, so the flipping lasts about 2.4s.
        for (int i = 0; i <= 2; i++)
        {
            // Writes 180 straight into the quaternion's x and y components (not Euler angles),
            // then the next block writes 0 back into both.
            Quaternion temp1 = bossBkg6Sprite.transform.rotation;
            int tempEuler = 180;
            temp1.x = tempEuler;
            bossBkg6Sprite.transform.rotation = temp1;
            Quaternion temp2 = bossBkg6Sprite.transform.rotation;
            int tempEuler2 = 180;
            temp2.y = tempEuler2;
            bossBkg6Sprite.transform.rotation = temp2;
            yield return new WaitForSeconds(0.35f);
            Quaternion temp3 = bossBkg6Sprite.transform.rotation;
            int tempEuler3 = 0;
            temp3.x = tempEuler3;
            bossBkg6Sprite.transform.rotation = temp3;
            Quaternion temp4 = bossBkg6Sprite.transform.rotation;
            int tempEuler4 = 0;
            temp4.y = tempEuler4;
            bossBkg6Sprite.transform.rotation = temp4;
            yield return new WaitForSeconds(0.45f);
        }
        
        for (int i = 0; i <= 2; i++)
        {
            // ShakeScreen is started without being awaited, so each shake runs alongside the
            // following 1s wait; three plays take about 3s.
            bossBkg6anim.Play("Death_RaiseHand");
            StartCoroutine(ShakeScreen(6));
            yield return new WaitForSeconds(1.0f);
        }
        
        //Summon skeletons, poly poof for unhiding
        for (int i = 24; i >= -1; i--)
        {
            // The loop counts i from 24 down to -1, 26 rows, spawning one sparkle per skeleton at
            // y+i each 0.04s, so each column sweeps downward from 24 units above to 1 below in
            // about 1.04s.
            Instantiate(MagicSparkle, new Vector3(bossBkg6Skeleton1.transform.position.x, bossBkg6Skeleton1.transform.position.y + i, -18.2f), Quaternion.identity);
            Instantiate(MagicSparkle, new Vector3(bossBkg6Skeleton2.transform.position.x, bossBkg6Skeleton2.transform.position.y + i, -18.2f), Quaternion.identity);
            Instantiate(MagicSparkle, new Vector3(bossBkg6Skeleton3.transform.position.x, bossBkg6Skeleton3.transform.position.y + i, -18.2f), Quaternion.identity);
            yield return new WaitForSeconds(0.04f);
        }
        yield return new WaitForSeconds(1f);
        //Jolt up
        bossBkg6Skeleton1anim.Play("SkeletonGetUp");
        // The 0.1s and 0.2s gaps stagger the three get-up animations instead of starting them
        // together.
        yield return new WaitForSeconds(0.1f);
        bossBkg6Skeleton2anim.Play("SkeletonGetUp");
        yield return new WaitForSeconds(0.2f);
        bossBkg6Skeleton3anim.Play("SkeletonGetUp");
        yield return new WaitForSeconds(1.5f);
        //Skeleton hallelujah dancing and sparkles
        for (int i = 0; i <= 12; i++)
        {
            // Thirteen passes each move all three skeletons +0.1 on x and then -0.1, so they
            // jitter for about 1.04s and end where they started.
            bossBkg6Skeleton1.transform.position = new Vector3(bossBkg6Skeleton1.transform.position.x + 0.1f, bossBkg6Skeleton1.transform.position.y, bossBkg6Skeleton1.transform.position.z);
            bossBkg6Skeleton2.transform.position = new Vector3(bossBkg6Skeleton2.transform.position.x + 0.1f, bossBkg6Skeleton2.transform.position.y, bossBkg6Skeleton2.transform.position.z);
            bossBkg6Skeleton3.transform.position = new Vector3(bossBkg6Skeleton3.transform.position.x + 0.1f, bossBkg6Skeleton3.transform.position.y, bossBkg6Skeleton3.transform.position.z);
            yield return new WaitForSeconds(0.04f);
            bossBkg6Skeleton1.transform.position = new Vector3(bossBkg6Skeleton1.transform.position.x - 0.1f, bossBkg6Skeleton1.transform.position.y, bossBkg6Skeleton1.transform.position.z);
            bossBkg6Skeleton2.transform.position = new Vector3(bossBkg6Skeleton2.transform.position.x - 0.1f, bossBkg6Skeleton2.transform.position.y, bossBkg6Skeleton2.transform.position.z);
            bossBkg6Skeleton3.transform.position = new Vector3(bossBkg6Skeleton3.transform.position.x - 0.1f, bossBkg6Skeleton3.transform.position.y, bossBkg6Skeleton3.transform.position.z);
            yield return new WaitForSeconds(0.04f);
        }
        float randomValue = 0.0f;
        for (int i = 1; i <= 6; i++)
        {
            // One random offset per pass is added to both x and y and shared by all three
            // skeletons, so each sparkle lands on the diagonal through its skeleton, at most 0.5
            // units away.
            randomValue = UnityEngine.Random.Range(-.5f, .5f);
            Instantiate(MagicSparkle, new Vector3(bossBkg6Skeleton1.transform.position.x + randomValue,
                                                  bossBkg6Skeleton1.transform.position.y + randomValue, -18.2f), Quaternion.identity);
            
            Instantiate(MagicSparkle, new Vector3(bossBkg6Skeleton2.transform.position.x + randomValue,
                                                  bossBkg6Skeleton2.transform.position.y + randomValue, -18.2f), Quaternion.identity);

            Instantiate(MagicSparkle, new Vector3(bossBkg6Skeleton3.transform.position.x + randomValue,
                                                  bossBkg6Skeleton3.transform.position.y + randomValue, -18.2f), Quaternion.identity);
            yield return new WaitForSeconds(0.04f);
        }
        //Hide skeletons
        bossBkg6Skeleton1.GetComponent<Renderer>().enabled = false;
        // Hiding the renderers leaves the skeleton objects in place; only their drawing stops.
        bossBkg6Skeleton2.GetComponent<Renderer>().enabled = false;
        bossBkg6Skeleton3.GetComponent<Renderer>().enabled = false;
        //Show NPCs
        for (int i = 1; i <= 6; i++)
        {
            // Six off/on passes of 0.08s flicker the NPCs for about 0.48s, and the last step
            // leaves all three enabled whatever their state before.
            bossBkg6NPC1.GetComponent<Renderer>().enabled = false;
            bossBkg6NPC2.GetComponent<Renderer>().enabled = false;
            bossBkg6NPC3.GetComponent<Renderer>().enabled = false;
            yield return new WaitForSeconds(0.04f);
            bossBkg6NPC1.GetComponent<Renderer>().enabled = true;
            bossBkg6NPC2.GetComponent<Renderer>().enabled = true;
            bossBkg6NPC3.GetComponent<Renderer>().enabled = true;
            yield return new WaitForSeconds(0.04f);
        }
        //Start taunt
        bossBkg6anim.Play("Death_Taunt");
        //Taunt for 2
        yield return new WaitForSeconds(2f);
        //Skip to end
        while (bossBkg6Mask.GetComponent<Renderer>().material.color.a < 1)
        {
            // Mirror of the fade-out: alpha rises 0.2 per 0.25s until it reaches 1, about five
            // passes from 0.
            Color tempColor = bossBkg6Mask.GetComponent<Renderer>().material.color;
            float tempAlpha = bossBkg6Mask.GetComponent<Renderer>().material.color.a + 0.2f;
            tempColor.a = tempAlpha;
            bossBkg6Mask.GetComponent<Renderer>().material.color = tempColor;
            yield return new WaitForSeconds(0.25f);
        }

        //Get covered, start next sequence
        temp = bossBkg6Mask.GetComponent<Renderer>().material.color;
        // Pins alpha to exactly 1, since repeated additions can overshoot past it.
        tempAlpha2 = 1;
        temp.a = tempAlpha2;
        bossBkg6Mask.GetComponent<Renderer>().material.color = temp;
        // Moving the set, mask and sprite to x=999 takes them out of the shot while keeping their
        // y and z.
        bossBkg6.transform.position = bossBkg6.transform.position = new Vector3(999, bossBkg6.transform.position.y, bossBkg6.transform.position.z);
        bossBkg6Mask.transform.position = bossBkg6Mask.transform.position = new Vector3(999, bossBkg6Mask.transform.position.y, bossBkg6Mask.transform.position.z);
        bossBkg6Sprite.transform.position = bossBkg6Sprite.transform.position = new Vector3(999, bossBkg6Sprite.transform.position.y, bossBkg6Sprite.transform.position.z);

        // The after-credits sequence runs as its own coroutine; StartCutscene ends here without
        // waiting for it.
        StartCoroutine(StartAfterCreditsSeq());
    }

    /// <summary>
    /// Moves the camera, star emitter, prop and bird to fixed positions and then moves them frame
    /// by frame in loops whose end conditions are position thresholds, so the timing depends on
    /// those start positions and step sizes.
    /// </summary>
    private IEnumerator StartAfterCreditsSeq()
    {
        //Move camera at haab base position.
        GameObject tk2dCamera = GameObject.FindGameObjectWithTag("tk2dCamera");
        // Every later pan is measured from this fixed camera position, so changing it shifts all
        // the loop lengths below.
        tk2dCamera.transform.position = new Vector3(-108.95f, 69.1f, -30.874f);
        //Cast on a spell and Phoenix fades in.
        haabRoomTopMask.GetComponent<Renderer>().enabled = false;
        ((StarEmitterScript)starEmitter.GetComponent(typeof(StarEmitterScript))).SetX(-100);
        ((StarEmitterScript)starEmitter.GetComponent(typeof(StarEmitterScript))).SetY(40);
        ((StarEmitterScript)starEmitter.GetComponent(typeof(StarEmitterScript))).SetStarDeathYMax(125);
        ((StarEmitterScript)starEmitter.GetComponent(typeof(StarEmitterScript))).SetStarXCord(-117);
        ((StarEmitterScript)starEmitter.GetComponent(typeof(StarEmitterScript))).StartEmitter();
        // The three assignments set one axis each; the prop ends at (-109, 52, -11).
        SunGodProp.transform.position = new Vector3(-109, SunGodProp.transform.position.y, SunGodProp.transform.position.z);
        SunGodProp.transform.position = new Vector3(SunGodProp.transform.position.x, 52.0f, SunGodProp.transform.position.z);
        SunGodProp.transform.position = new Vector3(SunGodProp.transform.position.x, SunGodProp.transform.position.y, -11f);
        SunGodProp.GetComponent<Renderer>().enabled = true;
        // As with the prop, the bird ends at (-109, 4.3, -11).
        Bird.transform.position = new Vector3(-109f, Bird.transform.position.y, Bird.transform.position.z);
        Bird.transform.position = new Vector3(Bird.transform.position.x, 4.3f, Bird.transform.position.z);
        Bird.transform.position = new Vector3(Bird.transform.position.x, Bird.transform.position.y, -11f);
        Bird.GetComponent<Renderer>().enabled = true;
        birdanim.Play("BirdBackFromStoneIdle");
        // FadeIn runs alongside the 3.5s wait rather than before it.
        StartCoroutine(FadeIn());
        yield return new WaitForSeconds(3.5f);
        ((StarEmitterScript)starEmitter.GetComponent(typeof(StarEmitterScript))).SetAllowEmitStatus(false);
        
        //Face to starPillar and lighting falls.
        while (tk2dCamera.transform.position.y > 11.3f)
        {
            // Camera falls 0.15 and prop 0.08 per 0.04s tick; from camera y 69.1 it takes about
            // 386 ticks (~15.4s) to pass 11.3, lowering the prop from 52 to about 21.1.
            tk2dCamera.transform.position = new Vector3(tk2dCamera.transform.position.x, tk2dCamera.transform.position.y - 0.15f, tk2dCamera.transform.position.z);
            SunGodProp.transform.position = new Vector3(SunGodProp.transform.position.x, SunGodProp.transform.position.y - 0.08f, SunGodProp.transform.position.z);
            yield return new WaitForSeconds(0.04f);
        }
        //God descends
        while (SunGodProp.transform.position.y > 16.8f)
        {
            // The prop keeps descending alone from about 21.1 to 16.8, roughly 54 more ticks.
            SunGodProp.transform.position = new Vector3(SunGodProp.transform.position.x, SunGodProp.transform.position.y - 0.08f, SunGodProp.transform.position.z);
            yield return new WaitForSeconds(0.04f);
        }
        for (int i = 0; i <= 8; i++)
        {
            // Nine passes shake the prop ±0.4 and spawn a WhitePoof at a random offset within ±2.5
            // on x and y.
            SunGodProp.transform.position = new Vector3(SunGodProp.transform.position.x + 0.4f, SunGodProp.transform.position.y, SunGodProp.transform.position.z);
            yield return new WaitForSeconds(0.03f);
            SunGodProp.transform.position = new Vector3(SunGodProp.transform.position.x - 0.4f, SunGodProp.transform.position.y, SunGodProp.transform.position.z);
            yield return new WaitForSeconds(0.03f);
            float randomValue_0 = UnityEngine.Random.Range(-2.5f, 2.5f);
            float randomValue_1 = UnityEngine.Random.Range(-2.5f, 2.5f);
            Instantiate(WhitePoof, new Vector3(SunGodProp.transform.position.x + randomValue_0,
                                               SunGodProp.transform.position.y + randomValue_1, -20f), Quaternion.identity);
        }
        yield return new WaitForSeconds(3f);
        birdanim.Play("HelperBirdIdle");
        birdanim.Play("BirdSitOnStatueIdle");
        GameObject lightCrackEffect = null;
        // The effect is placed at the prop's x but a fixed y of 15.65; SendMessage with default
        // options logs an error if no component on the instance handles SetFrame or StartEffect.
        lightCrackEffect = (GameObject)Instantiate(lightCrackEffectObj, new Vector3(SunGodProp.transform.position.x, 15.65f, -7.4f), Quaternion.identity);
        lightCrackEffect.SendMessage("SetFrame", 4);
        lightCrackEffect.SendMessage("StartEffect", true);
        yield return new WaitForSeconds(6f);
        //Bird flies up like a witch
        for (int i = 0; i <= 15; i++)
        {
            // Sixteen passes shake the bird ±0.3 and spawn sparkles beside it.
            Bird.transform.position = new Vector3(Bird.transform.position.x + 0.3f, Bird.transform.position.y, Bird.transform.position.z);
            yield return new WaitForSeconds(0.05f);
            Bird.transform.position = new Vector3(Bird.transform.position.x - 0.3f, Bird.transform.position.y, Bird.transform.position.z);
            yield return new WaitForSeconds(0.04f);
            float randomValue = UnityEngine.Random.Range(-.25f, 1.0f);
            // With int arguments Random.Range excludes the maximum, so this offset is only -1 or
            // 0.
            float randomValue2 = UnityEngine.Random.Range(-1, 1);
            Instantiate(MagicSparkle, new Vector3(Bird.transform.position.x + randomValue,
                                                    Bird.transform.position.y + randomValue2,-12f), Quaternion.identity);
        }
        yield return new WaitForSeconds(1f);
        birdanim.Play("HelperBirdFly");
        GetComponent<AudioSource>().PlayOneShot(SndBirdFlap);
        // Pulling the bird to z -15 changes its depth for the flight.
        Bird.transform.position = new Vector3(Bird.transform.position.x, Bird.transform.position.y, -15f);
        while (Bird.transform.position.y < 41.2f)
        {
            // The bird climbs 0.16 per 0.02s tick, about 231 ticks from 4.3 to 41.2.
            Bird.transform.position = new Vector3(Bird.transform.position.x, Bird.transform.position.y + 0.16f, Bird.transform.position.z);
            yield return new WaitForSeconds(0.02f);
            // The camera follows only after the bird passes y 12, around tick 49, and stops at
            // 37.3; the remaining ~183 ticks of 0.07 bring it from about 11.2 to about 24, under
            // that cap.
            if (Bird.transform.position.y > 12)
            {
                if (tk2dCamera.transform.position.y < 37.3f)
                {
                    tk2dCamera.transform.position = new Vector3(tk2dCamera.transform.position.x, tk2dCamera.transform.position.y + 0.07f, tk2dCamera.transform.position.z);
                }
            }
                
        }

        //Fade-out
        StartCoroutine(FadeOut());

        //Camera comes back to bird
        while (tk2dCamera.transform.position.y < 28)
        {
            // Continues the climb at the same rate from about 24 to 28, roughly 57 ticks, while
            // FadeOut runs alongside it.
            tk2dCamera.transform.position = new Vector3(tk2dCamera.transform.position.x, tk2dCamera.transform.position.y + 0.07f, tk2dCamera.transform.position.z);
            yield return new WaitForSeconds(0.02f);
        }


        //Start wall sequence.
        StartCoroutine(LargeWallSeq());
    } 
}
