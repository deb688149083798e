/*
 * Runs a two-slot in-game shop that shows priced items on sprites, types shopkeeper lines into a
 * text mesh and charges gems from MainGameScript when an item is touched. Trigger objects call
 * IncomingColliderEvent and IncomingColliderExit with a type code. Entry greets and reveals stock
 * through EnableAll, touches start ValidatePurchase, and leaving rebuilds stock with
 * SetupStoreItems and hides it with DisableAll. The isTopStore and isPotionStore flags choose
 * which stock rules apply. The slot state is shared by all methods: the cycle1 fields are base
 * values and the current fields are what a purchase actually charges and grants.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class MiniStoreScript : MonoBehaviour
{
	public GameObject item1Txt;

	public GameObject item2Txt;

	public GameObject item1SpriteObj;

	public GameObject item2SpriteObj;

	/// <summary>
	/// Filled in Start from item1SpriteObj and item2SpriteObj. Every later SetSprite call goes
	/// through these two fields, so Start must run before any setup method.
	/// </summary>
	public tk2dSprite item1SpriteTexture;

	public tk2dSprite item2SpriteTexture;

	public tk2dSprite item1Sprite;

	public GameObject storeMainCollider;

	public GameObject shopKeeperTxt;

	public int item1_cycle1_Price;

	public int item1_cycle1_InventoryID;

	public int item2_cycle1_Price;

	public int item2_cycle1_InventoryID;

	public string item1_desc;

	public string item2_desc;

	public GameObject item1_descCollider;

	public GameObject item2_descCollider;

	/// <summary>
	/// Only ever set to 1 here. SetupStoreItems copies the cycle1 prices and IDs into the current
	/// fields only when it equals 1.
	/// </summary>
	public int cycleCount;

	public int currentItem1_Price;

	public int currentItem2_Price;

	public int currentItem1_InventoryID;

	public int currentItem2_InventoryID;

	/// <summary>
	/// Lets the greeting and EnableAll run once per visit. It is cleared on entry and set again by
	/// DisableAll.
	/// </summary>
	public bool StoreVisitJustStarted;

	public GameObject PoofObj;

	/// <summary>
	/// Guards TypeTextEffect so that only one typing run writes to the shopkeeper text at a time.
	/// </summary>
	public bool typingInProgress;

	public bool isTopStore;

	public bool isPotionStore;

	public bool inventoryIsFullError;

	/// <summary>
	/// Picks which key the top store offers next. It goes 1, 2, 3 and then back to 1 on each
	/// SetupStoreItems call.
	/// </summary>
	public int keyCycle;

	/// <summary>
	/// Count of successful purchases kept in PlayerPrefs under the profile's "_keysPurchased" key.
	/// It raises the top store's key price by 500 per purchase.
	/// </summary>
	public int keyPriceMultiplier;

	/// <summary>
	/// Runs as a coroutine. The sprite components are cached first because SetupStoreItems uses
	/// them. After a 3 second delay the stock is built and then hidden until the player enters.
	/// </summary>
	public virtual IEnumerator Start()
	{
		cycleCount = 1;
		keyCycle = 1;
		typingInProgress = false;
		inventoryIsFullError = false;
		item1SpriteTexture = (tk2dSprite)item1SpriteObj.GetComponent(typeof(tk2dSprite));
		item2SpriteTexture = (tk2dSprite)item2SpriteObj.GetComponent(typeof(tk2dSprite));
		StoreVisitJustStarted = true;
		yield return new WaitForSeconds((float)3);
		SetupStoreItems();
		DisableAll();
	}

	/// <summary>
	/// Rebuilds both slots from scratch. Sprite 10 is shown first as a placeholder, then the real
	/// IDs are applied at the end after any store-specific overrides.
	/// </summary>
	public virtual void SetupStoreItems()
	{
		item1SpriteObj.GetComponent<Renderer>().enabled = true;
		item2SpriteObj.GetComponent<Renderer>().enabled = true;
		item1SpriteTexture.SetSprite(10);
		item2SpriteTexture.SetSprite(10);
		item1_desc = "Papaya seeds.  They make \na great snack for feathered \nfriends.";
		item2_desc = "A traditional Mayan meal,\nperfect for increasing ones \nhealth meter by 1 unit. ";
		if (isTopStore)
		{
			Debug.Log(RuntimeServices.op_Addition("KeyCycle : ", keyCycle.ToString()));
			item1_desc = "Extra keys for sale.  Prices \ngo up with each purchase, \nso you better choose wisly! ";
			// A stored value of zero or less gives the base price. For example, 2 stored purchases
			// give 2500 + 2 * 500 = 3500 gems.
			keyPriceMultiplier = PlayerPrefs.GetInt(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_keysPurchased"));
			if (keyPriceMultiplier <= 0)
			{
				keyPriceMultiplier = 0;
			}
			// Each call advances keyCycle, so successive setups offer ID 20, then 5, then 13, then
			// 20 again. Any value outside 1 to 3 falls back to 20.
			if (keyCycle == 1)
			{
				item1_cycle1_InventoryID = 20;
			}
			else if (keyCycle == 2)
			{
				item1_cycle1_InventoryID = 5;
			}
			else if (keyCycle == 3)
			{
				item1_cycle1_InventoryID = 13;
			}
			else
			{
				item1_cycle1_InventoryID = 20;
			}
			item1_cycle1_Price = 2500;
			item1_cycle1_Price += keyPriceMultiplier * 500;
			keyCycle++;
			if (keyCycle > 3)
			{
				keyCycle = 1;
			}
		}
		// Copies the cycle1 base values into the current fields that ValidatePurchase charges. If
		// this were skipped, a purchase would use stale prices and IDs.
		if (cycleCount == 1)
		{
			((TextMesh)item1Txt.GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition(string.Empty, item1_cycle1_Price.ToString());
			((TextMesh)item2Txt.GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition(string.Empty, item2_cycle1_Price.ToString());
			currentItem1_Price = item1_cycle1_Price;
			currentItem2_Price = item2_cycle1_Price;
			currentItem1_InventoryID = item1_cycle1_InventoryID;
			currentItem2_InventoryID = item2_cycle1_InventoryID;
		}
		Debug.Log(RuntimeServices.op_Addition("currentItem2_InventoryID : ", currentItem2_InventoryID.ToString()));
		// The potion store overrides the prices, IDs and descriptions set above before the final
		// SetSprite calls.
		if (isPotionStore)
		{
			SetPotionStoreUp();
		}
		item1SpriteTexture.SetSprite(currentItem1_InventoryID);
		item2SpriteTexture.SetSprite(currentItem2_InventoryID);
	}

	/// <summary>
	/// Sets the potion store's fixed stock of ID 18 for 300 gems and ID 21 for 750 gems. It writes
	/// labels and current prices and turns both item sprites and colliders back on. Both EnableAll
	/// and SetupStoreItems call it last, so it wins over their other rules.
	/// </summary>
	public virtual void SetPotionStoreUp()
	{
		item1_cycle1_Price = 300;
		item2_cycle1_Price = 750;
		currentItem1_InventoryID = 18;
		currentItem2_InventoryID = 21;
		item1_cycle1_InventoryID = 18;
		currentItem1_InventoryID = 18;
		item1SpriteTexture.SetSprite(currentItem1_InventoryID);
		item2SpriteTexture.SetSprite(currentItem2_InventoryID);
		item1_desc = "Use Green Elixir \nfor replenishing 1 \nlife unit.";
		item2_desc = "Yellow Elixir will \nrefill your life \nmeter.";
		((TextMesh)item1Txt.GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition(string.Empty, item1_cycle1_Price.ToString());
		((TextMesh)item2Txt.GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition(string.Empty, item2_cycle1_Price.ToString());
		currentItem1_Price = item1_cycle1_Price;
		currentItem2_Price = item2_cycle1_Price;
		currentItem1_InventoryID = item1_cycle1_InventoryID;
		currentItem2_InventoryID = item2_cycle1_InventoryID;
		item1SpriteObj.GetComponent<Renderer>().enabled = true;
		item2SpriteObj.GetComponent<Renderer>().enabled = true;
		item1SpriteObj.GetComponent<Collider>().enabled = true;
		item2SpriteObj.GetComponent<Collider>().enabled = true;
	}

	/// <summary>
	/// Only type 0, the store area, is handled. After one second the shopkeeper text is cleared to
	/// a single space, stock is rebuilt and everything is hidden, and DisableAll re-arms the
	/// greeting for the next entry.
	/// </summary>
	public virtual IEnumerator IncomingColliderExit(int colliderType)
	{
		if (colliderType == 0)
		{
			yield return new WaitForSeconds(1f);
			StartCoroutine(TypeTextEffect(" "));
			SetupStoreItems();
			EnableItemColliders();
			DisableAll();
		}
	}

	/// <summary>
	/// Type 0 is entering the store, 1 and 2 are touching an item, and 4 and 5 are touching a
	/// description. Other values do nothing.
	/// </summary>
	public virtual void IncomingColliderEvent(int colliderType)
	{
		if (colliderType == 0)
		{
			if (StoreVisitJustStarted)
			{
				// The greeting depends on the store kind. A regular store without the fourth heart
				// says to come back later, which matches EnableAll hiding its stock in that case.
				if (isTopStore)
				{
					StartCoroutine(TypeTextEffect("WELCOME TO MY SHOP! \nSELECT AN ITEM"));
				}
				else if (!isPotionStore)
				{
					if (!PlayerScript.hasHeart4)
					{
						StartCoroutine(TypeTextEffect("Come back later for some \nyummy deals.  "));
					}
					else
					{
						StartCoroutine(TypeTextEffect("CHECK OUT THESE DEALS! \nSELECT AN ITEM"));
					}
				}
				else
				{
					StartCoroutine(TypeTextEffect("Welcome to my\nElixir Shop."));
				}
				StoreVisitJustStarted = false;
				EnableAll();
			}
		}
		if (colliderType == 1)
		{
			Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("ValidatePurchase : 1 :: ", currentItem1_Price.ToString()), " :: "), item1_cycle1_InventoryID.ToString()));
			// The touched item's collider is turned off before the purchase starts, so repeated
			// contact cannot start a second ValidatePurchase for the same item.
			item1SpriteObj.GetComponent<Collider>().enabled = false;
			StartCoroutine(ValidatePurchase(1, currentItem1_Price, currentItem1_InventoryID));
		}
		if (colliderType == 2)
		{
			item2SpriteObj.GetComponent<Collider>().enabled = false;
			StartCoroutine(ValidatePurchase(2, currentItem2_Price, currentItem2_InventoryID));
		}
		if (colliderType == 4)
		{
			StartCoroutine(TypeTextEffect(item1_desc));
		}
		if (colliderType == 5)
		{
			StartCoroutine(TypeTextEffect(item2_desc));
		}
	}

	public virtual void EnableItemColliders()
	{
		item1SpriteObj.GetComponent<Collider>().enabled = true;
		item2SpriteObj.GetComponent<Collider>().enabled = true;
	}

	/// <summary>
	/// Shows both slots and then applies the stock rules, so later steps override earlier ones. In
	/// the top store, slot 2 sells ID 58 for 3000 gems until the fourth heart is owned. After that
	/// it shows as sold out.
	/// </summary>
	public virtual void EnableAll()
	{
		((TextMesh)item1Txt.GetComponent(typeof(TextMesh))).text = currentItem1_Price.ToString();
		((TextMesh)item2Txt.GetComponent(typeof(TextMesh))).text = currentItem2_Price.ToString();
		item1SpriteObj.GetComponent<Renderer>().enabled = true;
		item2SpriteObj.GetComponent<Renderer>().enabled = true;
		item1SpriteObj.GetComponent<Collider>().enabled = true;
		item2SpriteObj.GetComponent<Collider>().enabled = true;
		SetDescCollidersVisibility(true);
		Debug.Log(" -- -- -- EnableAll()");
		if (isTopStore)
		{
			if (!PlayerScript.hasHeart4)
			{
				currentItem2_Price = 3000;
				item2_cycle1_InventoryID = 58;
				item2_cycle1_Price = currentItem2_Price;
				((TextMesh)item2Txt.GetComponent(typeof(TextMesh))).text = currentItem2_Price.ToString();
			}
			else if (PlayerScript.hasHeart4)
			{
				// A sold-out slot keeps a price far above any reachable balance and has its
				// collider turned off. Either one alone stops ValidatePurchase from succeeding.
				currentItem2_Price = 999999999;
				item2_cycle1_Price = currentItem2_Price;
				((TextMesh)item2Txt.GetComponent(typeof(TextMesh))).text = "SOLD\n OUT";
				item2_desc = "I'm all Sold out of meals. ";
				item2SpriteObj.GetComponent<Collider>().enabled = false;
				item2SpriteObj.GetComponent<Renderer>().enabled = false;
			}
		}
		else
		{
			// In a regular store, slot 2's price rises with owned hearts: 7000 with only heart 4,
			// 12000 with hearts 4 and 5, and sold out with all three.
			if (!PlayerScript.hasHeart4 && !isPotionStore)
			{
				((TextMesh)item1Txt.GetComponent(typeof(TextMesh))).text = " ";
				item1SpriteObj.GetComponent<Collider>().enabled = false;
				item1SpriteObj.GetComponent<Renderer>().enabled = false;
				item1_descCollider.GetComponent<Collider>().enabled = false;
				((TextMesh)item2Txt.GetComponent(typeof(TextMesh))).text = " ";
				item2SpriteObj.GetComponent<Collider>().enabled = false;
				item2SpriteObj.GetComponent<Renderer>().enabled = false;
				item2_descCollider.GetComponent<Collider>().enabled = false;
			}
			else if (PlayerScript.hasHeart4 && !PlayerScript.hasHeart5 && !isPotionStore)
			{
				currentItem2_Price = 7000;
				item2_cycle1_Price = currentItem2_Price;
				((TextMesh)item2Txt.GetComponent(typeof(TextMesh))).text = currentItem2_Price.ToString();
			}
			else if (PlayerScript.hasHeart4 && PlayerScript.hasHeart5 && !PlayerScript.hasHeart6 && !isPotionStore)
			{
				currentItem2_Price = 12000;
				item2_cycle1_Price = currentItem2_Price;
				((TextMesh)item2Txt.GetComponent(typeof(TextMesh))).text = currentItem2_Price.ToString();
			}
			else if (PlayerScript.hasHeart4 && PlayerScript.hasHeart5 && PlayerScript.hasHeart6 && !isPotionStore)
			{
				currentItem2_Price = 99999999;
				item2_cycle1_Price = currentItem2_Price;
				((TextMesh)item2Txt.GetComponent(typeof(TextMesh))).text = "SOLD\n OUT";
				item2_desc = "I'm all Sold out of meals. ";
				item2SpriteObj.GetComponent<Collider>().enabled = false;
				item2SpriteObj.GetComponent<Renderer>().enabled = false;
			}
			Debug.Log(RuntimeServices.op_Addition("slot 14 = ", PlayerPrefs.GetInt(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_InventorySlot14"))));
			// Slot 1 depends on the saved inventory. A value of 14 in slot 14 closes it, and 52
			// offers ID 11 for 7500. The slot 15 check runs last, so 53 or 11 there marks it sold
			// out even after the 52 offer was applied.
			if (PlayerPrefs.GetInt(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_InventorySlot14")) == 14)
			{
				currentItem1_Price = 999999999;
				item1_cycle1_Price = currentItem1_Price;
				((TextMesh)item1Txt.GetComponent(typeof(TextMesh))).text = "COME BACK\n SOON";
				item1_desc = "Come back soon for \nsome new tasty seeds ";
				item1SpriteObj.GetComponent<Collider>().enabled = false;
				item1SpriteObj.GetComponent<Renderer>().enabled = false;
				item1_cycle1_InventoryID = 10;
			}
			if (PlayerPrefs.GetInt(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_InventorySlot14")) == 52)
			{
				item1_desc = "Cocoa seeds.  They make \na great snack for feathered \nfriends..";
				item1_cycle1_InventoryID = 11;
				currentItem1_InventoryID = 11;
				currentItem1_Price = 7500;
				item1_cycle1_Price = 7500;
				((TextMesh)item1Txt.GetComponent(typeof(TextMesh))).text = item1_cycle1_Price.ToString();
				item1SpriteTexture.SetSprite(item1_cycle1_InventoryID);
			}
			if (PlayerPrefs.GetInt(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_InventorySlot15")) == 53 || PlayerPrefs.GetInt(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_InventorySlot15")) == 11)
			{
				currentItem1_Price = 999999999;
				item1_cycle1_Price = currentItem1_Price;
				((TextMesh)item1Txt.GetComponent(typeof(TextMesh))).text = "SOLD\n OUT";
				item1_desc = "I'm all Sold out of seeds. ";
				item1SpriteObj.GetComponent<Collider>().enabled = false;
				item1SpriteObj.GetComponent<Renderer>().enabled = false;
				item1_cycle1_InventoryID = 10;
			}
		}
		// The potion store replaces whatever the branches above set for both slots.
		if (isPotionStore)
		{
			SetPotionStoreUp();
		}
	}

	/// <summary>
	/// Hides both items and their price labels and re-arms the greeting. The description colliders
	/// are left as they are.
	/// </summary>
	public virtual void DisableAll()
	{
		((TextMesh)item1Txt.GetComponent(typeof(TextMesh))).text = string.Empty;
		((TextMesh)item2Txt.GetComponent(typeof(TextMesh))).text = string.Empty;
		item1SpriteObj.GetComponent<Renderer>().enabled = false;
		item2SpriteObj.GetComponent<Renderer>().enabled = false;
		item1SpriteObj.GetComponent<Collider>().enabled = false;
		item2SpriteObj.GetComponent<Collider>().enabled = false;
		StoreVisitJustStarted = true;
	}

	/// <summary>
	/// Turns the description triggers' colliders on or off together. Their renderers are not
	/// touched.
	/// </summary>
	public virtual void SetDescCollidersVisibility(bool tmp)
	{
		item1_descCollider.GetComponent<Collider>().enabled = tmp;
		item2_descCollider.GetComponent<Collider>().enabled = tmp;
	}

	/// <summary>
	/// Turns off all touch colliders while deciding. The gem balance is read once into a local
	/// value, and every branch compares against that snapshot. The branches test distinct inventory
	/// IDs, so at most one of them charges.
	/// </summary>
	public virtual IEnumerator ValidatePurchase(int storeItemNbr, int itemPrice, int itemInventoryID)
	{
		item1SpriteObj.GetComponent<Collider>().enabled = false;
		item2SpriteObj.GetComponent<Collider>().enabled = false;
		SetDescCollidersVisibility(false);
		int playersAvailableBalance = default(int);
		playersAvailableBalance = MainGameScript.gems;
		bool purchaseSuccessful = false;
		Debug.Log(RuntimeServices.op_Addition("Players Available Balance : ", playersAvailableBalance.ToString()));
		if (playersAvailableBalance >= itemPrice && itemInventoryID == 11)
		{
			PlayerScript.ForceInsertInventory(15, 11);
			MainGameScript.gems -= itemPrice;
			purchaseSuccessful = true;
		}
		if (playersAvailableBalance >= itemPrice && itemInventoryID == 14)
		{
			PlayerScript.ForceInsertInventory(14, 14);
			MainGameScript.gems -= itemPrice;
			purchaseSuccessful = true;
		}
		// The heart item grants the first missing heart in the order 4, 5, 6 and shows its health
		// bar. If all three are owned, no branch succeeds and the failure message about gems is
		// shown.
		if (playersAvailableBalance >= itemPrice && itemInventoryID == 58 && !isPotionStore)
		{
			if (!PlayerScript.hasHeart4)
			{
				PlayerScript.hasHeart4 = true;
				GameObject.FindGameObjectWithTag("PlayerHealthBar4").GetComponent<Renderer>().enabled = true;
				purchaseSuccessful = true;
				MainGameScript.gems -= itemPrice;
				item2SpriteObj.GetComponent<Collider>().enabled = false;
				item2_descCollider.GetComponent<Collider>().enabled = false;
				item1SpriteObj.GetComponent<Collider>().enabled = false;
				item1_descCollider.GetComponent<Collider>().enabled = false;
				MainGameScript.QueSound("SndSecretFound");
				Steam_Events.UnlockAchive("Weezing_Grindage");
			}
			else if (PlayerScript.hasHeart4 && !PlayerScript.hasHeart5)
			{
				PlayerScript.hasHeart5 = true;
				GameObject.FindGameObjectWithTag("PlayerHealthBar5").GetComponent<Renderer>().enabled = true;
				purchaseSuccessful = true;
				MainGameScript.gems -= itemPrice;
				MainGameScript.QueSound("SndSecretFound");
			}
			else if (PlayerScript.hasHeart4 && PlayerScript.hasHeart5 && !PlayerScript.hasHeart6)
			{
				PlayerScript.hasHeart6 = true;
				GameObject.FindGameObjectWithTag("PlayerHealthBar6").GetComponent<Renderer>().enabled = true;
				purchaseSuccessful = true;
				MainGameScript.gems -= itemPrice;
				MainGameScript.QueSound("SndSecretFound");
			}
		}
		if (playersAvailableBalance >= itemPrice)
		{
			// Key IDs 5, 13 and 20 add to the blue, red and green key counts.
			if (itemInventoryID == 5 || itemInventoryID == 13 || itemInventoryID == 20)
			{
				if (itemInventoryID == 5)
				{
					PlayerScript.BlueKeyCount++;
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
				if (itemInventoryID == 20)
				{
					PlayerScript.GreenKeyCount++;
					MainGameScript.RedrawHudText();
					MainGameScript.gems -= itemPrice;
					purchaseSuccessful = true;
				}
			}
		}
		if (isPotionStore && playersAvailableBalance >= itemPrice)
		{
			if (itemInventoryID == 18)
			{
				// Potion items go through InsertInventory. A false result takes no gems and sets
				// inventoryIsFullError, which switches the failure message.
				if (PlayerScript.InsertInventory(itemInventoryID))
				{
					MainGameScript.gems -= itemPrice;
					purchaseSuccessful = true;
					MainGameScript.QueSound("CollectedItem");
				}
				else
				{
					inventoryIsFullError = true;
				}
			}
			if (itemInventoryID == 21)
			{
				if (PlayerScript.InsertInventory(itemInventoryID))
				{
					MainGameScript.gems -= itemPrice;
					purchaseSuccessful = true;
					MainGameScript.QueSound("CollectedItem");
				}
				else
				{
					inventoryIsFullError = true;
				}
			}
		}
		if (purchaseSuccessful)
		{
			item1SpriteObj.GetComponent<Renderer>().enabled = false;
			item2SpriteObj.GetComponent<Renderer>().enabled = false;
			((TextMesh)item1Txt.GetComponent(typeof(TextMesh))).text = string.Empty;
			((TextMesh)item2Txt.GetComponent(typeof(TextMesh))).text = string.Empty;
			// The poof effect appears over the slot that was not bought: buying slot 1 spawns it
			// only at slot 2, and buying slot 2 spawns it only at slot 1.
			if (storeItemNbr != 1)
			{
				Instantiate(PoofObj, new Vector3(item1SpriteObj.transform.position.x, item1SpriteObj.transform.position.y, item1SpriteObj.transform.position.z), Quaternion.identity);
			}
			if (storeItemNbr != 2)
			{
				Instantiate(PoofObj, new Vector3(item2SpriteObj.transform.position.x, item2SpriteObj.transform.position.y, item2SpriteObj.transform.position.z), Quaternion.identity);
			}
			// This counter rises on every successful purchase, not only on keys. For example,
			// after one elixir and one key the next top-store key price is 2500 + 2 * 500 = 3500.
			keyPriceMultiplier++;
			PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_keysPurchased"));
			PlayerPrefs.SetInt(RuntimeServices.op_Addition(MainGameScript.CurrentProfileIndex, "_keysPurchased"), keyPriceMultiplier);
			yield return new WaitForSeconds(0.4f);
			StartCoroutine(TypeTextEffect("THANK YOU, \nCOME AGAIN."));
			MainGameScript.SavePlayerPrefs(false, MainGameScript.CurrentProfileIndex);
			MainGameScript.RedrawHudText();
			StartCoroutine(PlayerScript.ReDrawSubMenuInventory());
			PlayerScript.ReDrawHudWeaponAndItemIconsQue = true;
			MainGameScript.RedrawHudText();
			// The potion store restocks after 4 seconds so it can be bought from again without
			// leaving.
			if (isPotionStore)
			{
				yield return new WaitForSeconds(4f);
				SetupStoreItems();
				Debug.Log("Setup another potion store");
				StartCoroutine(TypeTextEffect("Need more?"));
				EnableItemColliders();
			}
		}
		else
		{
			if (inventoryIsFullError)
			{
				StartCoroutine(TypeTextEffect("SORRY, YOU DO NOT \nHAVE ROOM FOR \nMORE ITEMS."));
			}
			else
			{
				StartCoroutine(TypeTextEffect("SORRY, YOU DO NOT \nHAVE ENOUGH GEMS \nFOR THAT."));
			}
			// After 3 seconds the item colliders are turned back on and the error flag is cleared.
			// The description colliders stay off until the next EnableAll.
			yield return new WaitForSeconds(3f);
			EnableItemColliders();
			inventoryIsFullError = false;
		}
	}

	/// <summary>
	/// The call is dropped, not queued, when another run is typing or the text is already shown.
	/// That is why repeated touches of a description do not restart it.
	/// </summary>
	public virtual IEnumerator TypeTextEffect(string txtBlob)
	{
		int typingCounter = default(int);
		if (!typingInProgress && txtBlob != ((TextMesh)shopKeeperTxt.GetComponent(typeof(TextMesh))).text)
		{
			// The loop runs from 0 to Length inclusive, so the last step shows the whole string. A
			// 10 character line takes 11 steps, plays the sound at i = 1, 5 and 9, and pauses 0.01
			// seconds after steps 3, 6 and 9.
			for (int i = default(int); i <= txtBlob.Length; i++)
			{
				typingCounter++;
				typingInProgress = true;
				((TextMesh)shopKeeperTxt.GetComponent(typeof(TextMesh))).text = txtBlob.Substring(0, i);
				if (i % 4 == 1)
				{
					MainGameScript.QueSound("TextType");
				}
				if (typingCounter >= 3)
				{
					yield return new WaitForSeconds(0.01f);
					typingCounter = 0;
				}
			}
			// The flag stays set for 0.25 seconds after the last character, so a new line cannot
			// replace the finished one right away.
			yield return new WaitForSeconds(0.25f);
			typingInProgress = false;
		}
	}

	public virtual void Main()
	{
	}
}
