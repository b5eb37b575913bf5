/*
 * Holds process-wide state that outlives scene changes in a lazily created instance: the last
 * score, the menu music position, a camera direction flag and the menu color. Static methods wrap
 * the saved sound and best-score settings and screen-point hit tests on objects. The first
 * SharedInstance call sets a 60 fps target and starts the leaderboard.
 */
using UnityEngine;

public class Helper
{
	static Helper sharedInstance = null;
	public static Helper SharedInstance()
	{
		if (sharedInstance == null)
		{
			sharedInstance = new Helper();
			sharedInstance.Setup();
		}
		return sharedInstance;
	}
	
	/// <summary>
	/// Score of the most recent run. It is kept only in memory, unlike the saved best.
	/// </summary>
	int last = 0;
	public float menuMusicTime = 0f;
	public bool reverseShakyCamDirection = false;

	public Color menuColor = new Color(0.91764706f, 0.25490198f, 0.25490198f, 1f);

	void Setup()
	{
		Application.targetFrameRate = 60;

		Debug.Log("Application.targetFrameRate: " + Application.targetFrameRate);

		Leaderboards.SharedInstance();
	}

	public static void UpdateSound(bool sound)
	{
		// The setting is stored inverted, with 0 meaning on. With no saved key PlayerPrefs.GetInt
		// returns 0, so sound defaults to on.
		int value = sound ? 0 : 1;
		string key = SoundKey();
		PlayerPrefs.SetInt(key, value);
	}

	public static void ToggleSound()
	{
		UpdateSound(!Sound());
	}

	public static bool Sound()
	{
		string key = SoundKey();
		int value = PlayerPrefs.GetInt(key);
		return value == 0;
	}
	
	static string SoundKey()
	{
		return "Sound";
	}

	public static void UpdateBest(int best)
	{
		Helper helper = SharedInstance();
		helper.last = best;

		// The saved best only ever rises: saving 3 over a best of 5 leaves 5.
		int highest = Mathf.Max(best, Best());
		string key = BestKey();
		PlayerPrefs.SetInt(key, highest);
	}

	public static int Best()
	{
		string key = BestKey();
		int value = PlayerPrefs.GetInt(key);
		return value;
	}

	public static int Last()
	{
		Helper helper = SharedInstance();
		return helper.last;
	}
	
	static string BestKey()
	{
		return "Best";
	}

	public static bool TouchDownOnGameObject(GameObject gameObject)
	{
		if (!Input.GetMouseButtonDown(0))
		{
			return false;
		}
		return OverGameObject(gameObject);
	}
	
	public static bool TouchUpOnGameObject(GameObject gameObject)
	{
		if (!Input.GetMouseButtonUp(0))
		{
			return false;
		}
		return OverGameObject(gameObject);
	}

	public static bool TouchingGameObject(GameObject gameObject)
	{
		if (!Input.GetMouseButton(0))
		{
			return false;
		}
		return OverGameObject(gameObject);
	}
	
	/// <summary>
	/// Hit test on the object and its direct children. Pass 0 checks the object itself and pass i
	/// checks child i-1; the method returns true on the first match.
	/// </summary>
	public static bool OverGameObject(GameObject gameObject)
	{
		if (!gameObject.activeInHierarchy)
		{
			return false;
		}

		GameObject parent = gameObject;
		for (int i = 0; i < parent.transform.childCount + 1; i++)
		{
			if (i > 0)
			{
				gameObject = parent.transform.GetChild(i - 1).gameObject;
			}
			Vector3 position = Input.mousePosition;
			// The screen point is converted at the object's depth relative to the camera. Its x
			// and y are then compared against the renderer's extents around the transform
			// position.
			position.z = -Camera.main.transform.position.z + gameObject.transform.position.z;
			position = Camera.main.ScreenToWorldPoint(position);
			
			Vector3 gameObjectPosition = gameObject.transform.position;
			Bounds bounds = gameObject.GetComponent<Renderer>().bounds;
			float padding = 0f;
			if (position.x > (gameObjectPosition.x - bounds.extents.x - padding))
			{
				if (position.x < (gameObjectPosition.x + bounds.extents.x + padding))
				{
					if (position.y > (gameObjectPosition.y - bounds.extents.y - padding))
					{
						if (position.y < (gameObjectPosition.y + bounds.extents.y + padding))
						{
							return true;
						}
					}
				}
			}
		}

		return false;
	}
	
	public static void HighlightGameObjectIfTouching(GameObject gameObject)
	{
		bool highlighted = TouchingGameObject(gameObject);
		UpdateGameObject(gameObject, highlighted);
	}
	
	public static void UpdateGameObject(GameObject gameObject, bool highlighted)
	{
		GameObject parent = gameObject;
		for (int i = 0; i < parent.transform.childCount + 1; i++)
		{
			if (i > 0)
			{
				gameObject = parent.transform.GetChild(i - 1).gameObject;
			}
			Renderer renderer = gameObject.GetComponent<Renderer>();
			if (renderer != null)
			{
				UpdateMaterial(renderer.material, highlighted);
			}
		}
	}
	
	public static void UpdateMaterial(Material material, bool highlighted)
	{
		Color color = material.color;
		// Highlight shows as alpha 0.25, and removing it restores full opacity.
		color.a = highlighted ? 0.25f : 1f;
		material.color = color;
	}

	public static float IncrementHue(float hue, float amount)
	{
		// Wraps the hue into 0 to 360: 355 plus 10 gives 5, and 10 minus 20 gives 350.
		hue += amount;
		while (hue >= 360f)
		{
			hue -= 360f;
		}
		while (hue < 0)
		{
			hue += 360;
		}
		return hue;
	}
}
