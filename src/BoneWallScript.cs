/*
 * Runs a locked wall that the player breaks open with the matching key, and remembers per profile
 * whether it is broken. Start waits 0.25 seconds, builds a save key from the profile index and a
 * position-based item id, and reads the wall's visibility from player prefs. OnTriggerEnter either
 * starts DestroyAnimation or shows a "need key" message. DestroyAnimation shakes the wall, throws
 * tinted bone pieces, hides the wall and records it as collected. Update hides the renderer and
 * collider once isVisible is false and advances HitCounterTimer, the message cooldown shared with
 * OnTriggerEnter.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class BoneWallScript : MonoBehaviour
{
    /// <summary>
    /// Checked against the player's keys; holding the silver key opens the wall without it.
    /// </summary>
    public int InventoryIdNbrNeeded;
    /// <summary>
    /// A value of 0 means idle. Any positive value counts up each frame and is reset after passing
    /// 100, so the message cannot slide in again for about 100 frames after a touch.
    /// </summary>
    public int HitCounterTimer;
    public GameObject Poof;
    public string MapSaveItemID;
    public bool isVisible;
    public GameObject BoneSpinEffectPrefab;
    public float BoneSpinYOffset;
    /// <summary>
    /// Passed to KeyUnlockSeq and used to tint the bone pieces. Only "red", "blue", "green" and
    /// "purple" change the tint; any other value leaves the prefab's colour.
    /// </summary>
    public string BoneWallColor;
    public bool allowTouch;
    public bool hiddenStateIsSet;
    public bool readyToAllowUpdate;
    public string tmpStr;
    public virtual IEnumerator Start()
    {
        readyToAllowUpdate = false;
        yield return new WaitForSeconds(0.25f);
        // Renderer and collider are switched on here even for a broken wall. Update hides them
        // again on its next frame once isVisible is false.
        GetComponent<Renderer>().enabled = true;
        GetComponent<Collider>().enabled = true;
        hiddenStateIsSet = false;
        HitCounterTimer = 0;
        // The int cast truncates the position toward zero, so walls at x = 3.2 and x = 3.9 get the
        // same x in their id.
        MapSaveItemID = MainGameScript.AssignMapSaveItemIdByPosition("BoneWall", (int)transform.position.x, (int)transform.position.y);
        isVisible = true;
        allowTouch = true;
        string tmpValue = null;
        // For example, profile 0 with item id X gives the key "0_X", so each profile keeps its own
        // state for the same wall.
        tmpStr = (System.Convert.ToString(MainGameScript.CurrentProfileIndex) + "_") + MapSaveItemID;
        tmpValue = PlayerPrefs.GetString(tmpStr);
        // A key that was never written reads back as an empty string, so a new wall starts
        // visible. Any stored value other than "True" hides it.
        if (tmpValue == string.Empty || tmpValue == "True")
        {
            isVisible = true;
        }
        else
        {
            isVisible = false;
        }
        readyToAllowUpdate = true;
    }
    public virtual void Update()
    {
        if (HitCounterTimer > 0)
        {
            HitCounterTimer++;
        }
        // A timer started at 1 reaches 101 after 100 more frames and is set back to 0 here.
        if (HitCounterTimer > 100)
        {
            HitCounterTimer = 0;
        }
        if (!isVisible && !hiddenStateIsSet)
        {
            // This flag makes the hiding run once. Nothing shown clears it, so the wall stays
            // hidden for the life of this object.
            hiddenStateIsSet = true;
            GetComponent<Renderer>().enabled = false;
            GetComponent<Collider>().enabled = false;
        }
        if (isVisible)
        {
            // Only a visible wall is pinned at z = -0.25, so after the break the z of 1000 set by
            // DestroyAnimation stays.
            float i = -0.25f;
            Vector3 tmp = (transform.position);
            tmp.z = i;
            (transform).position = (tmp);
        }
    }
    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
        if ((other.tag == "PlayerSprite") || (other.tag == "PlayerFootCollider"))
        {
            if (allowTouch)
            {
                if (PlayerScript.DoesPlayerHaveKey(InventoryIdNbrNeeded) || PlayerScript.hasSilverKey)
                {
                    // allowTouch is cleared before the animation starts, so any later contact
                    // while it runs is ignored.
                    allowTouch = false;
                    HitCounterTimer = 1;
                    StartCoroutine(DestroyAnimation());
                }
                else
                {
                    ((GameObject.FindWithTag("MessageTxt") as GameObject).GetComponent(typeof(TextMesh)) as TextMesh).text = "Need key to open.";
                    // The text is set on every keyless touch, but the message slides in only when
                    // it is not already playing and the cooldown is idle.
                    if ((!(GameObject.FindGameObjectWithTag("HUD") as GameObject).GetComponent<Animation>().IsPlaying("MessageSlideAnimation")) && HitCounterTimer == 0)
                    {
                        (GameObject.FindGameObjectWithTag("HUD") as GameObject).GetComponent<Animation>().PlayQueued("MessageSlideAnimation");
                        MainGameScript.QueSound("SndBadEvent");
                    }
                    // Each new keyless contact restarts the cooldown at 1, even if it was already
                    // counting.
                    HitCounterTimer = 1;
                    yield return new WaitForSeconds(1);
                }
            }
        }
    }
    public virtual IEnumerator DestroyAnimation()
    {
        PlayerScript.KeyUnlockSeq(BoneWallColor, transform.position);
        yield return new WaitForSeconds(0.5f);
        MainGameScript.QueSound("bonewallbreak");
        int i = default(int);
        // Runs 11 times, for i from 0 through 10. Each pass dips the wall 0.125 and back with two
        // 0.03-second waits and throws one bone piece, so the shake lasts about 0.66 seconds plus
        // frame time.
        for (i = 0; i <= 10; i++)
        {
            float j = transform.position.y - 0.125f;
            Vector3 k = (transform.position);
            k.y = j;
            (transform).position = (k);
            yield return new WaitForSeconds(0.03f);
            j = transform.position.y + 0.125f;
            k = (transform.position);
            k.y = j;
            (transform).position = (k);
            yield return new WaitForSeconds(0.03f);
            // The int overload excludes 2, so the piece starts 2, 1 or 0 below the wall's centre,
            // or 1 above it.
            BoneSpinYOffset = Random.Range(-2, 2);
            GameObject boneSpinEffectObj = null;
            boneSpinEffectObj = ((GameObject)(Object.Instantiate(BoneSpinEffectPrefab, new Vector3(transform.position.x, transform.position.y + BoneSpinYOffset, transform.position.z), Quaternion.identity)) as GameObject);
            if ((BoneWallColor == "red"))
            {
                float j2 = 1f;
                Color k2 = (boneSpinEffectObj.GetComponentInChildren<tk2dSprite>()).color;
                k2.r = j2;
                (boneSpinEffectObj.GetComponentInChildren<tk2dSprite>()).color = k2;
                j2 = 0;
                k2 = (boneSpinEffectObj.GetComponentInChildren<tk2dSprite>()).color;
                k2.g = j2;
                (boneSpinEffectObj.GetComponentInChildren<tk2dSprite>()).color = k2;
                j2 = 0;
                k2 = (boneSpinEffectObj.GetComponentInChildren<tk2dSprite>()).color;
                k2.b = j2;
                (boneSpinEffectObj.GetComponentInChildren<tk2dSprite>()).color = k2;
            }
            if ((BoneWallColor == "blue"))
            {
                float j3 = 0;
                Color k3 = (boneSpinEffectObj.GetComponentInChildren<tk2dSprite>()).color;
                k3.r = j3;
                (boneSpinEffectObj.GetComponentInChildren<tk2dSprite>()).color = k3;
                j3 = 0;
                k3 = (boneSpinEffectObj.GetComponentInChildren<tk2dSprite>()).color;
                k3.g = j3;
                (boneSpinEffectObj.GetComponentInChildren<tk2dSprite>()).color = k3;
                j3 = 1f;
                k3 = (boneSpinEffectObj.GetComponentInChildren<tk2dSprite>()).color;
                k3.b = j3;
                (boneSpinEffectObj.GetComponentInChildren<tk2dSprite>()).color = k3;
            }
            if ((BoneWallColor == "green"))
            {
                float j4 = 0;
                Color k4 = (boneSpinEffectObj.GetComponentInChildren<tk2dSprite>()).color;
                k4.r = j4;
                (boneSpinEffectObj.GetComponentInChildren<tk2dSprite>()).color = k4;
                j4 = 1f;
                k4 = (boneSpinEffectObj.GetComponentInChildren<tk2dSprite>()).color;
                k4.g = j4;
                (boneSpinEffectObj.GetComponentInChildren<tk2dSprite>()).color = k4;
                j4 = 0;
                k4 = (boneSpinEffectObj.GetComponentInChildren<tk2dSprite>()).color;
                k4.b = j4;
                (boneSpinEffectObj.GetComponentInChildren<tk2dSprite>()).color = k4;
            }
            if ((BoneWallColor == "purple"))
            {
                float j5 = 1f;
                Color k5 = (boneSpinEffectObj.GetComponentInChildren<tk2dSprite>()).color;
                k5.r = j5;
                (boneSpinEffectObj.GetComponentInChildren<tk2dSprite>()).color = k5;
                j5 = 0;
                k5 = (boneSpinEffectObj.GetComponentInChildren<tk2dSprite>()).color;
                k5.g = j5;
                (boneSpinEffectObj.GetComponentInChildren<tk2dSprite>()).color = k5;
                j5 = 1f;
                k5 = (boneSpinEffectObj.GetComponentInChildren<tk2dSprite>()).color;
                k5.b = j5;
                (boneSpinEffectObj.GetComponentInChildren<tk2dSprite>()).color = k5;
            }
        }
        // The wall is hidden and made untouchable, but the object itself is kept.
        GetComponent<Renderer>().enabled = false;
        GetComponent<Collider>().enabled = false;
        Object.Instantiate(Poof, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
        // The wall is saved as broken for this profile until its level is reverted.
        MainGameScript.SetMapSaveItemCollected(MapSaveItemID);
        isVisible = false;
        // After 2 seconds the wall is moved to z = 1000 instead of being destroyed.
        yield return new WaitForSeconds(2);
        int i2 = 1000;
        Vector3 tmp = (transform.position);
        tmp.z = i2;
        (transform).position = (tmp);
    }
    public virtual void Main()
    {
    }
}
