/*
 * A trigger that, when the player sprite stays inside it, spawns the sun boss at a fixed position,
 * plays its moon appearance, freezes the player and queues dialogue 72.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SunStartTriggerScript : MonoBehaviour
{
    GameObject sunGodPrefab;

    public void Start()
    {
        sunGodPrefab = (UnityEngine.GameObject) Resources.Load("SunGodPrefab", typeof(GameObject));
    }

    public IEnumerator CreateSun()
    {
        // Disabling the collider first stops later OnTriggerStay calls from spawning more suns.
        GetComponent<Collider>().enabled = false;
        GameObject sunGodObj = null;
        sunGodObj = UnityEngine.Object.Instantiate(sunGodPrefab, new Vector3(14.22f, 18.28f, 4), Quaternion.identity) as GameObject;
        sunGodObj.SendMessage("AppearFromMoonSeq", 1);
        PlayerScript.SetPlayerMovement(false);
        yield return new WaitForSeconds(2.25f);
        DialogueScript.QueD(72);
    }

    public void OnTriggerStay(Collider other)
    {
        if (other.tag == "PlayerSprite")
            StartCoroutine(CreateSun());
    }

    public void Main()
    {
    }
}
