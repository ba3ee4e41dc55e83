/*
 * Switches a tk2d sprite between a configured sprite and its starting one to match a boolean
 * property of the persistent player properties, read by reflection each frame. The first frame
 * always applies the current value, and a later change is applied the frame after it is seen.
 */
using System.Reflection;
using UnityEngine;

public class ChangeSpriteOnProperty : MonoBehaviour
{
	public string propertyName;
	public string onTrueSpriteName;

	private string onFalseSpriteName;

	private bool _lastValue;
	private PlayerProperties _properties;
	private tk2dSprite _Sprite;
	private tk2dSlicedSprite _SlicedSprite;
	private PropertyInfo _propInfo;
	private bool _updateRequired = true;

	private void Start ()
	{
		_properties = MonoSingletonPersistent<PlayerProperties>.GetInstance();
		
		_Sprite = gameObject.GetComponent<tk2dSprite>();
		_SlicedSprite = gameObject.GetComponent<tk2dSlicedSprite>();

		if (_Sprite != null)
		{
			onFalseSpriteName = _Sprite.CurrentSprite.name;
		}
		
		// If both sprite kinds are present, the sliced sprite's name is the one kept for the false
		// look.
		if (_SlicedSprite != null)
		{
			onFalseSpriteName = _SlicedSprite.CurrentSprite.name;
		}
	}
	
	private void Update ()
	{
		if (_updateRequired)
		{
			_updateRequired = false;
			
			UpdateLook();
		}
		else
		{
			bool value = GetValueFromProperty();
			
			if (value != _lastValue)
			{
				_updateRequired = true;
				_lastValue = value;
			}
		}
	}

	private void UpdateLook()
	{
		bool value = GetValueFromProperty();
		
		if (_SlicedSprite != null)
		{
			_SlicedSprite.SetSprite(_SlicedSprite.GetSpriteIdByName(value ? onTrueSpriteName : onFalseSpriteName));
		}

		if (_Sprite != null)
		{
			_Sprite.SetSprite(_Sprite.GetSpriteIdByName (value ? onTrueSpriteName : onFalseSpriteName));
		}
	}

	private bool GetValueFromProperty()
	{
		if (_propInfo == null)
		{
			_propInfo = _properties.GetType().GetProperty(propertyName);
		}

		// The property is looked up by name once and cached. It must exist and hold a bool, or the
		// cast fails.
		return (bool)_propInfo.GetValue(_properties, null);
	}
}
