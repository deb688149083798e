using UnityEngine;

/*************************************************************************************

	One empty trigger script to rule them all... 

 *************************************************************************************/
[System.Serializable]
public class SmallItemEmptyTriggerScript : MonoBehaviour
{
	public GameObject ParentObj;
	public int awardPoints = 0; 
	public GameObject CollectSpark; 
	private bool collected = false;
	
	public virtual void Start () {
		// The shared value holds the points of the most recently started item; the pickup reads
		// this item's own points from its parent.
		awardPoints = SmallItemScript._awardPoints;	
	}

	public virtual void CollectSparkAnim (float x, float y, float z)
	{
		Instantiate (CollectSpark, new Vector3(x,y,z), Quaternion.identity);
	}
	
	// Fully touched by player
	public virtual void OnTriggerEnter (Collider other)
	{
		if(!collected && ((other.tag == "PlayerSprite") || (other.tag == "PlayerController") || (other.tag == "PlayerFootCollider")))
		{
			collected = true;
			awardPoints = ((SmallItemScript)ParentObj.GetComponent(typeof(SmallItemScript))).awardPoints;
			// Doubles the stored value; later touches before the parent is destroyed are ignored.
			if(PlayerScript.hasLuckyCoin)
				awardPoints*=2;

			MainGameScript.NewFloatingText(awardPoints.ToString(),gameObject.transform.position.x,gameObject.transform.position.y + 1.25f);
			MainGameScript.AwardPoints(awardPoints); 
			// The spark is placed 5 units nearer the camera on z than the item.
			CollectSparkAnim(transform.position.x,transform.position.y,transform.position.z - 5);

			MainGameScript.QueSound("SND_GemPickUp");

			// The argument is unused; the parent is destroyed along with this trigger.
			ParentObj.SendMessage("DestroyParentObj",(object)0);
		}

	}

	public virtual void Main () {}
}
