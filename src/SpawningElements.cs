/*
 * On load, activates a random number of randomly chosen objects from ObjectsToSpawn.
 */
using System;
using UnityEngine;

public class SpawningElements : MonoBehaviour {
	public GameObject[] ObjectsToSpawn;
	public int maximalQuantity = 0;

	void Awake()
	{
		// Gives 0 to maximalQuantity - 1 picks, e.g. 0, 1 or 2 for 3; picking an already active
		// object adds nothing.
		int spawnCount = UnityEngine.Random.Range(0,969696)%maximalQuantity;

		for(int i=0;i<spawnCount;i++)
		{
			int index = UnityEngine.Random.Range(0,ObjectsToSpawn.Length);
            if (!ObjectsToSpawn[index].active)
                ObjectsToSpawn[index].active = true;
		}
	}
}
