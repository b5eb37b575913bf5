using System;
using UnityEngine;

/// <summary>
/// The start: does the engine's host part. It registers the scenes, opens scene 0, then reads one
/// command a line from standard input (wait N, key NAME [N], touch X Y [N], show) until the input
/// ends or the game quits.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Engine.Reset();
		Engine.LoadScene(0);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
			{
				continue;
			}
			switch (words[0])
			{
				case "wait":
					Frames(Number(words, 1, 1), null);
					break;
				case "key":
					KeyCode key = Enum.Parse<KeyCode>(words[1]);
					Frames(Number(words, 2, 1), () => Input.Hold(key));
					break;
				case "touch":
					float x = float.Parse(words[1]);
					float y = float.Parse(words[2]);
					Frames(Number(words, 3, 1), () => Input.Touch(x, y));
					break;
				case "show":
					Console.WriteLine(string.Join(Environment.NewLine, Engine.Describe()));
					break;
				default:
					Console.WriteLine("unknown command: " + line);
					break;
			}
		}
	}

	static int Number(string[] words, int index, int fallback)
	{
		return words.Length > index ? int.Parse(words[index]) : fallback;
	}

	static void Frames(int count, Action input)
	{
		for (int i = 0; i < count && !Engine.quit; i++)
		{
			if (input != null)
			{
				input();
			}
			Engine.Frame();
		}
	}
}
