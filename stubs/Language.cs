// Replacement for the localization plug-in: Language.Get reads the strings file that ships with the game
// (src/Resources/Languages/en.txt, KEY=value lines, copied beside the build).
using System;
using System.Collections.Generic;
using System.IO;

public static class Language
{
	static Dictionary<string, string> strings;

	// The string for key, or the key where the file lacks it.
	public static string Get(string key)
	{
		if (strings == null)
		{
			strings = new Dictionary<string, string>();
			foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "Languages", "en.txt")))
			{
				int split = line.IndexOf('=');
				if (split > 0) strings[line.Substring(0, split)] = line.Substring(split + 1);
			}
		}
		return strings.TryGetValue(key, out string value) ? value : key;
	}
}
