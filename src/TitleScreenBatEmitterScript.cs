using UnityEngine;
using System.Collections;

[System.Serializable]
public class TitleScreenBatEmitterScript : MonoBehaviour
{
    public GameObject batObj;

    /// <summary>
    /// Drops bats for 551 rounds, three seconds apart: three bats when i % 6 is 1, otherwise one.
    /// </summary>
    public IEnumerator Start()
    {
        int i;
        float tmpX;
        i = 0;

        while (i <= 550)
        {
            if (i % 6 == 1)
            {
                // The integer overload of Random.Range excludes the max, so x is a whole number
                // from -12 to 21.
                tmpX = UnityEngine.Random.Range(-12, 22);
                Instantiate(batObj, new Vector3(tmpX, 19, -3), Quaternion.identity);

                tmpX = UnityEngine.Random.Range(-12, 22);
                Instantiate(batObj, new Vector3(tmpX, 19, -3), Quaternion.identity);

                tmpX = UnityEngine.Random.Range(-12, 22);
                Instantiate(batObj, new Vector3(tmpX, 19, -3), Quaternion.identity);
            }
            else
            {
                tmpX = UnityEngine.Random.Range(-12, 22);
                Instantiate(batObj, new Vector3(tmpX, 19, -3), Quaternion.identity);
            }

            yield return new WaitForSeconds(3);
            i++;
        }
    }

    /// <summary>
    /// The title's step on is lost from the game's code (only the profile select loads
    /// "ProfileSelect"); the title scene's own script takes it: B or Start opens the profile select.
    /// </summary>
    public void Update()
    {
        if (InControlMapper.GetButtonDown("B") || InControlMapper.GetButtonDown("Start"))
        {
            Application.LoadLevel("ProfileSelect");
        }
    }

    public void Main()
    {
    }
}
