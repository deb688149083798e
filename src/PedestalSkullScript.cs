/*
 * Skull version of the pedestal sequence, run as the sinkPedestal coroutine. The skull pedestal
 * sinks and its sprite shows the skull. After 2.75 seconds the sprite is emptied, the skull
 * stalactite rises, the player's collected item is cleared and this object is destroyed. No player
 * item flag is reset here, unlike the emerald pedestal.
 */
using LanteNiaIsland;
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class PedestalSkullScript : MonoBehaviour
{
    public string currState;
    public tk2dSprite pedestalItemTexture;
    public Transform pedestal;
    public int pointsAward;

    public PedestalSkullScript()
    {
    }

    public virtual void Start()
    {
        pointsAward = 100;
        currState = "idle";
    }

    public virtual void Update()
    {
        // Same pinning as the emerald pedestal: z goes back to -0.3 every frame.
        float num = -0.3f;
        Vector3 vector = transform.position;
        float num2 = vector.z = num;
        Vector3 vector3 = transform.position = vector;
    }

    public virtual IEnumerator sinkPedestal()
    {
        GameObject.FindGameObjectWithTag("PedestalSkullPrefab").GetComponent<Animation>().Play("sink");
        pedestalItemTexture = (tk2dSprite)GameObject.FindGameObjectWithTag("PedestalItemSkull").GetComponent(typeof(tk2dSprite));
        pedestalItemTexture.SetSprite("item2_skull");
        MainGameScript.QueSound("rumble");

        // The sink animation and first rumble get 2.75 seconds; only then is the item emptied and
        // the second rumble queued.
        yield return new WaitForSeconds(2.75f);
        pedestalItemTexture = (tk2dSprite)GameObject.FindGameObjectWithTag("PedestalItemSkull").GetComponent(typeof(tk2dSprite));
        pedestalItemTexture.SetSprite("item_empty");

        GameObject.FindGameObjectWithTag("StalactiteSkullPrefab").GetComponent<Animation>().Play("RiseAnimation");
        MainGameScript.QueSound("rumble");

        PlayerScript.SetPlayerCollectedItem("empty");
        UnityEngine.Object.Destroy(gameObject);
    }

    public virtual void Main()
    {
    }
}
