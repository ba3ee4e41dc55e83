using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The tap counts at which a level's medal turns silver and bronze, from Resources/ScoreRanges.txt:
/// one line a level, "level silverStart bronzeStart".
/// </summary>
public class ScoreRanges : MonoSingletonPersistent<ScoreRanges>
{
	private readonly Dictionary<int, int[]> _ranges = new Dictionary<int, int[]>();

	private new void Awake()
	{
		base.Awake();
		foreach (string line in (Resources.Load("ScoreRanges") as TextAsset).text.Split('\n'))
		{
			string[] values = line.Split(new[] { ' ', '\t', '\r' }, System.StringSplitOptions.RemoveEmptyEntries);
			if (values.Length == 3)
			{
				_ranges[int.Parse(values[0])] = new[] { int.Parse(values[1]), int.Parse(values[2]) };
			}
		}
	}

	public int GetSilverStart(int level)
	{
		return _ranges.ContainsKey(level) ? _ranges[level][0] : 0;
	}

	public int GetBronzeStart(int level)
	{
		return _ranges.ContainsKey(level) ? _ranges[level][1] : 0;
	}
}
