using System;
using UnityEngine;

/// <summary>
/// Builds the four scenes by build index, as their scene files would: every public field wired,
/// placeholder art (plain objects, unit sprites and meshes), neutral words.
/// </summary>
public static class Scenes
{
	/// <summary>The ring the ship flies on and the obstacles' walls stand on.</summary>
	public const float TunnelRadius = 3f;

	/// <summary>
	/// Obstacle templates take this colour, so every obstacle copied from them starts with it.
	/// </summary>
	static readonly Color red = new Color(0.91764706f, 0.25490198f, 0.25490198f, 1f);

	public static void Register()
	{
		// The indexes are the build indexes scenes are loaded by: the tests load 0 for the menu, 1
		// for a run, 2 for settings and 3 for credits.
		Engine.RegisterScene(0, Menu);
		Engine.RegisterScene(1, Game);
		Engine.RegisterScene(2, Settings);
		Engine.RegisterScene(3, Credits);
	}

	static GameObject Object(string name, Transform parent, float x, float y, float z = 0f)
	{
		// A null parent makes a root object of the current scene.
		GameObject gameObject = new GameObject(name, parent);
		gameObject.transform.localPosition = new Vector3(x, y, z);
		return gameObject;
	}

	static TextMesh Text(string name, Transform parent, float x, float y, string text)
	{
		GameObject gameObject = Object(name, parent, x, y);
		gameObject.AddComponent<MeshRenderer>();
		TextMesh textMesh = gameObject.AddComponent<TextMesh>();
		textMesh.text = text;
		return textMesh;
	}

	static GameObject Button(string name, float x, float y, float width, float height, string title = null)
	{
		GameObject button = Object(name, null, x, y);
		button.transform.localScale = new Vector3(width, height, 1f);
		button.AddComponent<SpriteRenderer>();
		if (title != null)
		{
			// The title is a child, so it is also scaled by the button: on a 6 x 2 button it ends
			// up 3 x 1.
			Text("Title", button.transform, 0f, 0f, title).transform.localScale = new Vector3(0.5f, 0.5f, 1f);
		}
		return button;
	}

	static AudioSource Audio(string name)
	{
		return Object(name, null, 0f, 0f).AddComponent<AudioSource>();
	}

	static ShakyCam Camera()
	{
		// Ten units back from the scene objects, which are all built near z 0.
		GameObject camera = Object("Main Camera", null, 0f, 0f, -10f);
		camera.AddComponent<Camera>();
		return camera.AddComponent<ShakyCam>();
	}

	static GameObject Pair(string name, float x, float y, string title, string value, string valueName)
	{
		GameObject pair = Object(name, null, x, y);
		Text("Title", pair.transform, 0f, 0.6f, title);
		// The value child is found by this name, as "Score" is in the tests, so it must match the
		// name callers look up.
		Text(valueName, pair.transform, 0f, -0.4f, value);
		return pair;
	}

	/// <summary>An obstacle template: an inactive ring mesh with walls at local angles p, (r cos p, 0, r sin p).</summary>
	static ReusablePrefab ObstacleTemplate(string name, Obstacle.Type type, int firstAngle, int lastAngle)
	{
		GameObject template = Object(name, null, 0f, 0f);
		// Local wall angles are measured in this orientation; changing it turns every obstacle's
		// walls and so moves the openings a run must steer for.
		template.transform.eulerAngles = new Vector3(135f, -90f, -90f);
		template.AddComponent<MeshRenderer>().material.color = red;
		template.AddComponent<Obstacle>().type = type;
		// One wall every 15 degrees, both ends included. A gate's 165 to 465 gives 21 walls and
		// leaves a 60-degree gap from 105 to 165, centred on 135. A helix piece's 45 to 135 gives
		// 7 walls centred on 90.
		for (int angle = firstAngle; angle <= lastAngle; angle += 15)
		{
			float p = angle * Mathf.Deg2Rad;
			// Walls lie in the template's local x-z plane on the tunnel ring; angle 90 gives (0,
			// 0, 3).
			GameObject wall = Object("Wall", template.transform, TunnelRadius * (float)Math.Cos(p), 0f, TunnelRadius * (float)Math.Sin(p));
			wall.AddComponent<SphereCollider>().radius = 0.4f;
		}
		// Inactive, so the template itself never shows or collides; only its copies take part in a
		// run.
		template.SetActive(false);
		return template.AddComponent<ReusablePrefab>();
	}

	static void Menu()
	{
		Menu menu = Object("Menu", null, 0f, 0f).AddComponent<Menu>();
		menu.shakyCam = Camera();
		menu.titleText = Text("Title", null, 0f, 5f, "-");
		menu.bestContainer = Pair("Best", -2f, 1.5f, "BEST", "0", "Score");
		menu.lastContainer = Pair("Last", 2f, 1.5f, "LAST", "0", "Score");
		menu.playButton = Button("Play", 0f, -2f, 3f, 3f);
		menu.settingsButton = Button("Settings", 0f, -6f, 1.5f, 1.5f);
		// Four gates in a row along z at 5, 10, 15 and 20.
		menu.gates = new Obstacle[4];
		for (int i = 0; i < menu.gates.Length; i++)
		{
			GameObject gate = Object("Gate", null, 0f, 0f, 5f + i * 5f);
			gate.transform.localScale = new Vector3(2f, 2f, 2f);
			gate.AddComponent<MeshRenderer>();
			menu.gates[i] = gate.AddComponent<Obstacle>();
		}
		menu.musicAudioSource = Audio("Music");
	}

	static void Settings()
	{
		Settings settings = Object("Settings", null, 0f, 0f).AddComponent<Settings>();
		settings.shakyCam = Camera();
		settings.soundButton = Button("Sound", 0f, 4f, 6f, 2f, "SOUND");
		settings.scoresButton = Button("Scores", 0f, 1f, 6f, 2f, "SCORES");
		settings.creditsButton = Button("Credits", 0f, -2f, 6f, 2f, "CREDITS");
		settings.quitButton = Button("Quit", 0f, -6f, 1.5f, 1.5f);
		settings.musicAudioSource = Audio("Music");
	}

	static void Credits()
	{
		Credits credits = Object("Credits", null, 0f, 0f).AddComponent<Credits>();
		credits.shakyCam = Camera();
		credits.createdBy = Pair("CreatedBy", 0f, 3f, "CREATED BY", "-", "Value");
		credits.musicBy = Pair("MusicBy", 0f, 0f, "MUSIC BY", "-", "Value");
		credits.quitButton = Button("Quit", 0f, -6f, 1.5f, 1.5f);
		credits.musicAudioSource = Audio("Music");
	}

	static void Game()
	{
		Game game = Object("Game", null, 0f, 0f).AddComponent<Game>();
		ShakyCam shakyCam = Camera();
		game.shakyCam = shakyCam;
		// Game and camera refer to each other, so both links must be set.
		shakyCam.game = game;
		shakyCam.gameObject.AddComponent<FPSDisplay>();
		shakyCam.playerParticles = Particles("PlayerParticles");
		shakyCam.obstacleParticles = Particles("ObstacleParticles");

		game.playerContainer = Object("PlayerContainer", null, 0f, 0f);
		// One radius below its container's origin, so the ship sits on the ring, and turning the
		// container carries it round the tunnel.
		game.player = Object("Player", game.playerContainer.transform, 0f, -TunnelRadius).AddComponent<Player>();
		game.player.ship = Object("Ship", game.player.transform, 0f, 0f);
		game.player.ship.AddComponent<MeshRenderer>();
		game.player.ship.AddComponent<SphereCollider>().radius = 0.3f;
		// Unity reports a collision only when one of the two objects has a Rigidbody, and the
		// walls have none.
		game.player.ship.AddComponent<Rigidbody>();
		game.player.ship.AddComponent<Ship>().game = game;
		game.player.trail = Object("Trail", game.player.transform, 0f, 0f).AddComponent<TrailRenderer>();

		game.obstacleContainer = Object("Obstacles", null, 0f, 0f);
		game.backgroundContainer = Object("Backgrounds", null, 0f, 0f);

		Score score = Object("Score", null, 0f, 0.8f).AddComponent<Score>();
		// All score texts are children, so they are drawn at a quarter of their own scale.
		score.transform.localScale = new Vector3(0.25f, 0.25f, 0.25f);
		score.levelTitle = Text("LevelTitle", score.transform, -1.2f, 0.6f, "LEVEL");
		score.levelTextOne = Text("LevelOne", score.transform, -1.2f, 0f, "1");
		score.levelTextTwo = Text("LevelTwo", score.transform, -1.2f, 0f, "");
		score.gatesTitle = Text("GatesTitle", score.transform, 1.2f, 0.6f, "GATES");
		score.gatesTextOne = Text("GatesOne", score.transform, 1.2f, 0f, "");
		score.gatesTextTwo = Text("GatesTwo", score.transform, 1.2f, 0f, "");
		game.scoreContainer = score;

		Tutorial tutorial = Object("Tutorial", null, 0f, -0.6f).AddComponent<Tutorial>();
		tutorial.leftButton = Object("Left", tutorial.transform, -0.4f, 0f).AddComponent<SpriteRenderer>();
		tutorial.rightButton = Object("Right", tutorial.transform, 0.4f, 0f).AddComponent<SpriteRenderer>();
		tutorial.leftButton.transform.localScale = new Vector3(0.2f, 0.2f, 1f);
		tutorial.rightButton.transform.localScale = new Vector3(0.2f, 0.2f, 1f);
		game.tutorialContainer = tutorial;

		game.musicAudioSource = Audio("Music");
		// 22000 Hz is the top of the audible range, so the music sounds unfiltered until the
		// cutoff is lowered; a helix run checks it falls below 3000.
		game.musicAudioSource.gameObject.AddComponent<AudioLowPassFilter>().cutoffFrequency = 22000f;
		game.helixAudioSource = Audio("HelixMusic");

		// A gate walls the whole ring but its gap around local angle 135; a helix piece walls a
		// quarter of it around local angle 90.
		game.gatePrefab = ObstacleTemplate("Gate", Obstacle.Type.Gate, 165, 465);
		game.helixPrefab = ObstacleTemplate("Helix", Obstacle.Type.Helix, 45, 135);

		GameObject background = Object("Background", null, 0f, 0f);
		Background backgroundScript = background.AddComponent<Background>();
		backgroundScript.plane = Object("Plane", background.transform, 0f, 30f);
		backgroundScript.plane.AddComponent<MeshRenderer>().material.color = new Color(0.2f, 0.3f, 0.6f, 1f);
		// Kept inactive like the obstacle templates, so only its copies appear.
		background.SetActive(false);
		game.backgroundPrefab = background.AddComponent<ReusablePrefab>();
	}

	static ParticleSystem Particles(string name)
	{
		GameObject particles = Object(name, null, 0f, 0f);
		particles.AddComponent<ParticleSystemRenderer>();
		return particles.AddComponent<ParticleSystem>();
	}
}
