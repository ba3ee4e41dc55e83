/*
 * Activates or deactivates an assigned game object from a boolean player property read by
 * reflection, and inverse flips the result. The first frame applies it, and later changes are
 * applied one frame after they are seen.
 */
using System.Reflection;
using UnityEngine;

public class EnableGOOnProperty : MonoBehaviour
{
	public string propertyName;
	/// <summary>
	/// This field hides the inherited gameObject member, so the object toggled is the assigned one,
	/// not the one holding this script.
	/// </summary>
	public GameObject gameObject;

	public bool inverse;
	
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
		
		gameObject.SetActive(inverse ? !value : value);
	}
	
	private bool GetValueFromProperty()
	{
		if (_propInfo == null)
		{
			_propInfo = _properties.GetType().GetProperty(propertyName);
		}
		
		return (bool)_propInfo.GetValue(_properties, null);
	}
}
