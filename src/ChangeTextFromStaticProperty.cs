/*
 * Shows a static property's value in a tk2d text mesh, finding the property by reflection from a
 * class name and a property name. The mesh is rebuilt on the first frame and again on the frame
 * after a read value differs from the last one.
 */
using System.Reflection;
using System;
using UnityEngine;

public class ChangeTextFromStaticProperty : MonoBehaviour
{
	public string className;
	private tk2dTextMesh _textMesh;
	public string propertyName;
	
	private object _lastValue;
	private PropertyInfo _propInfo;
	private Type _class;
	private bool _updateRequired = true;

	private void Start ()
	{
		_textMesh = gameObject.GetComponent<tk2dTextMesh>();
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
			object value = GetValueFromProperty();
			
			if (value != _lastValue)
			{
				_updateRequired = true;
				_lastValue = value;
			}
		}
	}
	
	private void UpdateLook()
	{
		object value = GetValueFromProperty();
		
		_textMesh.text = "" + value;
		_textMesh.ForceBuild();
	}
	
	private object GetValueFromProperty()
	{
		// Type.GetType needs an assembly-qualified name for types outside the calling assembly and
		// mscorlib. While a lookup fails, it is retried on every call, and the null result is
		// shown as empty text.
		if (_class == null)
		{
			_class = Type.GetType(className);
		}

		if (_propInfo == null && _class != null)
		{
			_propInfo = _class.GetProperty(propertyName);
		}
		
		if (_class != null && _propInfo != null)
		{
			return _propInfo.GetValue(null, null);
		}

		if (_class == null)
		{
			Debug.Log("Unnable to find class: " + className);
		}
		else if (_propInfo == null)
		{
			Debug.Log("Unnable to find class property: " + propertyName);
		}

		return null;
	}
}
