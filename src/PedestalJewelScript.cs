/*
 * Drives the emerald pedestal. Each frame its z is pinned. When the player touches it while
 * holding the emerald, a timed sequence starts: the pedestal sinks and its item sprite shows the
 * green gem. After 2.75 seconds the sprite is emptied, the emerald stalactite rises, and the
 * player's emerald flag and collected item are cleared. Then this object is destroyed. Every scene
 * object is found by tag at the moment of use, so those tagged objects must exist then.
 */
using LanteNiaIsland;

using Boo.Lang.Runtime;
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class PedestalJewelScript : MonoBehaviour
{
    public string currState;
    public tk2dSprite pedestalItemTexture;
    public Transform pedestal;

    public PedestalJewelScript()
    {
    }

    public virtual void Start()
    {
        currState = "idle";
    }

    public virtual void Update()
    {
        // Resets z to -0.3 every frame, whatever moved it, while x and y are left alone.
        float num = -0.3f;
        Vector3 vector = transform.position;
        float num2 = vector.z = num;
        Vector3 vector3 = transform.position = vector;
    }

    public virtual IEnumerator sinkPedestal()
    {
        GameObject.FindGameObjectWithTag("PedestalEmeraldPrefab").GetComponent<Animation>().Play("sink");
        pedestalItemTexture = (tk2dSprite)GameObject.FindGameObjectWithTag("PedestalItemEmerald").GetComponent(typeof(tk2dSprite));
        pedestalItemTexture.SetSprite("item3_green_gem");
        MainGameScript.QueSound("rumble");

        yield return new WaitForSeconds(2.75f);
        pedestalItemTexture = (tk2dSprite)GameObject.FindGameObjectWithTag("PedestalItemEmerald").GetComponent(typeof(tk2dSprite));
        pedestalItemTexture.SetSprite("item_empty");

        GameObject.FindGameObjectWithTag("StalactiteEmeraldPrefab").GetComponent<Animation>().Play("RiseAnimation");
        MainGameScript.QueSound("rumble");
        PlayerScript._hasItemEmerald = false;
        PlayerScript.SetPlayerCollectedItem("empty");

        // Destroying the object also stops this coroutine, since it runs on this component.
        UnityEngine.Object.Destroy(gameObject);
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        Debug.Log(RuntimeServices.op_Addition("Touched PedestalEmeraldPrefab : ", collision.transform.tag));

        // Either the sprite or the controller tag counts, and without the emerald the touch does
        // nothing. The emerald flag is only cleared after the 2.75 second wait, so a second touch
        // within that window starts another sequence.
        if (collision.transform.tag == "PlayerSprite" || collision.transform.tag == "PlayerController")
            if (PlayerScript._hasItemEmerald)
            {
                currState = "sink";
                Debug.Log(RuntimeServices.op_Addition("...Touched PedestalEmeraldPrefab : ", collision.transform.tag));

                StartCoroutine(sinkPedestal());
            }
    }

    public virtual void Main()
    {
    }
}
