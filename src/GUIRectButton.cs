using UnityEngine;

/// <summary>
/// A GUISprite button. It is drawn scaled by _scale about its centre. A double button shows the
/// upper half of its texture; with hoverEffect, the lower half while it is pressed.
/// </summary>
public class GUIRectButton : GUISprite
{
	private readonly bool _hoverEffect;

	public GUIRectButton(string _texturePath, Vector2 _offset, GUISpriteAnchor _anchor, bool _doubleButton, bool _hoverEffect = false)
		: base(_texturePath, _offset, _doubleButton, _anchor)
	{
		this._hoverEffect = _hoverEffect;
		_scale = Vector2.one;
		OnHoverOut();
	}

	/// <summary>
	/// True in the frame the mouse comes up over the button.
	/// </summary>
	public bool Clicked()
	{
		Vector2 mouse = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		return Input.GetMouseButtonUp(0) && ScaledRect().Contains(mouse);
	}

	public override void Draw(Color _c)
	{
		Rect rect = _rect;
		_rect = ScaledRect();
		base.Draw(_c);
		_rect = rect;
	}

	private Rect ScaledRect()
	{
		return new Rect(_rect.x + _rect.width * (1 - _scale.x) / 2, _rect.y + _rect.height * (1 - _scale.y) / 2, _rect.width * _scale.x, _rect.height * _scale.y);
	}

	public override void OnHover()
	{
		if (_doubleButton && _hoverEffect)
		{
			_uv = new Rect(0, 0, 1, 0.5f);
		}
	}

	public override void OnHoverOut()
	{
		if (_doubleButton)
		{
			_uv = new Rect(0, 0.5f, 1, 0.5f);
		}
	}
}
