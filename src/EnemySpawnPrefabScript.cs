/*
 * Spawns one enemy at this object's x and y, with z fixed at -2.5, each time its trigger enters
 * the focus plane. okToSpawn is re-armed only on exit, so staying inside never spawns a second
 * enemy.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemySpawnPrefabScript : MonoBehaviour
{
	public GameObject enemyToSpawnObj;

	public bool inFocus;

	public bool okToSpawn;

	public EnemySpawnPrefabScript()
	{
	}

	public virtual void Start()
	{
		okToSpawn = true;
	}

	public virtual void SpawnObject()
	{
		if (okToSpawn)
		{
			okToSpawn = false;
			UnityEngine.Object.Instantiate(enemyToSpawnObj, new Vector3(transform.position.x, transform.position.y, -2.5f), Quaternion.identity);
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "FocusPlane")
		{
			inFocus = true;
			SpawnObject();
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.tag == "FocusPlane")
		{
			inFocus = false;
			okToSpawn = true;
		}
	}

	public virtual void Main()
	{
	}
}
