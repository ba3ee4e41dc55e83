/*
 * Lets the configured object (or a second one) be used here when the current level's reqName value
 * equals reqValue. Using a seed bag takes its next seed and hands it to the PositionForObject
 * component on the same object, if that component accepts it.
 */
using UnityEngine;

public class SeedpositionScript : Container {
	
	public GameObject acceptableObject;
	public GameObject acceptableObject2;
	PositionForObject _positionForObject;
	public int reqValue;
	public string reqName;
	public int modValue;
	public string modName;

	public override bool canPutInObject (GameObject o)
	{
		return false;
	}
	
	public override bool canUseOnObject (GameObject o)
	{
		// Objects are matched by name, and acceptableObject2 is optional.
		if(o.name.Equals(acceptableObject.name) || (acceptableObject2 != null && o.name.Equals(acceptableObject2.name)))
		{
			if(LevelHandler.getHandler().getLevelData(LevelHandler.getHandler().currentLevel,reqName) == reqValue)
			{
				return true;
			}
		}
		return false;
	}
	public override void useOnGameObject (GameObject o)
	{
		if(o.name.Equals(acceptableObject.name) || (acceptableObject2 != null && o.name.Equals(acceptableObject2.name)))
		{
			SeedbagScript _seedbagScript = o.GetComponent<SeedbagScript>();
			if(_seedbagScript != null)
			{
				// nextSeed returns the first seed whose Nastroj is enabled and removes it from the
				// bag, so each use consumes one seed.
				GameObject flower = _seedbagScript.nextSeed;
				if(_positionForObject.canUseOnObject(flower))
				{
					_positionForObject.useOnGameObject(flower);
				}
			}
		}
	}
	
	public override void secUpdate ()
	{

	}
	
	public override void Start ()
	{
		_positionForObject = gameObject.GetComponent<PositionForObject>();
	}
}
