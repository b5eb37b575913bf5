using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the program as Play's start does, on a prefs file of the test's own, and drives it.</summary>
static class Driver
{
	/// <summary>A fresh start (the game's own singletons too) on the prefs file, the menu settled.</summary>
	public static string Launch(string prefs = null)
	{
		prefs = prefs ?? Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
		foreach (Type type in new[] { typeof(Helper), typeof(Leaderboards) })
		{
			type.GetField("sharedInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		}
		Scenes.Register();
		Engine.Reset();
		Engine.LoadScene(0);
		Frames(60);
		return prefs;
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Engine.Frame();
		}
	}

	public static T Find<T>() where T : Component
	{
		return Engine.FindAll<T>(true).FirstOrDefault();
	}

	public static void Tap(GameObject target)
	{
		Vector3 point = Camera.main.WorldToScreenPoint(target.transform.position);
		Input.Touch(point.x, point.y);
		Frames(2);
	}

	public static void Key(KeyCode key)
	{
		Input.Hold(key);
		Engine.Frame();
	}

	/// <summary>Runs frames until the scene of that index is shown, at most 20, then lets its camera settle.</summary>
	public static void UntilScene(int index, int settle = 60)
	{
		for (int i = 0; i < 20 && Engine.sceneIndex != index; i++)
		{
			Engine.Frame();
		}
		Assert.Equal(index, Engine.sceneIndex);
		Frames(settle);
	}

	/// <summary>From the settled menu, a tap on Play and the run's first frames.</summary>
	public static Game Play()
	{
		Tap(Find<Menu>().playButton);
		UntilScene(1, 2);
		return Find<Game>();
	}

	public static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	public static bool Near(Color a, Color b)
	{
		return Math.Abs(a.r - b.r) < 0.01f && Math.Abs(a.g - b.g) < 0.01f && Math.Abs(a.b - b.b) < 0.01f;
	}
}
