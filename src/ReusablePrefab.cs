/*
 * A fixed pool of clones of this component's own GameObject, handed out in round-robin order.
 * CreateGameObjects fills the pool with inactive clones parked at z -999. Available tests whether
 * a slot ahead can be reused, and NextGameObject advances to that slot, activates it, stops its
 * tweens and resets its transform to the template's.
 */
using UnityEngine;

public class ReusablePrefab : MonoBehaviour
{
	public GameObject[] gameObjects;
	public GameObject lastGameObject;
	/// <summary>
	/// Starts at -1 so the first NextGameObject call returns slot 0.
	/// </summary>
	int gameObjectsIndex = -1;

	public ReusablePrefab()
	{
	}

	public void CreateGameObjects(int count, Transform parent)
	{
		gameObjects = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			GameObject gameObject = Instantiate<GameObject>(this.gameObject);
			gameObject.transform.parent = parent;
			gameObject.transform.position = new Vector3(0f, 0f, -999f);
			gameObject.SetActive(false);

			gameObjects[i] = gameObject;
		}
	}

	public bool NextAvailable()
	{
		return Available(1);
	}

	public bool Available(int number)
	{
		// Only the slot the given number of steps ahead is tested, with wrapping: with 10 slots at
		// index 5, Available(8) tests slot 3.
		int index = gameObjectsIndex + number;
		while (index >= this.gameObjects.Length)
		{
			index -= this.gameObjects.Length;
		}
		GameObject gameObject = gameObjects [index];

		if (!gameObject.activeInHierarchy)
		{
			return true;
		}

		// make sure it is behind the player
		if (gameObject.transform.position.z < Camera.main.transform.position.z - 60)
		{
			return true;
		}

		return false;
	}

	public GameObject NextGameObject()
	{
		gameObjectsIndex++;
		if (gameObjectsIndex >= gameObjects.Length)
		{
			gameObjectsIndex = 0;
		}

		GameObject gameObject = gameObjects [gameObjectsIndex];

		if (!gameObject.activeInHierarchy)
		{
			gameObject.SetActive(true);
		}

		if (iTween.Count(gameObject) > 0)
		{
			iTween.Stop(gameObject);
		}
		// The template's transform is copied here, so callers must set position and angles after
		// this call.
		gameObject.transform.localPosition = transform.localPosition;
		gameObject.transform.localScale = transform.localScale;
		gameObject.transform.eulerAngles = transform.eulerAngles;

		lastGameObject = gameObject;

		return gameObject;
	}

	public int Count()
	{
		return gameObjects.Length;
	}
}
