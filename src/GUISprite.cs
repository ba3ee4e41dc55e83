/*
 * Base for immediate-mode GUI images laid out in a fixed 2048 by 1536 virtual space and scaled to
 * the real screen. Each loaded sprite registers in one static LayoutController shared by all
 * instances. Screens call that controller on a size change, so Resize rebuilds size, position and
 * the draw rectangle from the anchor and the unscaled offset. Draw first refreshes hover and click
 * state from the mouse, then draws the texture tinted, and subclasses hook OnHover and OnHoverOut.
 */
using UnityEngine;

public class GUISprite
{
	public static float _GUI_WIDTH = 2048f;
	public static float _GUI_HEIGHT = 1536f;

	private static LayoutController _layout = new LayoutController();
	public LayoutController layoutController { get { return _layout; } }
	public Vector2 _scale;

    public Vector2 _offset = Vector2.zero;
	public Rect _uv;
	public Rect _rect;

	public Texture _texture;
	public Vector2 _size;
	public Vector2 _position;
	public GUISpriteAnchor _anchor;
	
	public Vector2 position
	{
		get { return _position; }
		set { _position = value; }
	}
	
	public Vector2 size
	{
		get { return _size; }
	}

	public Vector2 _unscaledSize;
	public Vector2 unscaledSize
	{
		get { return _unscaledSize; }
		set { _unscaledSize = value; }
	}

	/// <summary>
	/// Registers in the shared layout without loading a texture, so a derived class must set up its
	/// own size and layout.
	/// </summary>
	public GUISprite()
	{
		_layout.Add (this);
	}

	public GUISprite(string _texturePath, GUISpriteAnchor _anchor = GUISpriteAnchor.UpperLeft)
	{
		Vector2 scaledPosition = GetScreenOrientation (_anchor);
        scaledPosition.x *= GetScale().x;
        scaledPosition.y *= GetScale().y;
        Load (scaledPosition, _texturePath, _anchor);
	}

    public Vector2 _unscaledOffset;
    public GUISprite(string _texturePath, Vector2 _offset, GUISpriteAnchor _anchor = GUISpriteAnchor.UpperLeft)
    {
        // The offset and double flag are set before Load, because Load reads _doubleButton and its
        // Resize reads the offset.
        SetOffset(_offset);
        Load(Vector2.zero, _texturePath, _anchor);
    }

    public bool _hover;
    public bool _clicked;
    public bool _doubleButton;
    public GUISprite(string _texturePath, Vector2 _offset, bool _doubleButton, GUISpriteAnchor _anchor = GUISpriteAnchor.UpperLeft)
	{
        SetOffset(_offset);
        this._doubleButton = _doubleButton;
        Load(Vector2.zero, _texturePath, _anchor);
	}

    public GUISprite(Vector2 _position, string _texturePath, GUISpriteAnchor _anchor = GUISpriteAnchor.UpperLeft)
	{
		Load (_position, _texturePath, _anchor);
	}

    public GUISprite(Texture2D _texture, GUISpriteAnchor _anchor = GUISpriteAnchor.UpperLeft)
	{
		Vector2 scaledPosition = GetScreenOrientation (_anchor);
        scaledPosition.x *= GetScale().x;
        scaledPosition.y *= GetScale().y;
        LoadFromTexture(scaledPosition, _texture, _anchor);
	}

    public GUISprite(Texture2D _texture, Vector2 _offset, GUISpriteAnchor _anchor = GUISpriteAnchor.UpperLeft)
    {
        SetOffset(_offset);
        LoadFromTexture(Vector2.zero, _texture, _anchor);
    }

    public GUISprite(Texture2D _texture, Vector2 _offset, bool _doubleButton, GUISpriteAnchor _anchor = GUISpriteAnchor.UpperLeft)
	{
        SetOffset(_offset);
        this._doubleButton = _doubleButton;
        LoadFromTexture(Vector2.zero, _texture, _anchor);
	}

    public GUISprite(Vector2 _position, Texture2D _texture, GUISpriteAnchor _anchor = GUISpriteAnchor.UpperLeft)
	{
		LoadFromTexture (_position, _texture, _anchor);
	}

	private void Load(Vector2 _position, string _texturePath, GUISpriteAnchor _anchor = GUISpriteAnchor.UpperLeft)
	{
		// On a missing texture this returns before registering, so the layout never resizes this
		// sprite.
		_texture = Resources.Load (_texturePath) as Texture2D;
		if (_texture == null)
		{
			Debug.LogError("Error, texture " + _texturePath + " not found.");
			return;
		}
        // A double button counts only half the texture height toward its size.
        if (_doubleButton)
        {
            _unscaledSize = new Vector2(_texture.width, _texture.height * 0.5f);
        }
        else
        {
            _unscaledSize = new Vector2(_texture.width, _texture.height);
        }
		this._position = _position;
		this._anchor = _anchor;
		_uv = new Rect (0, 0, 1, 1);
		Resize ();

        _layout.Add(this); 
	}

	private void LoadFromTexture(Vector2 _position, Texture2D _texture, GUISpriteAnchor _anchor = GUISpriteAnchor.UpperLeft)
	{
		this._texture = _texture;
		if (_texture == null)
		{
			Debug.LogError("Error, texture not found.");
			return;
		}
        if (_doubleButton)
        {
            _unscaledSize = new Vector2(_texture.width, _texture.height * 0.5f);
        }
        else
        {
            _unscaledSize = new Vector2(_texture.width, _texture.height);
        }
		this._position = _position;
		this._anchor = _anchor;
        _uv = new Rect(0, 0, 1, 1);
		Resize ();

		_layout.Add (this);
	}

	public void SetOffset(Vector2 _off)
	{
        _unscaledOffset = _off;
	}

    public Vector2 offset {
        get { return _unscaledOffset; }
        set { _unscaledOffset = value; }
    }

	public virtual void Draw()
	{
		Draw (new Color (1f, 1f, 1f, 1f));
	}

	public virtual void Draw(Color _c)
	{
		// Input is read against the rectangle from the last Resize. After drawing, only alpha is
		// reset to 1, and the tint's colour stays set on GUI.color.
		Update ();
		GUI.color = _c;
		GUI.DrawTextureWithTexCoords (_rect, _texture, _uv);
		_c.a = 1;
		GUI.color = _c;
	}

	public virtual void Resize()
	{
		// Each axis scales by screen size over virtual size. When the height shrinks, the width is
		// rescaled by the height factor to keep the aspect. For example, a 200 by 100 sprite on a
		// 1024 by 600 screen gets factors 0.5 and 0.39, so it becomes about 78 by 39 rather than
		// 100 by 39. On screens taller than 1536 the two axes scale separately.
		Vector2 relativeSize = new Vector2(Screen.width / _GUI_WIDTH, Screen.height / _GUI_HEIGHT);
		Vector2 scaledSize = new Vector2(_unscaledSize.x * relativeSize.x, _unscaledSize.y * relativeSize.y);

        if (_unscaledSize.y > scaledSize.y)
        {
            float factor = scaledSize.y / _unscaledSize.y;
            scaledSize.x = _unscaledSize.x * factor;
        }

		Vector2 anchor = GetScreenOrientation (_anchor);
        anchor.x *= GetScale().x;
        anchor.y *= GetScale().y;

        _offset.x = _unscaledOffset.x * GetScale().x;
        _offset.y = _unscaledOffset.y * GetScale().y;

		// Position is the scaled anchor point minus the scaled offset, so positive offsets move
		// the sprite left and up.
		_position = anchor - _offset;
		_size = scaledSize;
		
		// The rect is placed so the named point of the sprite sits on _position. For example, on a
		// 2048 by 1536 screen with LowerRight, offset (256, 0) and a 256 by 256 sprite, _position
		// is (1792, 1536) and the rect spans x 1536 to 1792 and y 1280 to 1536.
		switch (_anchor)
		{
			case GUISpriteAnchor.UpperLeft:
				_rect = new Rect (_position.x, _position.y, scaledSize.x, scaledSize.y);
			break;

			case GUISpriteAnchor.UpperCenter:
				_rect = new Rect (_position.x - _size.x/2.0f, _position.y, scaledSize.x, scaledSize.y);
			break;

			case GUISpriteAnchor.UpperRight:
				_rect = new Rect (_position.x - _size.x, _position.y, scaledSize.x, scaledSize.y);
			break;

			case GUISpriteAnchor.MiddleLeft:
				_rect = new Rect (_position.x, _position.y - _size.y/2.0f, scaledSize.x, scaledSize.y);
			break;

			case GUISpriteAnchor.MiddleCenter:
				_rect = new Rect (_position.x - _size.x/2.0f, _position.y - _size.y/2.0f, scaledSize.x, scaledSize.y);
			break;

			case GUISpriteAnchor.MiddleRight:
				_rect = new Rect (_position.x - _size.x, _position.y - _size.y/2.0f, scaledSize.x, scaledSize.y);
			break;

			case GUISpriteAnchor.LowerLeft:
				_rect = new Rect (_position.x, _position.y- _size.y, scaledSize.x, scaledSize.y);
			break;

			case GUISpriteAnchor.LowerCenter:
				_rect = new Rect (_position.x - _size.x/2.0f, _position.y - _size.y, scaledSize.x, scaledSize.y);
			break;

			case GUISpriteAnchor.LowerRight:
				_rect = new Rect (_position.x - _size.x, _position.y - _size.y, scaledSize.x, scaledSize.y);
			break;
		}
	}

	private void Update()
	{
        _hover = Hover();
        if (_hover)
        {
            // _clicked is true only in the frame the left button is released over the rect.
            // OnHover runs while the button is held there, and OnHoverOut runs otherwise.
            _clicked = Input.GetMouseButtonUp(0);
            if(Input.GetMouseButton(0))
            {
                OnHover();
            }
            else
            {
                OnHoverOut();
            }
        }
        
        if (!_hover)
        {
            OnHoverOut();
        }
    }
	
    private bool  Hover()
	{
		// Input.mousePosition has a bottom-left origin, so y is flipped to GUI's top-left origin.
		return _rect.Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0));
	}

	public virtual void OnHover()
	{}
    
    public virtual void OnHoverOut()
    {}

	public static Vector2 GetScreenOrientation(GUISpriteAnchor _anchor)
	{
		// Returns the anchor point in virtual units, and any unlisted value falls back to the
		// upper left.
		switch (_anchor)
		{
			case GUISpriteAnchor.UpperLeft:
			default:
				return new Vector2 (0f ,0f);
			case GUISpriteAnchor.UpperCenter:
				return new Vector2 (_GUI_WIDTH/2f ,0f);
			case GUISpriteAnchor.UpperRight:
				return new Vector2 (_GUI_WIDTH, 0f);
			
			case GUISpriteAnchor.MiddleLeft:
				return new Vector2 (0f, _GUI_HEIGHT/2f);
			case GUISpriteAnchor.MiddleCenter:
				return new Vector2 (_GUI_WIDTH/2f, _GUI_HEIGHT/2f);
			case GUISpriteAnchor.MiddleRight:
				return new Vector2 (_GUI_WIDTH, _GUI_HEIGHT/2f);
			
			case GUISpriteAnchor.LowerLeft:
				return new Vector2 (0, _GUI_HEIGHT);
			case GUISpriteAnchor.LowerCenter:
				return new Vector2 (_GUI_WIDTH/2f, _GUI_HEIGHT);
			case GUISpriteAnchor.LowerRight:
				return new Vector2 (_GUI_WIDTH, _GUI_HEIGHT);
		}
	}

	public static Vector2 GetScale()
	{
		return new Vector2 (Screen.width / _GUI_WIDTH, Screen.height / _GUI_HEIGHT);
	}

	public static LayoutController GetLayoutController()
	{
		return _layout;
	}
}
