/*
 * Keeps a list of GUI sprites and forwards Draw and Resize to every non-null entry, in the order
 * they were added.
 */
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// For drawing and resizing gui elements.
/// </summary>
public class LayoutController
{
    private List<GUISprite> _list = new List<GUISprite>();

    public void Add(GUISprite _obj)
    {
        // The Contains check makes Add idempotent, so an element registered twice is still drawn
        // and resized once.
        if (!_list.Contains(_obj))
        {
            _list.Add(_obj);
        }
    }
    
	public void Draw()
    {
        foreach (GUISprite _obj in _list)
        {
            if (_obj != null)
            {
                _obj.Draw();
            }
        }
    }
	
    public void Resize()
    {
        foreach (GUISprite _obj in _list)
        {
            if (_obj != null)
            {
                _obj.Resize();
            }
        }
    }
}
