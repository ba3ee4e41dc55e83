using UnityEngine;

/// <summary>
/// Changes its sprite to ChangeToSprite, once, when the acceptable tool is used on it, and sets
/// modName to modValue in the level data.
/// </summary>
public class SpriteChangingObject : Container
{
	public GameObject acceptableObject;
	public string ChangeToSprite;
	public string modName;
	public int modValue;
	public bool hasBeenChanged;

	public override bool canPutInObject(GameObject o)
	{
		return false;
	}

	public override bool canUseOnObject(GameObject o)
	{
		return !hasBeenChanged && acceptableObject != null && o.name == acceptableObject.name;
	}

	public override void useOnGameObject(GameObject o)
	{
		tk2dSprite sprite = gameObject.GetComponent<tk2dSprite>();
		sprite.SetSprite(sprite.GetSpriteIdByName(ChangeToSprite));
		if (!string.IsNullOrEmpty(modName))
		{
			LevelHandler.getHandler().appendData(modName, modValue);
		}
		hasBeenChanged = true;
	}

	public override void secUpdate()
	{
	}
}
