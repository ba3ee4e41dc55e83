using UnityEngine;

/// <summary>
/// Counts the taps of the level being played.
/// </summary>
public class CustomMouseManager : MonoBehaviour
{
	public static int clickAmount = 0;

	/// <summary>
	/// The sum of the tap counts that levels 1-35 stored when they were completed.
	/// </summary>
	public static int TotalClickAmount
	{
		get
		{
			int total = 0;
			for (int level = 1; level <= LevelHandler.LAST_LEVEL; level++)
			{
				if (LevelHandler.getHandler().getLevelData(level, WELSARIOLevelLoader.COMPLETETION) >= 1)
				{
					total += LevelHandler.getHandler().getLevelData(level, LevelHandler.CLICK_AMOUNT);
				}
			}
			return total;
		}
	}

	private void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			clickAmount++;
		}
	}
}
