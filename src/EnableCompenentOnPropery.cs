/*
 * Enables or disables one assigned component to match a boolean property of the persistent player
 * properties, read by reflection. The first frame applies the value, and later changes are applied
 * one frame after they are seen.
 */
using System.Reflection;
using UnityEngine;

public class EnableCompenentOnPropery : MonoBehaviour
{
	public string propertyName;
	public MonoBehaviour component;
	
	private bool _lastValue;
	private PlayerProperties _properties;
	private PropertyInfo _propInfo;
	private bool _updateRequired = true;
	
	private void Start ()
	{
		_properties = MonoSingletonPersistent<PlayerProperties>.GetInstance();
	}
	
	private void Update ()
	{
		if (_updateRequired)
		{
			_updateRequired = false;
			
			UpdateComponent();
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
	
	private void UpdateComponent()
	{
		bool value = GetValueFromProperty();
		
		component.enabled = value;
	}
	
	private bool GetValueFromProperty()
	{
		if (_propInfo == null)
		{
			_propInfo = _properties.GetType().GetProperty(propertyName);
		}
		
		// The looked-up property is cached; it must exist and be a bool.
		return (bool)_propInfo.GetValue(_properties, null);
	}
}
