// Stand-in for the localization plug-in: string tables read from Resources/Languages/<CODE>/<sheet>.txt, one KEY=text a line.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class Language
{
	private const string DefaultLanguage = "EN";

	private static string current = DefaultLanguage;
	private static readonly Dictionary<string, Dictionary<string, string>> sheets = new Dictionary<string, Dictionary<string, string>>();

	/// <summary>
	/// The text for key in that sheet of the current language; the key itself when the sheet or the
	/// key is missing, and "" for a null key.
	/// </summary>
	public static string Get(string key, string sheet)
	{
		if (key == null)
			return string.Empty;
		string text;
		if (!string.IsNullOrEmpty(sheet) && LoadSheet(current, sheet).TryGetValue(key, out text))
			return text;
		return key;
	}

	/// <summary>
	/// Every later Get reads the tables of code. A language with no tables changes nothing and
	/// gives false.
	/// </summary>
	public static bool SwitchLanguage(string code)
	{
		if (string.IsNullOrEmpty(code) || !Directory.Exists(Path.Combine(Resources.Root, "Languages", code)))
			return false;
		current = code;
		return true;
	}

	private static Dictionary<string, string> LoadSheet(string code, string sheet)
	{
		string path = "Languages/" + code + "/" + sheet;
		Dictionary<string, string> table;
		if (sheets.TryGetValue(path, out table))
			return table;

		table = new Dictionary<string, string>();
		TextAsset asset = Resources.Load(path) as TextAsset;
		if (asset != null)
		{
			foreach (string line in asset.text.Split('\n'))
			{
				int equals = line.IndexOf('=');
				if (equals > 0)
					table[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).TrimEnd('\r');
			}
		}
		sheets[path] = table;
		return table;
	}

	internal static void Reset()
	{
		current = DefaultLanguage;
		sheets.Clear();
	}
}
