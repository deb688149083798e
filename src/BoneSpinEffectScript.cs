/*
 * Moves a spawned bone piece along a frame-stepped arc and can drop two small fires shortly after
 * it appears. Start picks a horizontal direction and the starting offsets. Update then applies
 * those offsets and decays them each frame while the game is not paused.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class BoneSpinEffectScript : MonoBehaviour
{
    public int Xdirection;
    public float Yoffset;
    public float Xoffset;
    public bool DropFire;
    public GameObject smallFireObj;
    public virtual IEnumerator Start()
    {
        Yoffset = 0.15f;
        Xoffset = 0;
        // The int overload excludes 4, so tmp is 1, 2 or 3. That gives one chance in three to go
        // right and two to go left.
        int tmp = Random.Range(1, 4);
        if (tmp <= 1)
        {
            Xdirection = 1;
            Xoffset = 0.15f;
        }
        else
        {
            Xdirection = -1;
            Xoffset = -0.15f;
        }
        if (DropFire)
        {
            yield return new WaitForSeconds(0.15f);
            // The fires appear 0.5 above the piece at z = 1, 0.15 and 0.4 seconds after Start
            // begins.
            Object.Instantiate(smallFireObj, new Vector3(transform.position.x, transform.position.y + 0.5f, 1), Quaternion.identity);
            yield return new WaitForSeconds(0.25f);
            Object.Instantiate(smallFireObj, new Vector3(transform.position.x, transform.position.y + 0.5f, 1), Quaternion.identity);
        }
    }
    public virtual void Update()
    {
        // A time scale at or below 0.1 is treated as paused, and the piece stays where it is.
        if (Time.timeScale > 0.1f)
        {
            float i = transform.position.y + Yoffset;
            Vector3 tmp = (transform.position);
            tmp.y = i;
            (transform).position = (tmp);
            // The rise shrinks by 0.005 per frame, so 0.15 reaches zero after 30 frames and the
            // piece falls after that. Speed is per frame, not per second.
            Yoffset -= 0.005f;
            if (Xdirection == 1)
            {
                // The horizontal drift shrinks by 0.001 per frame toward zero, reaches it after
                // 150 frames and then reverses.
                Xoffset -= 0.001f;
            }
            else
            {
                Xoffset += 0.001f;
            }
            float i2 = transform.position.x + Xoffset;
            Vector3 tmp2 = (transform.position);
            tmp2.x = i2;
            (transform).position = (tmp2);
        }
    }
    public virtual void Main()
    {
    }
}
