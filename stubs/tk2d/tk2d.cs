// Stand-in for the 2D Toolkit plug-in's sprite, text, animator and UI types: plain components that
// keep their state; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteDefinition
{
	public string name;
}

/// <summary>One table of sprite names shared by every sprite; a new name gets the next id.</summary>
public static class tk2dSpriteCollectionData
{
	private static readonly List<string> _names = new List<string> { "" };

	public static int GetSpriteIdByName(string name)
	{
		if (!_names.Contains(name))
			_names.Add(name);
		return _names.IndexOf(name);
	}

	public static string GetName(int id) { return _names[id]; }
}

public class tk2dBaseSprite : MonoBehaviour
{
	public int spriteId;

	public tk2dSpriteDefinition CurrentSprite { get { return new tk2dSpriteDefinition { name = tk2dSpriteCollectionData.GetName(spriteId) }; } }
	public void SetSprite(int newSpriteId) { spriteId = newSpriteId; }
	public void SetSprite(string spriteName) { spriteId = GetSpriteIdByName(spriteName); }
	public int GetSpriteIdByName(string spriteName) { return tk2dSpriteCollectionData.GetSpriteIdByName(spriteName); }

	/// <summary>A sprite is drawn by a mesh renderer on its object.</summary>
	protected void Awake()
	{
		if (GetComponent<Renderer>() == null)
			gameObject.AddComponent<MeshRenderer>();
	}
}

public class tk2dSprite : tk2dBaseSprite { }

public class tk2dSlicedSprite : tk2dBaseSprite { }

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
	public int maxChars = 16;
	public void ForceBuild() { }
	public void Commit() { }
}

public class tk2dSpriteAnimationClip
{
	public string name;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public event Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip, int> AnimationEventTriggered;
}

/// <summary>A clickable UI item. The host calls Click: the item sends its message (with itself as the
/// argument) to its own object and each parent above it, as SendMessageUpwards does.</summary>
public class tk2dUIItem : MonoBehaviour
{
	public string method = "Clicked";

	public void Click()
	{
		for (Transform to = transform; to != null; to = to.parent)
			to.gameObject.SendMessage(method, this);
	}
}
