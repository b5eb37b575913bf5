/*
 * Runs one play session. It pools gate and helix obstacles plus background pieces, moves the
 * player forward each frame, and keeps placing new obstacles ahead as pool slots free up. Update
 * drives UpdatePlayer, UpdateObstacles and UpdateBackground. UpdateObstacles reacts to the one
 * obstacle just passed, then calls AddObstacle, which lays out gates until the gate count reaches
 * zero and then an eight-piece helix that raises the level. ConfigureObstacle chains position and
 * color through lastObstacle and nextObstacleDistance. A collision or Escape calls Kill, which
 * saves the score, stops everything and reloads scene 0.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class Game : MonoBehaviour
{
	public GameObject playerContainer;
	public GameObject obstacleContainer;
	public GameObject backgroundContainer;
	public Score scoreContainer;
	public Tutorial tutorialContainer;

	public Player player;
	public ReusablePrefab gatePrefab;
	public ReusablePrefab helixPrefab;
	public ReusablePrefab backgroundPrefab;
	public ShakyCam shakyCam;
	public AudioSource musicAudioSource;
	public AudioSource helixAudioSource;

	bool soundEnabled;

	public bool inHelix;

	Obstacle[] allObstacles;
	float playerRotation = 0f;
	float playerRotationTarget = 0f;
	/// <summary>
	/// Gap in z from the last placed obstacle to the next one. The first obstacle goes at 120;
	/// later gaps come from Obstacle.NextDistance, scaled by level in AddGate.
	/// </summary>
	float nextObstacleDistance = 120f;

	int level = 1;
	/// <summary>
	/// Gates still to place before the next helix; AddGate counts it down and AddHelix refills it.
	/// </summary>
	int gates = 5;
	/// <summary>
	/// Last level whose helix End piece was passed, starting at 1; Kill saves and reports this
	/// value.
	/// </summary>
	int score = 1;

	/// <summary>
	/// Most recently placed obstacle. It is null only before the first placement, which changes how
	/// angle, position and color are chosen.
	/// </summary>
	Obstacle lastObstacle;

	public bool dead;

	AsyncOperation async;

	void Start()
	{
		// Calling this first makes sure Helper.Setup (frame rate and leaderboard sign-in) has run.
		Helper.SharedInstance();

		for (int i = 0; i < obstacleContainer.transform.childCount; i++)
		{
			Transform child = obstacleContainer.transform.GetChild(i);
			Destroy(child.gameObject);
		}

		for (int i = 0; i < backgroundContainer.transform.childCount; i++)
		{
			Transform child = backgroundContainer.transform.GetChild(i);
			Destroy(child.gameObject);
		}

		System.GC.Collect();

		gatePrefab.CreateGameObjects(10, obstacleContainer.transform);
		helixPrefab.CreateGameObjects(10, obstacleContainer.transform);

		// allObstacles holds every pooled gate followed by every helix piece, so UpdateObstacles
		// and Kill scan both pools in one loop.
		int obstacleCount = gatePrefab.gameObjects.Length + helixPrefab.gameObjects.Length;
		allObstacles = new Obstacle[obstacleCount];

		int index = 0;
		for (int i = 0; i < gatePrefab.gameObjects.Length; i++)
		{
			allObstacles[index] = gatePrefab.gameObjects[i].GetComponent<Obstacle>();
			index++;
		}

		for (int i = 0; i < helixPrefab.gameObjects.Length; i++)
		{
			allObstacles[index] = helixPrefab.gameObjects[i].GetComponent<Obstacle>();
			index++;
		}

		backgroundPrefab.CreateGameObjects(20, backgroundContainer.transform);

		shakyCam.size = new Vector3(5f, 5f);

		scoreContainer.SetLevel(level);
		scoreContainer.SetGates(gates);

		soundEnabled = Helper.Sound();
		if (soundEnabled)
		{
			musicAudioSource.Play();
			helixAudioSource.Play();
		}
	}

	/// <summary>
	/// Called every frame. Either add may return false when its pool has no free slot, and the
	/// attempt then repeats on the next frame.
	/// </summary>
	void AddObstacle()
	{
		if (gates > 0)
		{
			AddGate();
		}
		else
		{
			AddHelix();
		}
	}

	bool AddGate()
	{
		if (!gatePrefab.NextAvailable())
		{
			return false;
		}
		// The decrement comes before the gate number is stored, so stored gate numbers count down
		// to 0.
		gates--;

		GameObject gameObject = gatePrefab.NextGameObject();
		Obstacle obstacle = gameObject.GetComponent<Obstacle>();
		obstacle.level = level;
		obstacle.gate = gates;
		obstacle.type = Obstacle.Type.Gate;
		obstacle.section = Obstacle.Section.None;
		obstacle.anglesTarget.x = 135f;

		// Spin grows with level: level 1 gives 0, and level 3 gives a maximum of 1. The speed is
		// drawn between a quarter of that maximum and the maximum itself, then given a random
		// sign.
		float rotationSpeed = (level - 1) * 0.5f;
		rotationSpeed = Mathf.Max(rotationSpeed, 0f);
		rotationSpeed = UnityEngine.Random.Range(rotationSpeed * 0.25f, rotationSpeed);
		rotationSpeed = UnityEngine.Random.Range(0, 100) < 50 ? rotationSpeed : -rotationSpeed;
		obstacle.rotationSpeed = rotationSpeed;
		// Only the very first gate keeps the 135 degree angle; every later gate gets a random
		// angle.
		if (lastObstacle != null)
		{
			obstacle.anglesTarget.x = UnityEngine.Random.Range(0f, 360f);
		}

		float distance = obstacle.NextDistance();

		//TUTORIAL PATH 3
		if (level == 3 && gates >= 5)
		{
			float direction = gates % 2 == 0 ? 60f : -60f;
			direction += UnityEngine.Random.Range(-10f, 10f);
			obstacle.anglesTarget.x = 135f + direction;
			obstacle.rotationSpeed = 0f;
			if (gates > 5)
			{
				distance *= 0.67f;
			}
		}
		//TUTORIAL PATH 4
		if (level == 6 && gates >= 20)
		{
			float direction = gates % 2 == 0 ? 60f : -60f;
			direction += UnityEngine.Random.Range(-10f, 10f);
			obstacle.anglesTarget.x = 315f + direction;
			obstacle.rotationSpeed = 0f;
			if (gates > 20)
			{
				distance *= 0.5f;
			}
		}

		// From level 7 the gap shrinks by a tenth per level and stays at half from level 11 on: a
		// 50 gap becomes 45 at level 7 and 25 at level 11 and above.
		if (level == 7)
		{
			distance *= 0.9f;
		}
		if (level == 8)
		{
			distance *= 0.8f;
		}
		if (level == 9)
		{
			distance *= 0.7f;
		}
		if (level == 10)
		{
			distance *= 0.6f;
		}
		if (level >= 11)
		{
			distance *= 0.5f;
		}

		gameObject.transform.eulerAngles = obstacle.anglesTarget;

		ConfigureObstacle(obstacle, false);

		// ConfigureObstacle has already used the previous gap, so this value spaces the obstacle
		// placed after this one.
		nextObstacleDistance = distance;

		return true;
	}
	
	bool AddHelix()
	{
		// A helix chains off lastObstacle, so it is only laid once at least one gate exists.
		if (lastObstacle == null)
		{
			return false;
		}

		int count = 8;
		// All eight pieces need slots; Available tests the slot eight steps ahead of the current
		// index.
		if (!helixPrefab.Available(count))
		{
			return false;
		}

		// The refill uses the old level: leaving level 1 gives 10 gates at level 2, and leaving
		// level 2 gives 15 at level 3.
		gates = 5 + (level * 5);
		level++;

		// One mirroring sign is picked for the whole helix, so every piece is flipped the same
		// way.
		float direction = UnityEngine.Random.Range(0, 100) > 50 ? 1f : -1f;
		for (int i = 0; i < count; i++)
		{
			GameObject gameObject = helixPrefab.NextGameObject();

			Obstacle obstacle = gameObject.GetComponent<Obstacle>();
			obstacle.level = level;
			obstacle.gate = gates;
			obstacle.type = Obstacle.Type.Helix;

			if (i == 0)
			{
				obstacle.section = Obstacle.Section.Start;
			}
			else if (i == count - 1)
			{
				obstacle.section = Obstacle.Section.End;
				// The End piece is hidden but still positioned. JustPassedObstacle ignores active
				// state, so passing it still ends the helix.
				obstacle.gameObject.SetActive(false);
			}
			else
			{
				obstacle.section = Obstacle.Section.Middle;
			}

			Vector3 scale = obstacle.transform.localScale;
			// NextGameObject resets localScale to the template's, so this flip does not build up
			// as slots are reused.
			scale.x *= direction;
			obstacle.transform.localScale = scale;

			float x = i % 2 == 0 ? 90f : 270f;
			obstacle.anglesTarget.x = x;
			obstacle.transform.eulerAngles = obstacle.anglesTarget;

			// The first piece keeps the previous hue and each later piece adds 5 degrees, so the
			// End piece sits 35 degrees past the gate before it.
			ConfigureObstacle(obstacle, i != 0);

			// Start and Middle pieces give 22 and End gives 72, so the first gate after a helix
			// lands 72 beyond the End piece.
			nextObstacleDistance = obstacle.NextDistance();
		}

		return true;
	}

	void ConfigureObstacle(Obstacle obstacle, bool incrementHue)
	{
		// need to update game object position, because next prefab comes in might have been disabled a while ago
		float z = nextObstacleDistance;
		// Positions chain: with the last obstacle at z 300 and a gap of 50, the new one goes to
		// 350. The very first obstacle goes at the bare gap of 120.
		if (lastObstacle != null)
		{
			z += lastObstacle.transform.position.z;
		}

		Vector3 position = obstacle.transform.position;
		position.z = z;
		obstacle.transform.position = position;

		// This arms JustPassedObstacle for the new placement. Pool copies start with passed true,
		// so slots not yet placed never trigger.
		obstacle.passed = false;

		// first time
		if (lastObstacle == null)
		{
			// The first obstacle keeps its template color and seeds the player, score and tutorial
			// colors from it.
			player.Colorize(obstacle);
			scoreContainer.Colorize(obstacle);
			tutorialContainer.Colorize(obstacle);
		}
		else
		{
			float hue = 0f;
			float saturation = 0f;
			float value = 0f;
			// Saturation and value are copied from the previous obstacle; only the hue may move.
			ColorHue.ColorToHSV(lastObstacle.GetComponent<MeshRenderer>().material.color, out hue, out saturation, out value);
			if (incrementHue)
			{
				hue += 5f;
				while (hue >= 360f)
				{
					hue -= 360f;
				}
			}
			obstacle.GetComponent<MeshRenderer>().material.color = ColorHue.ColorFromHSV(hue, saturation, value);
		}

		lastObstacle = obstacle;
	}

	void Update()
	{
		// Audio keeps easing after death, so it runs before the dead check.
		UpdateAudio();

		if (dead)
		{
			return;
		}

		UpdatePlayer();
		UpdateObstacles();
		UpdateBackground();

		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape ends the run like a crash. No collision is passed, so menuColor keeps its
			// current value.
			Kill(null);
		}
	}

	void UpdatePlayer()
	{
		// Movement is scaled to a 60 fps frame. At 30 fps the scale is 2, so each held frame turns
		// the target 16 degrees and moves 2 units forward.
		float frameRateScale = Time.deltaTime / 0.016666668f;
		float playerXSpeed = 8f * frameRateScale;
		float playerZSpeed = 1f * frameRateScale;

		// Keyboard and mouse inputs add up, so holding an arrow key while pressing the mouse on
		// the same side doubles the turn.
		if (Input.GetKey(KeyCode.LeftArrow))
		{
			playerRotationTarget -= playerXSpeed;
			tutorialContainer.leftPressed = true;
		}
		if (Input.GetKey(KeyCode.RightArrow))
		{
			playerRotationTarget += playerXSpeed;
			tutorialContainer.rightPressed = true;
		}
		if (Input.GetMouseButton(0))
		{
			if (Input.mousePosition.x < Screen.width * 0.5)
			{
				playerRotationTarget -= playerXSpeed;
				tutorialContainer.leftPressed = true;
			}
			else
			{
				playerRotationTarget += playerXSpeed;
				tutorialContainer.rightPressed = true;
			}
		}

		// The actual rotation eases an eighth of the way to the target each frame; this step is
		// not scaled by frame time.
		playerRotation += (playerRotationTarget - playerRotation) * 0.125f;
		Vector3 angles = playerContainer.transform.eulerAngles;
		angles.z = playerRotation;
		playerContainer.transform.eulerAngles = angles;

		Vector3 position = playerContainer.transform.position;
		position.z += playerZSpeed;
		playerContainer.transform.position = position;

		Vector3 shipAngles = player.transform.localEulerAngles;
		// Ship yaw is half the remaining lag, so the ship tilts while turning and levels out as
		// the rotation catches up: a 16 degree lag gives 8 degrees of yaw.
		float shipAngle = playerRotation - playerRotationTarget;
		shipAngles.y = shipAngle * 0.5f;
		player.transform.localEulerAngles = shipAngles;
	}

	void UpdateObstacles()
	{
		// The break means at most one passed obstacle is handled per frame. Any other obstacle
		// passed in the same frame stays unmarked and is handled on the next frame.
		for (int i = 0; i < allObstacles.Length; i++)
		{
			Obstacle obstacle = allObstacles[i];
			if (JustPassedObstacle(obstacle))
			{
				if (obstacle.type == Obstacle.Type.Helix)
				{
					if (obstacle.section == Obstacle.Section.Start)
					{
						// Entering a helix sets inHelix, which makes UpdateAudio lower the music
						// cutoff and raise the helix track. The helix track is restarted from the
						// beginning.
						inHelix = true;
						if (soundEnabled)
						{
							helixAudioSource.Stop();
							helixAudioSource.Play();
						}
					}
					else if (obstacle.section == Obstacle.Section.End)
					{
						inHelix = false;
						// The level and gate display and the score only change when a helix End
						// piece is passed.
						scoreContainer.SetLevel(obstacle.level);
						scoreContainer.SetGates(obstacle.gate);
						score = obstacle.level;
					}
					player.Colorize(obstacle);
					scoreContainer.Colorize(obstacle);
				}
				else if (obstacle.type == Obstacle.Type.Gate)
				{
					scoreContainer.SetGates(obstacle.gate);
				}
				break;
			}
		}

		AddObstacle();
	}

	bool JustPassedObstacle(Obstacle obstacle)
	{
		if (!obstacle.passed)
		{
			// An obstacle counts as passed once its z falls behind the player's.
			if (obstacle.transform.position.z < player.transform.position.z)
			{
				obstacle.passed = true;
				return true;
			}
		}
		return false;
	}

	void UpdateBackground()
	{
		// At most one background piece is placed per frame. Pieces sit 60 apart in local z,
		// starting from 0.
		if (backgroundPrefab.NextAvailable())
		{
			float z = 0;
			if (backgroundPrefab.lastGameObject != null)
			{
				z = backgroundPrefab.lastGameObject.transform.localPosition.z + 60;
			}
			GameObject gameObject = backgroundPrefab.NextGameObject();
			Background background = gameObject.GetComponent<Background>();
			background.game = this;

			Vector3 position = background.transform.localPosition;
			position.z = z;
			background.transform.localPosition = position;

			float hue = 0f;
			float saturation = 0f;
			float value = 0f;
			ColorHue.ColorToHSV(player.trail.material.color, out hue, out saturation, out value);
			// The background hue is 90 below the trail's hue and is passed on unwrapped, so it can
			// be negative.
			hue -= 90f;
			background.Configure(hue);
		}
	}

	void UpdateAudio()
	{
		// The low-pass cutoff eases 20% per frame toward 2000 inside a helix or after death, and
		// toward 22000 otherwise.
		float cutoffFrequency = 22000;
		if (inHelix || dead)
		{
			cutoffFrequency = 2000f;
		}
		AudioLowPassFilter musicFilter = musicAudioSource.GetComponent<AudioLowPassFilter>();
		musicFilter.cutoffFrequency += (cutoffFrequency - musicFilter.cutoffFrequency) * 0.2f;

		if (dead)
		{
			// After death, music pitch and volume each lose 2% of their current value per frame,
			// fading out during the wait before the menu appears.
			musicAudioSource.pitch += (0 - musicAudioSource.pitch) * 0.02f;
			musicAudioSource.volume += (0 - musicAudioSource.volume) * 0.02f;
		}

		float helixVolume = inHelix && !dead ? 1f : 0f;
		helixAudioSource.volume += (helixVolume - helixAudioSource.volume) * 0.05f;
	}

	void LateUpdate()
	{

	}

	public void HandleShipCollision(Collision collision)
	{
		Kill(collision);
	}
	
	void Kill(Collision collision)
	{
		// This guard keeps a crash followed by Escape, or a second collision, from running the
		// death sequence twice.
		if (dead)
		{
			return;
		}
		dead = true;

		Helper helper = Helper.SharedInstance();
		helper.reverseShakyCamDirection = true;

		Helper.UpdateBest(score);

		Leaderboards leaderboards = Leaderboards.SharedInstance();
		leaderboards.ReportScore(score);

		if (collision != null)
		{
			// The color comes from the parent of the object that was hit; Menu.Start uses it to
			// tint the menu.
			helper.menuColor = collision.gameObject.transform.parent.GetComponent<MeshRenderer>().material.color;
		}

		player.Kill();

		for (int i = 0; i < allObstacles.Length; i++)
		{
			Obstacle obstacle = allObstacles[i];
			obstacle.Kill();
		}

		shakyCam.Kill(collision);
		scoreContainer.Kill();
		tutorialContainer.Kill();

		// Scene 0 loads in the background with activation held. DelayLoadMenu releases it 2
		// seconds later, so the death effects can play out first.
		StartCoroutine("LoadMenu");
		Invoke("DelayLoadMenu", 2f);
	}

	IEnumerator LoadMenu()
	{
		async = SceneManager.LoadSceneAsync(0);
		async.allowSceneActivation = false;
		yield return async;
	}

	void DelayLoadMenu()
	{
		async.allowSceneActivation = true;
	}
}
