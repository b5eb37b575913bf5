/*
 * Drives the menu, settings and credits scenes: how best and last scores are shown, which screens
 * the buttons and Escape open, and the sound setting kept in the prefs file, including across a
 * fresh launch on the same file.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void BestAndLastFollowTheirRules()
	{
		Driver.Launch();
		Menu menu = Driver.Find<Menu>();
		// On a fresh prefs file with no runs, neither the best panel nor the last panel is shown,
		// and the title sits at y 4.5.
		Assert.False(menu.bestContainer.activeInHierarchy);
		Assert.False(menu.lastContainer.activeInHierarchy);
		Assert.Equal(4.5f, menu.titleText.transform.position.y, 3);

		Helper.UpdateBest(3);
		// A score of 2 below the best of 3 leaves the best at 3 and shows 2 as the last score. The
		// scene is reloaded so the menu reads the new values.
		Helper.UpdateBest(2);
		Engine.LoadScene(0);
		Driver.Frames(2);
		menu = Driver.Find<Menu>();
		Assert.Equal("3", menu.bestContainer.transform.Find("Score").GetComponent<TextMesh>().text);
		Assert.Equal("2", menu.lastContainer.transform.Find("Score").GetComponent<TextMesh>().text);
		Assert.True(menu.lastContainer.activeInHierarchy);
		// When the last panel is shown, the title moves up to y 5.
		Assert.Equal(5f, menu.titleText.transform.position.y, 3);

		// A last score equal to the best hides the last panel again.
		Helper.UpdateBest(3);
		Engine.LoadScene(0);
		Driver.Frames(2);
		Assert.True(Driver.Find<Menu>().bestContainer.activeInHierarchy);
		Assert.False(Driver.Find<Menu>().lastContainer.activeInHierarchy);
	}

	[Fact]
	public void MenuOpensPlayAndSettingsAndEscapeQuits()
	{
		Driver.Launch();
		Driver.Play();

		// Each Launch starts over from the menu with a new prefs file, so the three checks are
		// independent of each other.
		Driver.Launch();
		Driver.Tap(Driver.Find<Menu>().settingsButton);
		Driver.UntilScene(2);

		Driver.Launch();
		Assert.False(Engine.quit);
		Driver.Key(KeyCode.Escape);
		Assert.True(Engine.quit);
	}

	[Fact]
	public void SoundTogglesIsKeptAndSilencesTheMusic()
	{
		string prefs = Driver.Launch();
		Driver.Tap(Driver.Find<Menu>().settingsButton);
		Driver.UntilScene(2);
		Settings settings = Driver.Find<Settings>();

		Driver.Tap(settings.soundButton);
		Driver.Frames(60);
		// Sound=1 goes with silenced music: a half-transparent button and a pitch near 0. A second
		// tap writes 0 and restores both.
		Assert.Contains("Sound=1", File.ReadAllText(prefs));
		Assert.Equal(0.25f, settings.soundButton.GetComponent<SpriteRenderer>().material.color.a);
		Assert.True(settings.musicAudioSource.pitch < 0.01f);

		Driver.Tap(settings.soundButton);
		Driver.Frames(60);
		Assert.Contains("Sound=0", File.ReadAllText(prefs));
		Assert.Equal(1f, settings.soundButton.GetComponent<SpriteRenderer>().material.color.a);
		Assert.True(settings.musicAudioSource.pitch > 0.99f);
	}

	[Fact]
	public void CreditsAndQuitLeadBack()
	{
		Driver.Launch();
		Driver.Tap(Driver.Find<Menu>().settingsButton);
		Driver.UntilScene(2);
		Driver.Tap(Driver.Find<Settings>().creditsButton);
		Driver.UntilScene(3);
		Driver.Tap(Driver.Find<Credits>().quitButton);
		Driver.UntilScene(2);
		Driver.Tap(Driver.Find<Settings>().quitButton);
		Driver.UntilScene(0);

		Driver.Tap(Driver.Find<Menu>().settingsButton);
		Driver.UntilScene(2);
		Driver.Tap(Driver.Find<Settings>().creditsButton);
		Driver.UntilScene(3);
		Driver.Key(KeyCode.Escape);
		Driver.UntilScene(2);
		Driver.Key(KeyCode.Escape);
		Driver.UntilScene(0);
	}

	[Fact]
	public void BestAndSoundSurviveARestart()
	{
		string prefs = Driver.Launch();
		Helper.UpdateBest(4);
		Helper.ToggleSound();

		// Passing the same prefs path back to Launch simulates a restart. Only the file carries
		// the best score and the sound setting across it.
		Driver.Launch(prefs);
		Menu menu = Driver.Find<Menu>();
		Assert.Equal("4", menu.bestContainer.transform.Find("Score").GetComponent<TextMesh>().text);
		Assert.Equal(0f, menu.musicAudioSource.pitch);
		Assert.False(Helper.Sound());
	}
}
