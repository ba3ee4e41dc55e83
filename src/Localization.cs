using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The texts of the game, from Resources/Localization.txt: "key=value" lines.
/// </summary>
public class Localization : MonoSingletonPersistent<Localization>
{
	private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

	private new void Awake()
	{
		base.Awake();
		ReadPairs((Resources.Load("Localization") as TextAsset).text, _values);
	}

	/// <summary>
	/// Reads "key=value" lines into values.
	/// </summary>
	public static void ReadPairs(string text, Dictionary<string, string> values)
	{
		foreach (string line in text.Split('\n'))
		{
			int at = line.IndexOf('=');
			if (at > 0)
			{
				values[line.Substring(0, at).Trim()] = line.Substring(at + 1).Trim();
			}
		}
	}

	/// <summary>
	/// The text for the key, or null when there is none.
	/// </summary>
	public string GetValue(string key)
	{
		string value;
		return _values.TryGetValue(key, out value) ? value : null;
	}
}
