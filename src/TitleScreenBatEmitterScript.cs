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

    public void Main()
    {
    }
}
