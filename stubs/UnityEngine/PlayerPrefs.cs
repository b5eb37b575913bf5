// Stand-in for the Unity engine's PlayerPrefs: integers kept in a plain text file, one "key=value" a
// line. The file is PlayerPrefs.txt in the working directory, or the one the PLAYERPREFS_FILE
// environment variable names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;
		static string loadedPath;

		static string FilePath
		{
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt"; }
		}

		static Dictionary<string, int> Values()
		{
			if (values == null || loadedPath != FilePath)
			{
				loadedPath = FilePath;
				values = new Dictionary<string, int>();
				if (File.Exists(loadedPath))
				{
					foreach (string line in File.ReadAllLines(loadedPath))
					{
						int split = line.IndexOf('=');
						int value;
						if (split > 0 && int.TryParse(line.Substring(split + 1), out value))
						{
							values[line.Substring(0, split)] = value;
						}
					}
				}
			}
			return values;
		}

		internal static void Unload()
		{
			values = null;
		}

		/// <summary>The stored value, or 0 when the key has none.</summary>
		public static int GetInt(string key)
		{
			int value;
			return Values().TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Values()[key] = value;
			File.WriteAllLines(loadedPath, values.Select(pair => pair.Key + "=" + pair.Value));
		}
	}
}
