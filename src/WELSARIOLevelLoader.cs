using UnityEngine;

/// <summary>
/// Loads a level once its delay in frames has run out; the level starts afresh.
/// </summary>
public class WELSARIOLevelLoader : MonoSingletonPersistent<WELSARIOLevelLoader>
{
	/// <summary>
	/// Level data key of a level's completion: done at 1 or more, locked at -1.
	/// </summary>
	public const string COMPLETETION = "completetion";

	private int _level = -1;
	private int _delay;

	public void Load(int level, int delay)
	{
		_level = level;
		_delay = delay;
	}

	private void Update()
	{
		if (_level < 0 || _delay-- > 0)
		{
			return;
		}
		LevelHandler.getHandler().resetLevelData(_level);
		Application.LoadLevel(_level);
		_level = -1;
	}
}
