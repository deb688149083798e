/*
 * A breakable pot that drops jewels or configured loot when struck. SetPotLootType and
 * SetMapSaveItemID set what it holds. Entering the focus plane makes a loaded pot shake. A hit
 * from a boomerang, whip or bomb spawns five jewels if the pot is empty, passes any loot to
 * MainGameScript, and destroys the pot.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class PotScript : MonoBehaviour
{
	public GameObject SmallJewel;

	public GameObject Poof;

	public bool inFocus;

	public int DropLootKey;

	public int DropItemId;

	public string keySaveID;

	public virtual void SetPotLootType(int lootID)
	{
		Debug.Log("SetPotLootType() ----------------- ");
		// Only IDs 20, 13 and 5 map to keys 1, 2 and 3, and any other ID leaves DropLootKey
		// unchanged.
		if (lootID == 20)
		{
			DropLootKey = 1;
		}
		if (lootID == 13)
		{
			DropLootKey = 2;
		}
		if (lootID == 5)
		{
			DropLootKey = 3;
		}
	}

	public virtual void SetMapSaveItemID(string mapSaveID)
	{
		keySaveID = mapSaveID;
	}

	public virtual void DropLoot()
	{
		if (DropLootKey > 0)
		{
			// Only the key drop passes keySaveID, while the item drop passes null.
			MainGameScript.DropLoot(DropLootKey, transform.position.x, transform.position.y, keySaveID);
		}
		if (DropItemId > 0)
		{
			MainGameScript.DropLoot(DropItemId, transform.position.x, transform.position.y, null);
		}
	}

	public virtual IEnumerator ShakePot()
	{
			int i;

			int ii;

			// Seven rounds, each a 3 s pause followed by five jiggles of -0.1, +0.2 and -0.1, so
			// the pot ends where it started.
			for (i = 0; i < 7; i++)
			{
				yield return new WaitForSeconds(3f);
				for (ii = 0; ii < 5; ii++)
				{
					float num = transform.position.x - 0.1f;
					Vector3 position = transform.position;
					float num2;
					position.x = (num2 = num);
					Vector3 vector;
					transform.position = (vector = position);
					yield return new WaitForSeconds(0.1f);
					float num3 = transform.position.x + 0.2f;
					position = transform.position;
					float num4;
					position.x = (num4 = num3);
					transform.position = (vector = position);
					yield return new WaitForSeconds(0.1f);
					float num5 = transform.position.x - 0.1f;
					position = transform.position;
					float num6;
					position.x = (num6 = num5);
					transform.position = (vector = position);
				}
			}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "FocusPlane")
		{
			inFocus = true;
			if (DropLootKey > 0 || DropItemId > 0)
			{
				StartCoroutine(ShakePot());
			}
		}
		if (other.tag == "Boomerang" || other.tag == "WhipHitBox" || other.tag == "ExplodingBomb")
		{
			MainGameScript.QueSound("blockhit");
			// An empty pot, with both values at 0, yields five jewels at fixed offsets around it.
			if (DropLootKey == 0 && DropItemId == 0)
			{
				Instantiate(SmallJewel, new Vector3(transform.position.x + 0.75f, transform.position.y + 1f, transform.position.z), Quaternion.identity);
				Instantiate(SmallJewel, new Vector3(transform.position.x - 0.75f, transform.position.y + 0.75f, transform.position.z), Quaternion.identity);
				Instantiate(SmallJewel, new Vector3(transform.position.x - 1f, transform.position.y + 0.55f, transform.position.z), Quaternion.identity);
				Instantiate(SmallJewel, new Vector3(transform.position.x - 0.2f, transform.position.y + 0f, transform.position.z), Quaternion.identity);
				Instantiate(SmallJewel, new Vector3(transform.position.x + 0.15f, transform.position.y + 0.425f, transform.position.z), Quaternion.identity);
			}
			Instantiate(Poof, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
			DropLoot();
			// Destroying the object also ends any ShakePot coroutine still running on it.
			Destroy(gameObject);
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.tag == "FocusPlane")
		{
			inFocus = false;
		}
	}

	public virtual void Main()
	{
	}
}
