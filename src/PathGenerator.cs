/*
 * Keeps the tunnel built ahead of the ring. Blocks are 20 units long along +z, each placed with
 * its origin at its near end. When the ring comes within two blocks of the end of the path,
 * GameMind picks the difficulty and blockPerPath blocks of that difficulty are laid. A block that
 * lies a whole block behind the ring is destroyed, and each obstacle in it counts as avoided.
 * AddItem drops a random pick-up two blocks ahead of the ring.
 */
using UnityEngine;
using System.Collections.Generic;

public class PathGenerator : MonoBehaviour
{
	public GameObject[] easyBlocks;
	public GameObject[] mediumBlocks;
	public GameObject[] hardBlocks;
	public Item[] items;

	public int blockPerPath;

	const float blockLength = 20f;

	GameMind gameMind;
	Transform ring;
	List<GameObject> blocks = new List<GameObject>();
	float pathEnd;

	void Start()
	{
		blockPerPath = 5;
		gameMind = gameObject.GetComponent<GameMind>();
		ring = RingMovement.GetTransform();
		// The first block starts half a block behind the ring, so the ring starts between walls.
		pathEnd = ring.position.z - blockLength / 2;
	}

	// Not stopped by a pause: the ring does not move then, so nothing is laid or removed, except
	// the first path, laid even under the in-game help.
	void FixedUpdate()
	{
		if (pathEnd - ring.position.z < blockLength * 2)
		{
			gameMind.SetDifficultyLevel();
			for (int i = 0; i < blockPerPath; i++)
				LayBlock();
		}

		if (blocks.Count > 0 && ring.position.z - blocks[0].transform.position.z > blockLength * 2)
		{
			GameObject block = blocks[0];
			blocks.RemoveAt(0);
			GameStats.AvidedObstacles += CountObstacles(block.transform);
			Destroy(block);
		}
	}

	void LayBlock()
	{
		// LevelUp, or a roll that no branch of SetDifficultyLevel takes, lays an easy block.
		GameObject[] prefabs = easyBlocks;
		if (GameMind.difficultyLevel == GameMind.DifficultyLevel.Medium)
			prefabs = mediumBlocks;
		else if (GameMind.difficultyLevel == GameMind.DifficultyLevel.Hard)
			prefabs = hardBlocks;

		GameObject block = Instantiate(prefabs[Random.Range(0, prefabs.Length)], new Vector3(0, 0, pathEnd), Quaternion.identity) as GameObject;
		blocks.Add(block);
		pathEnd += blockLength;
	}

	int CountObstacles(Transform t)
	{
		int count = 0;
		if (t.gameObject.tag == "Obstacle")
			count++;
		for (int i = 0; i < t.childCount; i++)
			count += CountObstacles(t.GetChild(i));
		return count;
	}

	public void AddItem()
	{
		if (items.Length == 0)
			return;

		float z = ring.position.z + blockLength * 2;
		Item item = Instantiate(items[Random.Range(0, items.Length)], new Vector3(0, 0, z), Quaternion.identity) as Item;

		// Parented to the block it lies in, so it goes when that block is removed.
		for (int i = blocks.Count - 1; i >= 0; i--)
		{
			if (blocks[i].transform.position.z <= z)
			{
				item.transform.parent = blocks[i].transform;
				break;
			}
		}
	}
}
