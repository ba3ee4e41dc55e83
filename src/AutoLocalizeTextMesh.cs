/*
 * Treats a tk2d text mesh's text as a key and replaces it once at start with the localized value.
 * If no value exists, it writes a visible placeholder and logs the grandparent object.
 */
using UnityEngine;

public class AutoLocalizeTextMesh : MonoBehaviour
{
	private tk2dTextMesh _text;
	
	private void Start ()
	{
		_text = gameObject.GetComponent<tk2dTextMesh>();
		
		if (_text == null)
		{
			Debug.LogError("LOCALIZATION Error !!! Missing tk2dtextmesh component.");
			return;
		}
		
		string text = MonoSingletonPersistent<Localization>.GetInstance().GetValue(_text.text);
		
		if (text == null)
		{
			Debug.LogError("LOCALIZATION Error !!! GO: " + (gameObject.transform.parent != null ? gameObject.transform.parent.parent : null) + ".");
			_text.text = "missing localization for " + _text.text;
			_text.maxChars = _text.text.Length;
		}
		else
		{
			_text.text = text;
		}
		
		_text.ForceBuild();
	}
}
