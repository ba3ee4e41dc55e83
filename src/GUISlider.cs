/*
 * Lays out added GUI sprites in a grid of _numItems per row by giving each one an offset from the
 * slider position plus a running cursor. It draws them clipped to a group rectangle sized from the
 * first row's widths and from each row's first height. Resize rebuilds that rectangle from the
 * sprites' current scaled sizes.
 */
using UnityEngine;
using System.Collections.Generic;

public class GUISlider : GUISprite
{
    private int 
        _id, 
        _lastItemID,
        _numItems;

    private Vector2 
        _position,
        _compOffset,
        _compSize;
    
    private GUISprite _background;
    private List<GUISprite> _components = new List<GUISprite>();
    private float _padding = 40f;
    
    /// <summary>
    /// _numItems must not be zero, since Add and Resize take counts modulo it.
    /// </summary>
    public GUISlider(int _numItems, Vector2 _position, float _padding = 40f)
    {
        Load(_numItems, _position, _padding);
    }

    private void Load(int _numItems, Vector2 _position, float _padding)
    {
        this._numItems = _numItems;
        this._position = _position;
        this._padding = _padding;
        _compOffset = new Vector2(-_padding, -_padding);
        layoutController.Add(this);
    }

    public void Add(GUISprite _component)
    {
        if (_component == null)
            return;
        
        _id++;

        // Negative offsets move a sprite right and down, because GUISprite places it at anchor
        // minus offset. With padding 40, three items per row and items 100 wide, the x cursor goes
        // -40, -180, -320, then resets to -40 while y steps down by item height plus 40.
        _component.SetOffset(-_position + _compOffset);

        _compOffset.x -= _component.unscaledSize.x + _padding;

        if (_id % _numItems == 0)
        {
            _compOffset.x = -_padding;
            _compOffset.y -= _component.unscaledSize.y + _padding;
        }
        
        // Width counts the items of the first row, and the height grows with the first item of each
        // row, so a partial last row is covered too.
        if(_id <= _numItems)
            _compSize.x += _component.size.x + _padding; 

        if((_id - 1) % _numItems == 0)
            _compSize.y += _component.size.y + _padding;
       
        _component.Resize();
        _components.Add(_component);
    }

    public void Finalize()
    {
        _lastItemID = 0;
        int _i = 0;
        foreach (var c in _components)
        {
            if (c == null)
                continue;

            if (_i % _numItems == 0)
            {
                _lastItemID = _i;
                break;
            }
            _i++;
        }
    }

    void Update()
    {
    }

    public override void Draw()
    {
        if (_components == null)
            return;

        Update();

        // The group clips every child's drawing to _compSize at the slider position.
        GUI.BeginGroup(new Rect(_position.x, _position.y, _compSize.x, _compSize.y));

        foreach (var c in _components)
        {
            if (c == null)
                continue;

            
            c.Draw();
        }

        GUI.EndGroup();
    }

    public override void Resize()
    {
        Debug.Log("Resize GUISlider");
        int _i = 0;
        _compSize = Vector2.zero;
        foreach (var c in _components)
        {
            if (c == null)
                continue;
            _i++;
            if(_i <= _numItems)
                _compSize.x += c.size.x + _padding;

            if ((_i - 1) % _numItems == 0)
                _compSize.y += c.size.y + _padding;
        }
    }
}
