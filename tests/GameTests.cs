/*
 * Plays whole runs through the driver and checks what the game shows and stores: an unsteered
 * start, a run steered past the helix into level 2, a crash, an Escape exit and touch steering.
 * SteeredFrame looks each frame for the closest obstacle not yet passed and holds the arrow key
 * that brings the steering angle toward its opening. UntilDead runs frames until the game reports
 * a death. Each test begins with Driver.Launch, which gives it a new prefs file and a fresh menu,
 * so no test sees another's saved best or sound setting.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	static Obstacle[] Obstacles(Game game)
	{
		// Gates come first, then helix pieces, each taken as the Obstacle component of one listed
		// object, passed or not; SteeredFrame and the assertions filter or sort this array
		// themselves.
		return game.gatePrefab.gameObjects.Concat(game.helixPrefab.gameObjects).Select(gameObject => gameObject.GetComponent<Obstacle>()).ToArray();
	}

	static float Wrap(float angle)
	{
		// C#'s % keeps the dividend's sign, so both directions need a fix: Wrap(350) gives 350,
		// above 180, so -10; Wrap(-200) gives -200, below -180, so 160.
		angle %= 360f;
		return angle > 180f ? angle - 360f : angle < -180f ? angle + 360f : angle;
	}

	/// <summary>
	/// One frame steered by the arrow keys toward the next obstacle's opening: a gate's gap is at
	/// its angle less 135, a helix piece's walls are at its angle less 90, so its sides are clear.
	/// The target moves 8 degrees a frame while a key is held, as Game's does.
	/// </summary>
	static void SteeredFrame(Game game, ref float target)
	{
		// The smallest z among obstacles not yet passed is the next one ahead of the ship.
		Obstacle next = Obstacles(game).Where(obstacle => !obstacle.passed).OrderBy(obstacle => obstacle.transform.position.z).First();
		float clear = next.type == Obstacle.Type.Gate ? next.anglesTarget.x - 135f : next.anglesTarget.x;
		// A helix piece is clear on both sides, so when the chosen side is more than 90 degrees
		// away the opposite side is used; for example, a target of 0 and a clear angle of 120
		// gives 300, which wraps to a turn of -60.
		if (next.type == Obstacle.Type.Helix && Math.Abs(Wrap(clear - target)) > 90f)
		{
			clear += 180f;
		}
		float turn = Wrap(clear - target);
		// A step is 8 degrees, so within 4 degrees no key is held; another step would only
		// overshoot to the other side. From a target of 0 and a clear angle of 30 the turn is 30,
		// so RightArrow is held and the target becomes 8.
		if (Math.Abs(turn) > 4f)
		{
			Input.Hold(turn > 0f ? KeyCode.RightArrow : KeyCode.LeftArrow);
			target += turn > 0f ? 8f : -8f;
		}
		Engine.Frame();
	}

	static void UntilDead(Game game)
	{
		// 600 frames is the cap; if the game has not died by then, the assertion fails.
		for (int i = 0; i < 600 && !game.dead; i++)
		{
			Engine.Frame();
		}
		Assert.True(game.dead);
	}

	[Fact]
	public void FirstGatePassesUnsteeredWithTheRunShown()
	{
		Driver.Launch();
		Game game = Driver.Play();
		// 125 frames after the run starts is enough to reach the first gate, and the test then
		// checks that the ship is still alive.
		Driver.Frames(125);

		Assert.False(game.dead);
		Assert.Equal("1", game.scoreContainer.levelTextOne.text);
		Assert.Equal("4", game.scoreContainer.gatesTextOne.text);
		Assert.Contains("label \"16.7 ms (60 fps)\"", Engine.Describe());
		// The camera trails the ship by between 7.6 and 7.8 units along z.
		Assert.InRange(Camera.main.transform.position.z - game.player.transform.position.z, -7.8f, -7.6f);
		Assert.NotEmpty(Engine.FindAll<Background>(true));
		Assert.True(Obstacles(game).Count(obstacle => obstacle.transform.position.z > game.player.transform.position.z) >= 9);
	}

	[Fact]
	public void SteeredRunPassesTheHelixAndLevelsUpWithTheMusicMuffledInside()
	{
		Driver.Launch();
		Game game = Driver.Play();
		Score score = game.scoreContainer;
		AudioLowPassFilter filter = game.musicAudioSource.GetComponent<AudioLowPassFilter>();
		float target = 0f;
		float lowestCutoff = filter.cutoffFrequency;
		// The loop stops at death, at the level text turning to 2, or after 900 frames. The cutoff
		// is sampled on every frame because it only drops while the ship is inside the helix.
		for (int i = 0; i < 900 && !game.dead && score.levelTextOne.text != "2"; i++)
		{
			SteeredFrame(game, ref target);
			lowestCutoff = Math.Min(lowestCutoff, filter.cutoffFrequency);
		}

		Assert.False(game.dead);
		Assert.Equal("2", score.levelTextOne.text);
		Assert.Equal("10", score.gatesTextOne.text);
		Assert.True(lowestCutoff < 3000f);
	}

	[Fact]
	public void UnsteeredRunCrashesSavesBestAndReturnsInTheGatesColour()
	{
		string prefs = Driver.Launch();
		Game game = Driver.Play();
		UntilDead(game);
		float shipZ = game.player.transform.position.z;
		// The obstacle nearest the ship along z at death is taken as the one it hit.
		Obstacle hit = Obstacles(game).OrderBy(obstacle => Math.Abs(obstacle.transform.position.z - shipZ)).First();
		Color hitColor = hit.GetComponent<MeshRenderer>().material.color;

		Assert.Equal(Obstacle.Type.Gate, hit.type);
		// The hit gate's colour must match the menu colour, and the menu's first gate must show
		// that colour after the return to scene 0.
		Assert.True(Driver.Near(hitColor, Helper.SharedInstance().menuColor));
		Assert.Contains("Best=1", File.ReadAllText(prefs));
		Assert.True(game.shakyCam.playerParticles.isPlaying);
		Assert.True(Driver.Near(hitColor, game.shakyCam.obstacleParticles.GetComponent<ParticleSystemRenderer>().material.color));
		// 110 frames after the crash the game scene is still shown; the return to the menu comes
		// after that.
		Driver.Frames(110);
		Assert.Equal(1, Engine.sceneIndex);
		Driver.UntilScene(0, 2);
		Menu menu = Driver.Find<Menu>();
		Assert.True(Driver.Near(hitColor, menu.gates[0].GetComponent<MeshRenderer>().material.color));
		Assert.Equal("1", menu.bestContainer.transform.Find("Score").GetComponent<TextMesh>().text);
		Assert.False(menu.lastContainer.activeInHierarchy);
	}

	[Fact]
	public void EscapeEndsTheRunWithoutAHit()
	{
		Driver.Launch();
		Color menuColor = Helper.SharedInstance().menuColor;
		Game game = Driver.Play();
		Driver.Key(KeyCode.Escape);

		Assert.True(game.dead);
		// With no hit, the menu colour is unchanged and the obstacle particles keep the same
		// colour as the ship's particles.
		Assert.Equal(menuColor, Helper.SharedInstance().menuColor);
		Assert.Equal(game.shakyCam.playerParticles.GetComponent<ParticleSystemRenderer>().material.color, game.shakyCam.obstacleParticles.GetComponent<ParticleSystemRenderer>().material.color);
		Driver.Frames(110);
		Driver.UntilScene(0);
	}

	[Fact]
	public void TouchHalvesTurnTheShipApartAndFadeTheirHints()
	{
		Driver.Launch();
		Game game = Driver.Play();
		for (int i = 0; i < 20; i++)
		{
			// x 100 is a touch on the left half and x 980 one on the right half. The right half is
			// held for 40 frames, because the ship has to come back across the centre from below
			// -1 before it can pass 1.
			Input.Touch(100f, 900f);
			Engine.Frame();
		}
		Assert.True(game.player.transform.position.x < -1f);
		Assert.True(game.tutorialContainer.leftButton.color.a < 0.05f);
		Assert.True(game.tutorialContainer.rightButton.color.a > 0.95f);

		for (int i = 0; i < 40; i++)
		{
			Input.Touch(980f, 900f);
			Engine.Frame();
		}
		Assert.True(game.player.transform.position.x > 1f);
		Assert.True(game.tutorialContainer.rightButton.color.a < 0.05f);
	}
}
