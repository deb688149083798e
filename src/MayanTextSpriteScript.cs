/*
 * Shows a randomly chosen glyph sprite and moves it in one short up-down-up bob.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MayanTextSpriteScript : MonoBehaviour
{

    public tk2dSprite spriteObj;
    public int i;

    public virtual void Start()
    {
        spriteObj = (tk2dSprite)GetComponent(typeof(tk2dSprite));
        // Returns 0 to 20; 20 becomes 29, so frames 20 to 28 are never picked.
        i = UnityEngine.Random.Range(0, 21);

        if (i == 20) i = 29;

        spriteObj.SetSprite(i);

        StartCoroutine(floatEffect());
    }

    /// <summary>
    /// Reuses field i as the loop counter, so i no longer holds the sprite index afterwards. It
    /// moves up 6×0.05, down 11×0.05 and up 6×0.05, ending 0.05 higher after about 0.46 s.
    /// </summary>
    public IEnumerator floatEffect()
    {
        for (i = 0; i <= 5; i++)
        {
            Vector3 tempPosB;
            tempPosB = transform.position;
            tempPosB.y = transform.position.y + 0.05f;
            transform.position = tempPosB;
            yield return new WaitForSeconds(0.02f);
        }
        for (i = 0; i <= 10; i++)
        {
            Vector3 tempPos;
            tempPos = transform.position;
            tempPos.y = transform.position.y - 0.05f;
            transform.position = tempPos;
            yield return new WaitForSeconds(0.02f);
        }
        for (i = 0; i <= 5; i++)
        {
            Vector3 tempPosB;
            tempPosB = transform.position;
            tempPosB.y = transform.position.y + 0.05f;
            transform.position = tempPosB;
            yield return new WaitForSeconds(0.02f);
        }


    }
}
