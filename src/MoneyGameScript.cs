using UnityEngine;
using System.Collections;

[System.Serializable]
public class MoneyGameScript : MonoBehaviour
{
	//are we actively in the shop in-game? 
	public bool inFocus = false;
	
	//store stuff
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
	
	
	//item 1 prices
	public int item1_cycle1_Price;
	public int item1_cycle1_InventoryID;
	
	//item 2 prices
	public int item2_cycle1_Price;
	public int item2_cycle1_InventoryID;
	
	//item 3 prices
	public int item3_cycle1_Price;
	public int item3_cycle1_InventoryID;

	//current item prices
	public int currentItem1_Price;
	public int currentItem2_Price;
	public int currentItem3_Price;
	public int currentItem1_InventoryID;
	public int currentItem2_InventoryID;
	public int currentItem3_InventoryID;
	
	//shopkeeper speech text
	public GameObject shopKeeperTxt;
	
	//use this on a bool to ensure the dialog is presented only once at the start of a visit.
	public bool StoreVisitJustStarted;
	
	public GameObject PoofObj;
	
	public int winsCount;

	public virtual void  Start (){
		
		inFocus = false;
		
		//setup up GUI vars for each store item
		item1SpriteTexture = (tk2dSprite)item1SpriteObj.GetComponent(typeof(tk2dSprite));	
		item2SpriteTexture = (tk2dSprite)item2SpriteObj.GetComponent(typeof(tk2dSprite));	
		item3SpriteTexture = (tk2dSprite)item3SpriteObj.GetComponent(typeof(tk2dSprite));
		
		StoreVisitJustStarted = true;
		
		winsCount = 0;
		
		SetupStoreItems();
		
		
	}
	
	public virtual void  SetupStoreItems (){
		
		item1SpriteObj.GetComponent<Renderer>().enabled = true;
		item2SpriteObj.GetComponent<Renderer>().enabled = true;
		item3SpriteObj.GetComponent<Renderer>().enabled = true;
		
		
		//set the sprite as the item about to be sold
		item1SpriteTexture.SetSprite(10);
		item2SpriteTexture.SetSprite(10);
		item3SpriteTexture.SetSprite(10);	
		
		
		
		//set the cost of the item
		((TextMesh)item1Txt.GetComponent(typeof(TextMesh))).text = "-" + item1_cycle1_Price;
		((TextMesh)item2Txt.GetComponent(typeof(TextMesh))).text = "-" + item2_cycle1_Price;
		((TextMesh)item3Txt.GetComponent(typeof(TextMesh))).text = "-" + item3_cycle1_Price;
		
		//set the current prices
		currentItem1_Price = item1_cycle1_Price;
		currentItem2_Price = item2_cycle1_Price;
		currentItem3_Price = item3_cycle1_Price;
		
		//set the current item Inventory ID
		currentItem1_InventoryID = item1_cycle1_InventoryID;
		currentItem2_InventoryID = item2_cycle1_InventoryID;
		currentItem3_InventoryID = item3_cycle1_InventoryID;
		
		//set the sprite as the item about to be sold
		item1SpriteTexture.SetSprite(currentItem1_InventoryID);
		item2SpriteTexture.SetSprite(currentItem2_InventoryID);	
		item3SpriteTexture.SetSprite(currentItem3_InventoryID);
		
	}
	
	//this gets called by the main store collider when player steps out of main collision zone
	public virtual IEnumerator IncomingColliderExit (int colliderType){
		if (colliderType != 0) yield break;
		 		
		// The one-second wait before resetting lets a running win or loss message finish before
		// the greeting and fresh items replace it.
		yield return new WaitForSeconds((float)1);
		
		//reset focus flag
		inFocus = false;
		
		//reset dialog
		StartCoroutine( TypeTextEffect("FEELING LUCKY? \nSELECT A GEM TO PLAY"));
		
		//update store items
		SetupStoreItems();
		
		//re-enable item colliders 
		EnableItemColliders();
		
	}
	
	
	//this gets called by the main store collider when playes steps into main collision zone
	public virtual void  IncomingColliderEvent (int colliderType){
		
		inFocus = true;
		
		//if entering the store, show this but just once at start
		if(colliderType == 0 && StoreVisitJustStarted == true) {

			StartCoroutine( TypeTextEffect("FEELING LUCKY? \nSELECT A GEM TO PLAY"));
			StoreVisitJustStarted = false;
		}
		
		
		//check if player picked item one
		if( colliderType == 1) {
			//disable the store item colliders to ensure no second selection is possible
			item1SpriteObj.GetComponent<Collider>().enabled= false;
			StartCoroutine( ValidatePurchase(1, currentItem1_Price,currentItem1_InventoryID));
		}
		
		//check if player picked item two
		if( colliderType == 2) {
			item2SpriteObj.GetComponent<Collider>().enabled= false;
			StartCoroutine( ValidatePurchase(2,currentItem2_Price,currentItem2_InventoryID));
		}
		
		//check if player picked item three
		if( colliderType == 3) {
			item3SpriteObj.GetComponent<Collider>().enabled= false;
			StartCoroutine( ValidatePurchase(3,currentItem3_Price,currentItem3_InventoryID));
		}
		
	}
	
	public virtual void  EnableItemColliders (){
			//re-enable the store item colliders so a new selection is possible
			item1SpriteObj.GetComponent<Collider>().enabled= true;
			item2SpriteObj.GetComponent<Collider>().enabled= true;
			item3SpriteObj.GetComponent<Collider>().enabled= true;
	}
	
	
	public virtual IEnumerator ValidatePurchase ( int storeItemNbr,int itemPrice ,int itemInventoryID){
		

		//disable the store item colliders to ensure no second selection is possible
		item1SpriteObj.GetComponent<Collider>().enabled= false;
		item2SpriteObj.GetComponent<Collider>().enabled= false;
		item3SpriteObj.GetComponent<Collider>().enabled= false;
		int AmountWon = 0;	
		
		//do a couple of purchase validations
		int playersAvailableBalance = default(int);
		playersAvailableBalance = MainGameScript.gems;
		
		//validaton boolean
		bool purchaseSuccessful = false;
		
		// Only an item whose inventory ID is 17 can be played; any other item takes the "not
		// enough money" branch even when the balance covers its price.
		if(playersAvailableBalance >= itemPrice && itemInventoryID == 17) {
			//play game!
			//decrement money
			MainGameScript.gems = MainGameScript.gems - itemPrice;
			purchaseSuccessful = true;
			
			//see if player is a winner
			AmountWon = 0;
			AmountWon = PlayMoneyGame();
			
			if(AmountWon > 0) {
				// do nothing here, leave dialog as it is until winnings are presented
				
			} else {
				//player lost, reset dialog for retry
				StartCoroutine( TypeTextEffect("SORRY, TRY AGAIN."));
			}
			
		} else {
            StartCoroutine( TypeTextEffect("SORRY, YOU DO NOT HAVE\nENOUGH MONEY FOR THAT."));
            // After a refused purchase the item colliders stay off for one second before a new
            // pick is possible.
            yield return new WaitForSeconds((float)1);
            
            EnableItemColliders();
        }
		
		// This is reached only when the gems were taken, so the items and prices are hidden
		// whether the player won or lost.
		if(purchaseSuccessful == true) { 
			//remove store items	
			item1SpriteObj.GetComponent<Renderer>().enabled= false;
			item2SpriteObj.GetComponent<Renderer>().enabled= false;
			item3SpriteObj.GetComponent<Renderer>().enabled= false;
			
			//remove store prices
			((TextMesh)item1Txt.GetComponent(typeof(TextMesh))).text = "";
			((TextMesh)item2Txt.GetComponent(typeof(TextMesh))).text = "";
			((TextMesh)item3Txt.GetComponent(typeof(TextMesh))).text = "";
			
			//show a poof effect over the items not picked
			if(storeItemNbr != 1) { 
				GameObject obj1 = (GameObject)(GameObject.Instantiate(PoofObj,new Vector3(item1SpriteObj.transform.position.x,item1SpriteObj.transform.position.y,item1SpriteObj.transform.position.z),Quaternion.identity));
			}
			if(storeItemNbr != 2) { 
				GameObject obj2 = (GameObject)(GameObject.Instantiate(PoofObj,new Vector3(item2SpriteObj.transform.position.x,item2SpriteObj.transform.position.y,item2SpriteObj.transform.position.z),Quaternion.identity));
			}
			if(storeItemNbr != 3) { 
				GameObject obj3 = (GameObject)(GameObject.Instantiate(PoofObj,new Vector3(item3SpriteObj.transform.position.x,item3SpriteObj.transform.position.y,item3SpriteObj.transform.position.z),Quaternion.identity));
			}
       		MainGameScript.RedrawHudText();	
        }
		
		if(AmountWon > 0) {
				StartCoroutine( WonMoney(AmountWon));
		}
	
	}
	
	public virtual IEnumerator WonMoney ( int AmountWon){
		
		
		yield return new WaitForSeconds((float)1);
		
		//set dialog for winnings
		StartCoroutine( TypeTextEffect("YOU WON " + AmountWon + " GEMS"));
		// Winnings are added one second after the draw, so the HUD redraw in ValidatePurchase has
		// already run and shows the balance before the winnings.
		MainGameScript.gems = MainGameScript.gems + AmountWon;
		
		yield return new WaitForSeconds((float)3);
		
		// This check runs only after a win, so the shop shuts down three seconds after the third
		// win's message and never on a loss.
		if(winsCount >= 3) {
			Debug.Log("Player won 3 times, shut down money game.");
			StartCoroutine(ShutDownMoneyGame());
		}
		
	}
	
	
	//shut down shop after player wins 3 times
	public virtual IEnumerator ShutDownMoneyGame (){
		
		//remove colliders to protect from errors after the end
		
		item1SpriteObj.GetComponent<Collider>().enabled = false;
		item2SpriteObj.GetComponent<Collider>().enabled = false;
		item3SpriteObj.GetComponent<Collider>().enabled = false;
		storeMainCollider.GetComponent<Collider>().enabled = false;
		
		yield return new WaitForSeconds((float)3);
		
		//present ending closure method line
		StartCoroutine( TypeTextEffect("THAT WAS YOUR THIRD WIN.\nI'M OUT OF HERE."));
			
		//pause just a sec
		yield return new WaitForSeconds((float)1);
		
		
	}
	
	
	//random number generator function to play the game for the player
	public virtual int PlayMoneyGame (){
		
		int randomNumber = 0;
		// Random.Range with ints excludes the upper bound, so this yields 0 to 11; three of those
		// twelve values win, a 1 in 4 chance overall.
		randomNumber = Random.Range(0,12); 
		
		if(randomNumber == 1 ) {
			// The win count goes up here when the result is drawn, before WonMoney adds the gems,
			// so the three-win shutdown check already sees this win.
			winsCount ++;
			return 1500;
		} else if(randomNumber == 2 ) {
			winsCount ++;
			return 3000;
		} else if(randomNumber == 3 ) {
			winsCount ++;
			return 6000;
		} else {
			return 0;
		}	
	}
	
	
	
	/// <summary>
	/// Two calls running at once both write to the same text mesh, so the output can interleave.
	/// </summary>
	public virtual IEnumerator TypeTextEffect (string txtBlob){
		
		//loop through charactes of input text
		for (int i = 0; i <= txtBlob.Length; i++){
						
			//load char to game text mesh object
			((TextMesh)shopKeeperTxt.GetComponent(typeof(TextMesh))).text = txtBlob.Substring(0,i) ;
			
			//do sound printing effect if player is currently in store
			if(inFocus) MainGameScript.QueSound("TextType");
			
			yield return new WaitForSeconds(0.01f);
		}
	}
	
	public virtual void  Main (){}
	
	
}
