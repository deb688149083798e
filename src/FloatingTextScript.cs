/*
 * Shows a short-lived 3D text popup and removes it when done. StartFloatingText and
 * StartWaterTimerFloatingText each lift the object, make the renderer visible, set the text, hold
 * it for one second, fade it out in five steps and then destroy the object. The water variant also
 * enlarges the text, turns it blue and runs BlinkWaterTextEffect alongside it. Update keeps
 * raising the object each frame for as long as it exists.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FloatingTextScript : MonoBehaviour
{
    public System.Boolean isWaterText;

    public virtual IEnumerator StartFloatingText(string tmpText)
    {
        // The offset is applied once at the start, so the text appears 1.1 units above where it
        // was spawned and then keeps rising through Update.
        float newPos = transform.position.y + 1.1f;
        Vector3 pos = transform.position;
        pos.y = newPos;
        transform.position = pos;

        GetComponent<Renderer>().enabled=true;
        ((TextMesh)GetComponent(typeof(TextMesh))).text = tmpText;

        // With the lucky coin, the blue channel is set to 0 and red and green are left as they
        // are.
        if (PlayerScript.hasLuckyCoin)
        {
            System.Int32 blueVal = 0;
            Color tmpColor = ((TextMesh)GetComponent(typeof(TextMesh))).color;
            tmpColor.b = blueVal;
            ((TextMesh)GetComponent(typeof(TextMesh))).color = tmpColor;
        }

        yield return new WaitForSeconds(1f);

        //switch alpha down a bit each step
        for(int i=0; i<5; i++)
        {
            // Each step lowers alpha by 0.2, so text that starts at alpha 1 reaches about 0 after
            // five steps, 0.25 seconds after the one-second hold.
            float newAlpha = ((TextMesh)GetComponent(typeof(TextMesh))).color.a - .2f;
            Color tmpColor = ((TextMesh)GetComponent(typeof(TextMesh))).color;
            tmpColor.a = newAlpha;
            ((TextMesh)GetComponent(typeof(TextMesh))).color = tmpColor;

            yield return new WaitForSeconds(.05f);
        }

        // Destroying the object also stops any coroutines still running on it.
        Destroy(gameObject);
    }

    public virtual IEnumerator StartWaterTimerFloatingText(string tmpText)
    {
        // This flag is only set here; nothing in this class reads it.
        isWaterText = true;
        
        // The water text starts higher than normal text, 2.1 units instead of 1.1.
        float newPos = transform.position.y + 2.1f;
        Vector3 pos = transform.position;
        pos.y = newPos;
        transform.position = pos;

        GetComponent<Renderer>().enabled=true;
        ((TextMesh)GetComponent(typeof(TextMesh))).text = tmpText;

        //scale size up
        float newScaleX = transform.localScale.x + .15f;
        // Each axis is written back separately, so both x and y end up 0.15 larger than before and
        // z is unchanged.
        Vector3 scale = transform.localScale;
        scale.x = newScaleX;
        transform.localScale = scale;
        float newScaleY = transform.localScale.y + .15f;
        Vector3 scale2 = transform.localScale;
        scale2.y = newScaleY;
        transform.localScale = scale2;

        //make text blue-ish
        float tmpRedVal = .25f;
        // This gives the colour (0.25, 0.25, 1) with alpha unchanged, but BlinkWaterTextEffect
        // runs to its first yield as soon as it is started and sets red and green to 0.85 right
        // away.
        Color tmpColor = ((TextMesh)GetComponent(typeof(TextMesh))).color;
        tmpColor.r = tmpRedVal;
        ((TextMesh)GetComponent(typeof(TextMesh))).color = tmpColor;
        float tmpGreenVal = .25f;
        Color tmpColor2 = ((TextMesh)GetComponent(typeof(TextMesh))).color;
        tmpColor2.g = tmpGreenVal;
        ((TextMesh)GetComponent(typeof(TextMesh))).color = tmpColor2;
        System.Int32 blueVal = 1;
        Color tmpColor3 = ((TextMesh)GetComponent(typeof(TextMesh))).color;
        tmpColor3.b = blueVal;
        ((TextMesh)GetComponent(typeof(TextMesh))).color = tmpColor3;

        // Not awaited: the blink runs in parallel and changes only red, green and blue, so it does
        // not interfere with the alpha fade below.
        StartCoroutine(BlinkWaterTextEffect());

        yield return new WaitForSeconds(1f);

        //switch alpha down a bit each step
        for(int i=0; i<5; i++)
        {
            float newAlpha = ((TextMesh)GetComponent(typeof(TextMesh))).color.a - .2f;
            Color tmpColor4 = ((TextMesh)GetComponent(typeof(TextMesh))).color;
            tmpColor4.a = newAlpha;
            ((TextMesh)GetComponent(typeof(TextMesh))).color = tmpColor4;

            yield return new WaitForSeconds(.05f);
        }

        Destroy(gameObject);
    }

    public virtual IEnumerator BlinkWaterTextEffect()
    {
        // Red and green switch between 0.85 and 0.55 every 0.1 seconds with blue held at 1, and
        // 500 cycles would last about 100 seconds. In practice the loop ends when the popup
        // destroys itself after about 1.25 seconds.
        for(int i=0; i<500; i++)
        {
            float tmpRedVal = .85f;
            Color tmpColor = ((TextMesh)GetComponent(typeof(TextMesh))).color;
            tmpColor.r = tmpRedVal;
            ((TextMesh)GetComponent(typeof(TextMesh))).color = tmpColor;
            float tmpGreenVal = .85f;
            Color tmpColor2 = ((TextMesh)GetComponent(typeof(TextMesh))).color;
            tmpColor2.g = tmpGreenVal;
            ((TextMesh)GetComponent(typeof(TextMesh))).color = tmpColor2;
            System.Int32 blueVal = 1;
            Color tmpColor3 = ((TextMesh)GetComponent(typeof(TextMesh))).color;
            tmpColor3.b = blueVal;
            ((TextMesh)GetComponent(typeof(TextMesh))).color = tmpColor3;
            yield return new WaitForSeconds(.1f);
	 
            tmpRedVal = .55f;
            Color tmpColor4 = ((TextMesh)GetComponent(typeof(TextMesh))).color;
            tmpColor4.r = tmpRedVal;
            ((TextMesh)GetComponent(typeof(TextMesh))).color = tmpColor4;
            float tmpGreenVal2 = .55f;
            Color tmpColor5 = ((TextMesh)GetComponent(typeof(TextMesh))).color;
            tmpColor5.g = tmpGreenVal2;
            ((TextMesh)GetComponent(typeof(TextMesh))).color = tmpColor5;
            System.Int32 blueVal2 = 1;
            Color tmpColor6 = ((TextMesh)GetComponent(typeof(TextMesh))).color;
            tmpColor6.b = blueVal2;
            ((TextMesh)GetComponent(typeof(TextMesh))).color = tmpColor6;
            yield return new WaitForSeconds(.1f);
        }
    }

    public virtual void Update()
    {
        // The rise is a fixed 0.03 units per frame rather than scaled by time, so it is faster at
        // higher frame rates, and it stops when timeScale is 0.1 or below.
        if ( !( UnityEngine.Time.timeScale <= .1f ) )
        {
            float newPos = transform.position.y + .03f;
            Vector3 pos = transform.position;
            pos.y = newPos;
            transform.position = pos;
        }
    }
}
