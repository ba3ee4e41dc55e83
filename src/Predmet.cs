using UnityEngine;

/// <summary>
/// The cheese: while enabled, a click on it collects it and completes the level with its tap count.
/// </summary>
public class Predmet : MonoBehaviour
{
	private ClickableObject _co;

	private void Start()
	{
		_co = new ClickableObject(gameObject);
	}

	private void Update()
	{
		if (Input.GetMouseButtonDown(0) && _co.hoverTest())
		{
			LevelHandler.getHandler().appendData(WELSARIOLevelLoader.COMPLETETION, 1);
			LevelHandler.getHandler().appendData(LevelHandler.CLICK_AMOUNT, CustomMouseManager.clickAmount);
			InGameButtonsController.canGoToNextLevel = true;
			gameObject.SetActive(false);
		}
	}
}
