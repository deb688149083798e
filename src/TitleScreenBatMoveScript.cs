/*
 * Animates one title-screen bat: it picks a random speed, direction and clip, rises for about
 * twelve seconds while drifting sideways, then destroys itself.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TitleScreenBatMoveScript : MonoBehaviour
{
    public tk2dSpriteAnimator anim;

    public IEnumerator Start()
    {
        int i;
        float speed = UnityEngine.Random.Range(0.1f, 0.3f);
        int dir = UnityEngine.Random.Range(0, 2);
        // The integer range yields 0 to 3. Both 0 and 1 become type 1, so type 1 is twice as
        // likely as type 2 or type 3.
        int batType = UnityEngine.Random.Range(0, 4);

        if (batType <= 0)
            batType = 1;

        if (batType >= 3)
            batType = 3;

        anim = (tk2dSpriteAnimator) GetComponentInChildren<tk2dSprite>().GetComponent(typeof(tk2dSpriteAnimator));

        if (batType == 1)
            anim.Play("TitleBat1");

        if (batType == 2)
            anim.Play("TitleBat2");

        if (batType == 3)
            anim.Play("TitleBat3");

        i = 0;

        // 121 steps at 0.1 seconds each. Each step raises y by speed (0.1 to 0.3) and shifts x by
        // half that.
        while (i <= 120)
        {
            float newY = this.transform.position.y + speed;
            Vector3 posY = this.transform.position;
            float setY = posY.y = newY;
            Vector3 setPosY = this.transform.position = posY;

            if (dir <= 0)
            {
                float newX = this.transform.position.x + speed / 2;
                Vector3 posX = this.transform.position;
                float setX = posX.x = newX;
                Vector3 setPosX = this.transform.position = posX;
            }
            else
            {
                float newX = this.transform.position.x - speed / 2;
                Vector3 posX = this.transform.position;
                float setX = posX.x = newX;
                Vector3 setPosX = this.transform.position = posX;
                // On the leftward branch, 180 is written directly into the rotation quaternion's y
                // component on every step.
                int flipY = 180;
                Quaternion rot = this.transform.rotation;
                float setRotY = rot.y = flipY;
                Quaternion setRot = this.transform.rotation = rot;
            }

            yield return new WaitForSeconds(0.1f);
            i++;
        }

        Destroy(gameObject);
    }

    public void Main()
    {
    }
}
