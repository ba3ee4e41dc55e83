/*
 * Draws a text label placed and sized like a GUISprite. The font loads once; each draw scales the
 * font size by GUISprite.GetScale and places the text from the anchor's point less the offset. The
 * setters change what the next draw shows. DrawWithShadow draws a black copy first, shifted by (3,
 * 3), so the coloured text lands on top.
 */
using UnityEngine;

/// <summary>
/// A label placed like a GUISprite (an anchor less an offset, in 2048x1536 units) and sized with the
/// screen.
/// </summary>
public class GUIScaledText
{
	private Vector2 _offset;
	private int _size;
	private string _text;
	private Color _color;
	private GUISpriteAnchor _anchor;
	private GUIStyle _style = new GUIStyle();

	public GUIScaledText(Vector2 _offset, string _fontPath, int _size, string _text, Color _color, GUISpriteAnchor _anchor = GUISpriteAnchor.MiddleCenter)
	{
		this._offset = _offset;
		this._size = _size;
		this._text = _text;
		this._color = _color;
		this._anchor = _anchor;
		_style.font = Resources.Load(_fontPath) as Font;
	}

	public void SetText(string _text) { this._text = _text; }
	public void SetColor(Color _color) { this._color = _color; }
	public void SetSize(int _size) { this._size = _size; }
	public void SetOffset(Vector2 _offset) { this._offset = _offset; }

	public void Draw()
	{
		Draw(_color, Vector2.zero);
	}

	public void DrawWithShadow()
	{
		Draw(Color.black, new Vector2(3, 3));
		Draw();
	}

	private void Draw(Color _c, Vector2 _shift)
	{
		Vector2 scale = GUISprite.GetScale();
		Vector2 anchor = GUISprite.GetScreenOrientation(_anchor);
		_style.fontSize = (int)(_size * scale.y);
		GUI.color = _c;
		// The shift is added after scaling, so the shadow keeps its 3-pixel shift at any scale.
		// For example, anchor.x 1024, offset.x 24 and scale.x 0.5 give x = 500.
		GUI.Label(new Rect((anchor.x - _offset.x) * scale.x + _shift.x, (anchor.y - _offset.y) * scale.y + _shift.y, 0, 0), _text, _style);
	}
}
