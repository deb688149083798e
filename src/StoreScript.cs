/*
 * Runs a three-item shop that sells for gems and restocks from three preset price and item sets in
 * rotation. Child trigger colliders call IncomingColliderEvent and IncomingColliderExit through
 * SendMessageUpwards. Entering the main collider (type 0) greets once. Touching item 1–3 locks the
 * items and runs ValidatePurchase. Leaving the main collider restocks through SetupStoreItems and
 * unlocks the items two seconds later. The currentItem fields hold the active set's prices and
 * IDs, and ValidatePurchase gets them only as arguments. TypeTextEffect types the shop keeper's
 * lines one character at a time.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class StoreScript : MonoBehaviour
{
    public GameObject item1Txt;
    public GameObject item2Txt;
    public GameObject item3Txt;
    public GameObject item1SpriteObj;
    public GameObject item2SpriteObj;
    public GameObject item3SpriteObj;
    public tk2dSprite item1SpriteTexture;
    public tk2dSprite item2SpriteTexture;
    public tk2dSprite item3SpriteTexture;
    public tk2dSprite item1Sprite;
    public GameObject storeMainCollider;
    public GameObject shopKeeperTxt;
    public int item1_cycle1_Price;
    public int item1_cycle1_InventoryID;
    public int item2_cycle1_Price;
    public int item2_cycle1_InventoryID;
    public int item3_cycle1_Price;
    public int item3_cycle1_InventoryID;
    public int item1_cycle2_Price;
    public int item1_cycle2_InventoryID;
    public int item2_cycle2_Price;
    public int item2_cycle2_InventoryID;
    public int item3_cycle2_Price;
    public int item3_cycle2_InventoryID;
    public int item1_cycle3_Price;
    public int item1_cycle3_InventoryID;
    public int item2_cycle3_Price;
    public int item2_cycle3_InventoryID;
    public int item3_cycle3_Price;
    public int item3_cycle3_InventoryID;
    /// <summary>
    /// Which preset set (1–3) is on display; Start sets it to 0 so that the first SetupStoreItems
    /// call advances it to 1.
    /// </summary>
    public int cycleCount;
    public int currentItem1_Price;
    public int currentItem2_Price;
    public int currentItem3_Price;
    public int currentItem1_InventoryID;
    public int currentItem2_InventoryID;
    public int currentItem3_InventoryID;
    /// <summary>
    /// Set in Start and cleared on the first main-collider entry, so the entry greeting plays once;
    /// later greetings come from IncomingColliderExit.
    /// </summary>
    public bool StoreVisitJustStarted;
    public GameObject PoofObj;
    /// <summary>
    /// When set, SetupStoreItems pins cycleCount to 1, so the shop keeps offering the first set.
    /// </summary>
    public bool forceOneCycleShop;

    public StoreScript()
    {
    }

    public virtual void Start()
    {
        cycleCount = 0;
        // SetupStoreItems uses these cached sprites, so Start must fill them before it calls that
        // method.
        item1SpriteTexture = (tk2dSprite) item1SpriteObj.GetComponent(typeof(tk2dSprite));
        item2SpriteTexture = (tk2dSprite) item2SpriteObj.GetComponent(typeof(tk2dSprite));
        item3SpriteTexture = (tk2dSprite) item3SpriteObj.GetComponent(typeof(tk2dSprite));
        StoreVisitJustStarted = true;
        SetupStoreItems();
        return;
    }

    public virtual void SetupStoreItems()
    {
        // Advances and wraps the cycle 1→2→3→1; for example, cycleCount 3 becomes 4 and is then
        // reset to 1.
        cycleCount++;
        if (cycleCount > 3) cycleCount = 1;
        // Runs after the wrap so that it overrides whatever step was just taken.
        if (forceOneCycleShop) cycleCount = 1;
        // Shows the items again after a successful purchase has hidden them in ValidatePurchase.
        item1SpriteObj.GetComponent<Renderer>().enabled = true;
        item2SpriteObj.GetComponent<Renderer>().enabled = true;
        item3SpriteObj.GetComponent<Renderer>().enabled = true;
        // Each slot first gets sprite 10, and the chosen set's inventory ID replaces it at the end
        // of this method.
        item1SpriteTexture.SetSprite(10);
        item2SpriteTexture.SetSprite(10);
        item3SpriteTexture.SetSprite(10);

        // Copies the chosen set's prices into the labels and into the currentItem fields that
        // IncomingColliderEvent passes on to ValidatePurchase.
        if (cycleCount == 1)
        {
            ((TextMesh) item1Txt.GetComponent(typeof(TextMesh))).text = item1_cycle1_Price.ToString();
            ((TextMesh) item2Txt.GetComponent(typeof(TextMesh))).text = item2_cycle1_Price.ToString();
            ((TextMesh) item3Txt.GetComponent(typeof(TextMesh))).text = item3_cycle1_Price.ToString();
            currentItem1_Price = item1_cycle1_Price;
            currentItem2_Price = item2_cycle1_Price;
            currentItem3_Price = item3_cycle1_Price;
            currentItem1_InventoryID = item1_cycle1_InventoryID;
            currentItem2_InventoryID = item2_cycle1_InventoryID;
            currentItem3_InventoryID = item3_cycle1_InventoryID;
        }

        if (cycleCount == 2)
        {
            ((TextMesh) item1Txt.GetComponent(typeof(TextMesh))).text = item1_cycle2_Price.ToString();
            ((TextMesh) item2Txt.GetComponent(typeof(TextMesh))).text = item2_cycle2_Price.ToString();
            ((TextMesh) item3Txt.GetComponent(typeof(TextMesh))).text = item3_cycle2_Price.ToString();
            currentItem1_Price = item1_cycle2_Price;
            currentItem2_Price = item2_cycle2_Price;
            currentItem3_Price = item3_cycle2_Price;
            currentItem1_InventoryID = item1_cycle2_InventoryID;
            currentItem2_InventoryID = item2_cycle2_InventoryID;
            currentItem3_InventoryID = item3_cycle2_InventoryID;
        }

        if (cycleCount == 3)
        {
            ((TextMesh) item1Txt.GetComponent(typeof(TextMesh))).text = item1_cycle3_Price.ToString();
            ((TextMesh) item2Txt.GetComponent(typeof(TextMesh))).text = item2_cycle3_Price.ToString();
            ((TextMesh) item3Txt.GetComponent(typeof(TextMesh))).text = item3_cycle3_Price.ToString();
            currentItem1_Price = item1_cycle3_Price;
            currentItem2_Price = item2_cycle3_Price;
            currentItem3_Price = item3_cycle3_Price;
            currentItem1_InventoryID = item1_cycle3_InventoryID;
            currentItem2_InventoryID = item2_cycle3_InventoryID;
            currentItem3_InventoryID = item3_cycle3_InventoryID;
        }

        // The inventory ID also serves as the sprite ID for each slot.
        item1SpriteTexture.SetSprite(currentItem1_InventoryID);
        item2SpriteTexture.SetSprite(currentItem2_InventoryID);
        item3SpriteTexture.SetSprite(currentItem3_InventoryID);
        return;
    }

    /// <summary>
    /// Called through SendMessageUpwards with any colliderType, including an item's. Only leaving
    /// the main collider (type 0) counts; after a 2 second wait the shop restocks the next cycle
    /// and unlocks the items again.
    /// </summary>
    public virtual IEnumerator IncomingColliderExit(int colliderType)
    {
        if (colliderType != 0) yield break;
        yield return new WaitForSeconds(2f);
        // The restock and the unlock both wait for this point, so items locked by a touch stay
        // locked until the player leaves and 2 seconds pass.
        StartCoroutine(TypeTextEffect("WELCOME TO MY SHOP. \nSELECT AN ITEM"));
        SetupStoreItems();
        EnableItemColliders();
    }

    public virtual void IncomingColliderEvent(int colliderType)
    {
        // Only the first entry into the main collider greets; the item checks below run no matter
        // what this flag holds.
        if (colliderType == 0 && StoreVisitJustStarted)
        {
            StartCoroutine(TypeTextEffect("WELCOME TO MY SHOP. \nSELECT AN ITEM"));
            StoreVisitJustStarted = false;
        }

        if (colliderType == 1)
        {
            // Disabled at once so this item can't fire again before ValidatePurchase disables all
            // three.
            item1SpriteObj.GetComponent<Collider>().enabled = false;
            StartCoroutine(ValidatePurchase(1, currentItem1_Price, currentItem1_InventoryID));
        }

        if (colliderType == 2)
        {
            item2SpriteObj.GetComponent<Collider>().enabled = false;
            StartCoroutine(ValidatePurchase(2, currentItem2_Price, currentItem2_InventoryID));
        }

        if (colliderType == 3)
        {
            item3SpriteObj.GetComponent<Collider>().enabled = false;
            StartCoroutine(ValidatePurchase(3, currentItem3_Price, currentItem3_InventoryID));
        }
        return;
    }

    public virtual void EnableItemColliders()
    {
        item1SpriteObj.GetComponent<Collider>().enabled = true;
        item2SpriteObj.GetComponent<Collider>().enabled = true;
        item3SpriteObj.GetComponent<Collider>().enabled = true;
        return;
    }

    /// <summary>
    /// Grants the item if MainGameScript.gems covers itemPrice. IDs 4, 13, 5 and 20 each add one
    /// purple, red, blue or green key. ID 6 only takes the gems. Any other ID goes through
    /// PlayerScript.InsertInventory and is charged only if that call returns true. For example,
    /// price 5 with 3 gems takes the not-enough-money path, which unlocks the items after 1 second.
    /// Other failures leave them locked until IncomingColliderExit. On success, every slot is
    /// cleared and hidden, and a PoofObj appears at each slot other than storeItemNbr.
    /// </summary>
    public virtual IEnumerator ValidatePurchase(int storeItemNbr, int itemPrice, int itemInventoryID)
    {
        item1SpriteObj.GetComponent<Collider>().enabled = false;
        item2SpriteObj.GetComponent<Collider>().enabled = false;
        item3SpriteObj.GetComponent<Collider>().enabled = false;
        int playersAvailableBalance;
        // The balance is read once for the checks; each deduction below writes to
        // MainGameScript.gems directly.
        playersAvailableBalance = MainGameScript.gems;
        bool purchaseSuccessful = false;
        Debug.Log(RuntimeServices.op_Addition("Players Available Balance : ", playersAvailableBalance.ToString()));
        if (playersAvailableBalance >= itemPrice)
        {
            if (itemInventoryID == 4 || itemInventoryID == 5 || itemInventoryID == 13 || itemInventoryID == 14 || itemInventoryID == 20)
            {
                if (itemInventoryID == 4)
                {
                    PlayerScript.PurpleKeyCount++;
                    MainGameScript.RedrawHudText();
                    MainGameScript.gems -= itemPrice;
                    purchaseSuccessful = true;
                }

                if (itemInventoryID == 13)
                {
                    PlayerScript.RedKeyCount++;
                    MainGameScript.RedrawHudText();
                    MainGameScript.gems -= itemPrice;
                    purchaseSuccessful = true;
                }

                if (itemInventoryID == 5)
                {
                    PlayerScript.BlueKeyCount++;
                    MainGameScript.RedrawHudText();
                    MainGameScript.gems -= itemPrice;
                    purchaseSuccessful = true;
                }

                if (itemInventoryID == 20)
                {
                    PlayerScript.GreenKeyCount++;
                    MainGameScript.RedrawHudText();
                    MainGameScript.gems -= itemPrice;
                    purchaseSuccessful = true;
                }
            }
            else if (playersAvailableBalance >= itemPrice && itemInventoryID == 6)
            {
                MainGameScript.gems -= itemPrice;
                purchaseSuccessful = true;
            }
            else if (playersAvailableBalance >= itemPrice)
            {
                // Gems are taken only after InsertInventory reports room, so a full inventory
                // costs nothing.
                if (PlayerScript.InsertInventory(itemInventoryID))
                {
                    MainGameScript.gems -= itemPrice;
                    purchaseSuccessful = true;
                    Debug.Log("Players Bought Item : ");
                }
                else
                {
                    StartCoroutine(
                        TypeTextEffect("SORRY, YOU DO NOT HAVE ENOUGH\nROOM IN YOUR INVENTORY FOR THAT."));
                }
            }
        }
        else
        {
            StartCoroutine(TypeTextEffect("SORRY, YOU DO NOT HAVE\nENOUGH MONEY FOR THAT."));
            // The items can be touched again 1 second after the refusal.
            yield return new WaitForSeconds(1f);
            EnableItemColliders();
        }

        // Set only by a branch that has already deducted the price.
        if (purchaseSuccessful)
        {
            item1SpriteObj.GetComponent<Renderer>().enabled = false;
            item2SpriteObj.GetComponent<Renderer>().enabled = false;
            item3SpriteObj.GetComponent<Renderer>().enabled = false;
            ((TextMesh) item1Txt.GetComponent(typeof(TextMesh))).text = string.Empty;
            ((TextMesh) item2Txt.GetComponent(typeof(TextMesh))).text = string.Empty;
            ((TextMesh) item3Txt.GetComponent(typeof(TextMesh))).text = string.Empty;
            StartCoroutine(TypeTextEffect("THANK YOU, COME AGAIN."));
            if (storeItemNbr != 1)
            {
                UnityEngine.Object.Instantiate(PoofObj,
                    new Vector3(item1SpriteObj.transform.position.x, item1SpriteObj.transform.position.y,
                        item1SpriteObj.transform.position.z), Quaternion.identity);
            }

            if (storeItemNbr != 2)
            {
                UnityEngine.Object.Instantiate(PoofObj,
                    new Vector3(item2SpriteObj.transform.position.x, item2SpriteObj.transform.position.y,
                        item2SpriteObj.transform.position.z), Quaternion.identity);
            }

            if (storeItemNbr != 3)
            {
                UnityEngine.Object.Instantiate(PoofObj,
                    new Vector3(item3SpriteObj.transform.position.x, item3SpriteObj.transform.position.y,
                        item3SpriteObj.transform.position.z), Quaternion.identity);
            }

            // Redraws the HUD after the gem deduction; in the key branches the earlier redraw ran
            // before gems changed.
            MainGameScript.RedrawHudText();
        }
    }

    /// <summary>
    /// Reveals txtBlob one character every 0.03 s and plays a type sound at each step. i runs from
    /// 0 to Length inclusive, so a 10-character line takes 11 steps (about 0.33 s) and starts with
    /// an empty label. Calls that overlap all write to the same label.
    /// </summary>
    public virtual IEnumerator TypeTextEffect(string txtBlob)
    {
        int i;
        i = 0;
        while (i <= txtBlob.Length)
        {
            ((TextMesh) shopKeeperTxt.GetComponent(typeof(TextMesh))).text = txtBlob.Substring(0, i);
            MainGameScript.QueSound("TextType");
            yield return new WaitForSeconds(0.03f);
            i++;
        }
    }

    public virtual void Main()
    {
    }
}
