/*
 * Shows a received item's icon, then after two seconds spawns a sparkle and hides the object at z
 * = -999; one second later it queues the dialogue set by SetDialogueIDToPlay if that is positive,
 * saves the current profile and sends RemoveObject.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ItemReceivedOverHeadScript : MonoBehaviour {
	[HideInInspector]
	public tk2dSprite itemSpriteTexture;
	public GameObject sparkle;
	public int DialogueEventIDToPlay;
    public ItemReceivedOverHeadScript() {
        return;
    }
    public virtual void  SetDialogueIDToPlay ( int tmp  ) {
		DialogueEventIDToPlay = tmp;
	}
	
    public virtual IEnumerator  ShowReceivedItem ( int itemId  ) {
		itemSpriteTexture = ((tk2dSprite)(gameObject.GetComponent(typeof(tk2dSprite))) as tk2dSprite);
		if (itemId != 69) {
			itemSpriteTexture.SetSprite("HUD_ICONS2-3/" + itemId);
		}
		// Example: id 36 first gets HUD_ICONS2-3/36, then this replaces it; id 69 skips the name
		// lookup and uses sprite index 69.
		if (itemId == 36) {
			itemSpriteTexture.SetSprite("ObsidianStoneFrames/4");
		}
		if (itemId == 43) {
			itemSpriteTexture.SetSprite(68);
		}
		if (itemId == 69) {
			itemSpriteTexture.SetSprite(69);
		}
		yield return new WaitForSeconds(2);
		Instantiate(sparkle, new Vector3(gameObject.transform.position.x,gameObject.transform.position.y,gameObject.transform.position.z), Quaternion.identity);
        Vector3 hiddenPosition = gameObject.transform.position;
        hiddenPosition.z = -999;
        gameObject.transform.position = hiddenPosition;
		yield return new WaitForSeconds(1);
		
		if (DialogueEventIDToPlay > 0) DialogueScript.QueD(DialogueEventIDToPlay);
		
		MainGameScript.SavePlayerPrefs(false,MainGameScript.CurrentProfileIndex);
		gameObject.SendMessage("RemoveObject");

	}
    public virtual void  Main () {}
}
