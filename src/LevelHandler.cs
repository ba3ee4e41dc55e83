using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The levels and their data. Scene 0 is the menu, 1-35 the levels, 36 the ending, 37 the intro and
/// 38-42 the bonus levels. Each level keeps named ints: its puzzle data, cleared whenever the level
/// loads, and its progress (completion and tap count), also kept in PlayerPrefs.
/// </summary>
public class LevelHandler
{
	public const int MENU = 0;
	public const int LAST_LEVEL = 35;
	public const int ENDING = 36;
	public const int FIRST_BONUS = 38;
	public const int LEVEL_COUNT = 43;
	/// <summary>
	/// Frames between a request and the load.
	/// </summary>
	public const int RESTART_LOAD = 10;
	public const string CLICK_AMOUNT = "clickAmount";

	private static readonly string[] _progressKeys = { WELSARIOLevelLoader.COMPLETETION, CLICK_AMOUNT };
	private static LevelHandler _handler;
	private readonly Dictionary<int, Dictionary<string, int>> _data = new Dictionary<int, Dictionary<string, int>>();

	public static LevelHandler getHandler()
	{
		if (_handler == null)
		{
			_handler = new LevelHandler();
		}
		return _handler;
	}

	private LevelHandler()
	{
		for (int level = 0; level < LEVEL_COUNT; level++)
		{
			_data[level] = new Dictionary<string, int>();
			foreach (string key in _progressKeys)
			{
				_data[level][key] = PlayerPrefs.GetInt(PrefsKey(level, key));
			}
		}
	}

	public int currentLevel
	{
		get { return Application.loadedLevel; }
	}

	public int getLevelData(string key)
	{
		return getLevelData(currentLevel, key);
	}

	public int getLevelData(int level, string key)
	{
		int value;
		Dictionary<string, int> data;
		return _data.TryGetValue(level, out data) && data.TryGetValue(key, out value) ? value : 0;
	}

	public void appendData(string key, int value)
	{
		appendData(currentLevel, key, value);
	}

	public void appendData(int level, string key, int value)
	{
		if (!_data.ContainsKey(level))
		{
			_data[level] = new Dictionary<string, int>();
		}
		_data[level][key] = value;
		if (System.Array.IndexOf(_progressKeys, key) >= 0)
		{
			PlayerPrefs.SetInt(PrefsKey(level, key), value);
		}
	}

	/// <summary>
	/// Loads the level after delay frames; it starts afresh, and the next-level flag is cleared.
	/// </summary>
	public void loadLevel(int level, int delay)
	{
		InGameButtonsController.canGoToNextLevel = false;
		MonoSingletonPersistent<WELSARIOLevelLoader>.GetInstance().Load(level, delay);
	}

	/// <summary>
	/// Clears the level's puzzle data and keeps its progress.
	/// </summary>
	public void resetLevelData(int level)
	{
		Dictionary<string, int> data = new Dictionary<string, int>();
		foreach (string key in _progressKeys)
		{
			data[key] = getLevelData(level, key);
		}
		_data[level] = data;
	}

	/// <summary>
	/// Clears the level's puzzle data and its progress.
	/// </summary>
	public void fullResetLevelData(int level)
	{
		_data[level] = new Dictionary<string, int>();
		foreach (string key in _progressKeys)
		{
			appendData(level, key, 0);
		}
	}

	public static int GetNextLevel(int level)
	{
		return level == LAST_LEVEL ? ENDING : level + 1;
	}

	/// <summary>
	/// The level itself, or the menu where the build has no such scene.
	/// </summary>
	public static int GetLevelId(int level)
	{
		return level >= 0 && level < Application.levelCount ? level : MENU;
	}

	private static string PrefsKey(int level, string key)
	{
		return "level" + level + "." + key;
	}
}
