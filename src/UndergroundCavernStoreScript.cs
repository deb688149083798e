/*
 * Runs a three-slot shop. It shows each slot's price and sprite, reacts to collider events
 * identified by a number, takes gems from MainGameScript, hands the item to PlayerScript, and
 * types shopkeeper messages a few letters at a time. Start resets the visit and calls
 * SetupStoreItems, which copies the cycle-one prices and IDs into the current fields.
 * IncomingColliderEvent passes those current fields to ValidatePurchase. Item colliders are
 * switched off while a purchase is decided, and the shelf is rebuilt by IncomingColliderExit or by
 * the Start call that follows a sale. Every TypeTextEffect run shares typingInProgress, so only
 * one message types at a time.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang;
[System.Serializable]
public class UndergroundCavernStoreScript : MonoBehaviour {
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
	public int cycleCount;
	public int currentItem1_Price;
	public int currentItem2_Price;
	public int currentItem3_Price;
	public int currentItem1_InventoryID;
	public int currentItem2_InventoryID;
	public int currentItem3_InventoryID;
	public bool StoreVisitJustStarted;
	public GameObject PoofObj;
	public bool forceOneCycleShop;
	public GameObject item1InfoCollider;
	public GameObject item2InfoCollider;
	public string item1_desc;
	public string item2_desc;
	public bool typingInProgress;
	/// <summary>
	/// Caches the three sprite components before SetupStoreItems uses them, and sets
	/// StoreVisitJustStarted so the welcome message plays once per visit. SetupStoreItems does not
	/// read the descriptions, so they can be set after it.
	/// </summary>
	public virtual void Start () {
		cycleCount = 0;
		this.item1SpriteTexture = (tk2dSprite)item1SpriteObj.GetComponent(typeof(tk2dSprite));
		this.item2SpriteTexture = (tk2dSprite)item2SpriteObj.GetComponent(typeof(tk2dSprite));
		this.item3SpriteTexture = (tk2dSprite)item3SpriteObj.GetComponent(typeof(tk2dSprite));
		StoreVisitJustStarted = true;
		SetupStoreItems();
		this.item1_desc = "Use this Air Tank to breath \nunder water.  ";
		this.item2_desc = "Pineapple will restore your \nhealth by 1 unit. ";		
		this.typingInProgress = false;
	}
	/// <summary>
	/// Rebuilds the shelf from the cycle-one fields, then applies the sold-out override for the air
	/// tank. The sprites are first set to frame 10 and at the end set to the current inventory IDs,
	/// so each sprite frame index is the item's inventory ID. Only the first two item colliders are
	/// enabled here; EnableItemColliders enables all three.
	/// </summary>
	public virtual void SetupStoreItems () {
		// cycleCount is set to 1 just before the check below, so the cycle-one branch is always
		// taken.
		this.cycleCount = 1;

		item1SpriteObj.GetComponent<Renderer>().enabled = true;
		item2SpriteObj.GetComponent<Renderer>().enabled = true;
		item3SpriteObj.GetComponent<Renderer>().enabled = true;
		
		this.item1SpriteTexture.SetSprite(10);
		this.item2SpriteTexture.SetSprite(10);
		this.item3SpriteTexture.SetSprite(10);

		item1SpriteObj.GetComponent<Collider>().enabled = true;
		item2SpriteObj.GetComponent<Collider>().enabled = true;
		
		if (this.cycleCount == 1)
		{
			((TextMesh) item1Txt.GetComponent(typeof(TextMesh))).text = item1_cycle1_Price.ToString();
			((TextMesh) item2Txt.GetComponent(typeof(TextMesh))).text = item2_cycle1_Price.ToString();
			((TextMesh) item3Txt.GetComponent(typeof(TextMesh))).text = item3_cycle1_Price.ToString();
			this.currentItem1_Price = item1_cycle1_Price;
			this.currentItem2_Price = item2_cycle1_Price;
			this.currentItem3_Price = item3_cycle1_Price;
			this.currentItem1_InventoryID = item1_cycle1_InventoryID;
			this.currentItem2_InventoryID = item2_cycle1_InventoryID;
			this.currentItem3_InventoryID = item3_cycle1_InventoryID;
		}

		item1InfoCollider.GetComponent<Collider>().enabled = true;
		
		// Once PlayerScript.hasAirTank is set, slot 1 shows SOLD OUT and its price becomes
		// 99999999, so ValidatePurchase refuses it unless gems reach that amount. Its buy and info
		// colliders are also turned off.
		if (PlayerScript.hasAirTank)
		{
		    ((TextMesh) item1Txt.GetComponent(typeof(TextMesh))).text = "SOLD \nOUT";
		    this.currentItem1_Price = 99999999;
		    this.currentItem1_InventoryID = 10;
		    item1SpriteObj.GetComponent<Collider>().enabled = false;
		    item1InfoCollider.GetComponent<Collider>().enabled = false;
		}
		this.item1SpriteTexture.SetSprite(this.currentItem1_InventoryID);
		this.item2SpriteTexture.SetSprite(this.currentItem2_InventoryID);
		this.item3SpriteTexture.SetSprite(this.currentItem3_InventoryID);
	}
	
	/// <summary>
	/// Types an empty string to clear the shopkeeper text, which is skipped if another message is
	/// still typing. It then rebuilds the shelf and re-enables all three item colliders, undoing
	/// the locks set by IncomingColliderEvent and ValidatePurchase.
	/// </summary>
	public virtual void IncomingColliderExit (int colliderType) {
		this.StartCoroutine(TypeTextEffect(string.Empty));
		SetupStoreItems();
		EnableItemColliders();
		
	}
	
	
	/// <summary>
	/// colliderType picks the action: 0 greets once per visit, 1 to 3 buy the matching slot, and 4
	/// and 5 type the slot descriptions. Any other value does nothing.
	/// </summary>
	public virtual void IncomingColliderEvent (int colliderType) {
		if (colliderType == 0 && this.StoreVisitJustStarted)
		{
			this.StartCoroutine(TypeTextEffect("WELCOME TO MY SHOP. \nSELECT AN ITEM"));
		    this.StoreVisitJustStarted = false;
		}
		if(colliderType == 1)
		{
		    // The slot's collider is turned off before the coroutine starts, so repeated events on
		    // it cannot start a second purchase. ValidatePurchase then locks the other two slots
		    // as well.
		    item1SpriteObj.GetComponent<Collider>().enabled = false;
			this.StartCoroutine(ValidatePurchase(1,this.currentItem1_Price,this.currentItem1_InventoryID));
	    }
		if(colliderType == 2) 
		{
		    item2SpriteObj.GetComponent<Collider>().enabled = false;
			this.StartCoroutine(ValidatePurchase(2,this.currentItem2_Price,this.currentItem2_InventoryID));	
		}
		if(colliderType == 3)
		{
		    item3SpriteObj.GetComponent<Collider>().enabled = false;
			this.StartCoroutine(ValidatePurchase(3,this.currentItem3_Price,this.currentItem3_InventoryID));	
		}
		
		if(colliderType == 4)StartCoroutine(TypeTextEffect(this.item1_desc));
		if(colliderType == 5)StartCoroutine(TypeTextEffect(this.item2_desc));
	}
	
	public virtual void EnableItemColliders () {
	    item1SpriteObj.GetComponent<Collider>().enabled = true;
		item2SpriteObj.GetComponent<Collider>().enabled = true;	
		item3SpriteObj.GetComponent<Collider>().enabled = true;	
	}
	
	public virtual void SetDescCollidersVisibility (bool tmp) {
	    item1InfoCollider.GetComponent<Collider>().enabled = tmp;
		item2InfoCollider.GetComponent<Collider>().enabled = tmp;			
	}
	
	/// <summary>
	/// Decides a purchase against MainGameScript.gems, which is read once at the top. ID 70 grants
	/// the air tank, ID 71 restores health, and any other ID is charged only if
	/// PlayerScript.InsertInventory accepts it. For example, with 12 gems and a price of 5, a
	/// successful branch leaves 7 gems; with 4 gems no paying branch runs.
	/// </summary>
	public virtual IEnumerator ValidatePurchase (int storeItemNbr,int itemPrice,int itemInventoryID) {		
		item1SpriteObj.GetComponent<Collider>().enabled = false;
		item2SpriteObj.GetComponent<Collider>().enabled = false;
		item3SpriteObj.GetComponent<Collider>().enabled = false;
		int playersAvailableBalance = 0;
		playersAvailableBalance = MainGameScript.gems;
		Debug.Log("Players Available Balance : " + playersAvailableBalance);
		bool purchaseSuccessful = false;
		if(playersAvailableBalance >= itemPrice 
		   && itemInventoryID == 70) 
		{
			//AIR TANK - ITEM TYPE 70
			MainGameScript.gems -= itemPrice;
			purchaseSuccessful = true;
            PlayerScript._itemCollected = "air tank";
			StartCoroutine(PlayerScript.ReceivedPowerUp(70));
			PlayerScript.hasAirTank = true;
			SetDescCollidersVisibility (false);
		}
		else if(playersAvailableBalance >= itemPrice 
				&& itemInventoryID == 71) 
		{
			//HEALTH - ITEM TYPE 71
			MainGameScript.gems -= itemPrice;
			purchaseSuccessful = true;
			PlayerScript.ChangePlayerHealth(-1);
			MainGameScript.NewFloatingText("+1 HEALTH", GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.x,GameObject.FindGameObjectWithTag("PlayerSprite").transform.position.y);
			//replenish health			
		}
		else if(playersAvailableBalance >= itemPrice)
		{
			//make sure the Players Inventory has enouph space, if so
			if(PlayerScript.InsertInventory(itemInventoryID) == true)
			{
				// Gems are taken only after InsertInventory succeeds. If it fails, nothing is
				// charged and the item colliders stay off until IncomingColliderExit calls
				// EnableItemColliders.
				MainGameScript.gems -= itemPrice;
				purchaseSuccessful = true;				
				Debug.Log("Players Bought Item : ");		
			}
			else 
			{
				//players bank will not be effected because there's no inventory space to store it.
				StartCoroutine(this.TypeTextEffect("SORRY, YOU DO NOT HAVE ENOUGH\nROOM IN YOUR INVENTORY FOR THAT."));
			}
		}	
		else 
		{
			StartCoroutine(TypeTextEffect("SORRY, YOU DO NOT HAVE\nENOUGH MONEY FOR THAT."));
			// The one-second wait lets the refusal start typing before the slots can be clicked
			// again.
			yield return new WaitForSeconds(1.0f);
			EnableItemColliders();
		}
		
		if (purchaseSuccessful == true)
		{
			// On a sale all three slots are emptied, and a poof spawns at every slot except the
			// one bought; for storeItemNbr 2, poofs appear at slots 1 and 3.
			item1SpriteObj.GetComponent<Renderer>().enabled = false;
			item2SpriteObj.GetComponent<Renderer>().enabled = false;
			item3SpriteObj.GetComponent<Renderer>().enabled = false;
			
			((TextMesh) item1Txt.GetComponent(typeof(TextMesh))).text = string.Empty;
			((TextMesh) item2Txt.GetComponent(typeof(TextMesh))).text = string.Empty;
			((TextMesh) item3Txt.GetComponent(typeof(TextMesh))).text = string.Empty;
			StartCoroutine(TypeTextEffect("THANK YOU, COME AGAIN."));
			
			if(storeItemNbr != 1) Instantiate(PoofObj, new Vector3(this.item1SpriteObj.transform.position.x, this.item1SpriteObj.transform.position.y, this.item1SpriteObj.transform.position.z), Quaternion.identity);
			if(storeItemNbr != 2) Instantiate(PoofObj, new Vector3(this.item2SpriteObj.transform.position.x, this.item2SpriteObj.transform.position.y, this.item2SpriteObj.transform.position.z), Quaternion.identity);
			if(storeItemNbr != 3) Instantiate(PoofObj, new Vector3(this.item3SpriteObj.transform.position.x, this.item3SpriteObj.transform.position.y, this.item3SpriteObj.transform.position.z), Quaternion.identity);
			// The HUD is redrawn because the gem count changed above.
			MainGameScript.RedrawHudText();
			SetDescCollidersVisibility (false);
			// After seven seconds Start runs again. The shelf is rebuilt, a bought air tank now
			// shows SOLD OUT, and StoreVisitJustStarted is set again so the welcome can replay.
			yield return new WaitForSeconds(7);
			Start();
		
		}
	}
	
	/// <summary>
	/// Shows txtBlob one more character per step and pauses 0.01 seconds after every third step.
	/// The loop runs up to txtBlob.Length inclusive, so the last step shows the whole string; a
	/// 10-character message takes 11 steps with pauses after steps 3, 6 and 9. A request is
	/// dropped, not queued, while typingInProgress is set or when the shopkeeper already shows the
	/// same text.
	/// </summary>
	public virtual IEnumerator TypeTextEffect (string txtBlob) {
		int typingCounter = 0;
		if (this.typingInProgress == false && txtBlob != ((TextMesh) shopKeeperTxt.GetComponent(typeof(TextMesh))).text)
		{
			for(int i = 0; i <= txtBlob.Length; i++)
			{
				typingCounter++;
				// StartCoroutine runs this body at once up to its first yield, so the flag is
				// already set when a second call in the same frame checks it.
				this.typingInProgress = true;
				((TextMesh) shopKeeperTxt.GetComponent(typeof(TextMesh))).text = txtBlob.Substring(0,i);
				if (typingCounter >= 3)
				{
				    yield return new WaitForSeconds(0.01f);
					typingCounter = 0;
				}
			}
		    // The flag stays set for another 0.25 seconds, so a message requested just after one
		    // finishes is also dropped.
		    yield return new WaitForSeconds(0.25f);
			this.typingInProgress = false;
		}
	}
	
	
	public virtual void  Main (){
		
	}
}
