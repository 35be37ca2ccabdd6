// Stand-in for 2D Toolkit's sprites (tk2dBaseSprite and its kinds; no renderer here): they hold their collection, sprite id, colour, scale and size.
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
	tk2dSpriteCollectionData collection;
	Color _color = Color.white;
	Vector3 _scale = Vector3.one;
	int _spriteId;
	int _sortingOrder;

	public tk2dSpriteCollectionData Collection { get { return collection; } set { collection = value; } }
	public int spriteId { get { return _spriteId; } set { _spriteId = value; } }
	public Color color { get { return _color; } set { _color = value; } }
	public Vector3 scale { get { return _scale; } set { _scale = value; } }
	public int SortingOrder { get { return _sortingOrder; } set { _sortingOrder = value; } }

	/// <summary>A negative x scale mirrors the sprite.</summary>
	public bool FlipX
	{
		get { return _scale.x < 0; }
		set { _scale.x = Mathf.Abs(_scale.x) * (value ? -1 : 1); }
	}

	public bool SetSprite(string spriteName)
	{
		int id = collection.GetSpriteIdByName(spriteName, -1);
		if (id == -1)
		{
			Debug.LogError("SetSprite - Sprite not found in collection: " + spriteName);
			return false;
		}
		_spriteId = id;
		return true;
	}

	public void SetSprite(tk2dSpriteCollectionData newCollection, int newSpriteId)
	{
		collection = newCollection;
		_spriteId = newSpriteId;
	}

	/// <summary>Local bounds of the current sprite by its definition and scale; a sprite without a definition is 1x1 units.</summary>
	public Bounds GetBounds()
	{
		tk2dSpriteDefinition def = collection != null && _spriteId >= 0 && _spriteId < collection.spriteDefinitions.Length ? collection.spriteDefinitions[_spriteId] : null;
		Vector3 center = def != null ? def.boundsData[0] : Vector3.zero;
		Vector3 size = def != null ? def.boundsData[1] : new Vector3(1, 1, 0);
		size = Vector3.Scale(size, _scale);
		return new Bounds(Vector3.Scale(center, _scale), new Vector3(Mathf.Abs(size.x), Mathf.Abs(size.y), Mathf.Abs(size.z)));
	}
}

public class tk2dSprite : tk2dBaseSprite { }

public class tk2dSlicedSprite : tk2dBaseSprite
{
	Vector2 _dimensions = new Vector2(50, 50);
	public Vector2 dimensions { get { return _dimensions; } set { _dimensions = value; } }
}

public class tk2dClippedSprite : tk2dBaseSprite
{
	Rect _clipRect = new Rect(0, 0, 1, 1);
	public Rect ClipRect { get { return _clipRect; } set { _clipRect = value; } }
}

public class tk2dTiledSprite : tk2dBaseSprite { }

[System.Serializable]
public class tk2dSpriteDefinition
{
	public string name;
	/// <summary>Centre and size of the sprite in local units.</summary>
	public Vector3[] boundsData = { Vector3.zero, new Vector3(1, 1, 0) };
}

public class tk2dSpriteCollectionData : MonoBehaviour
{
	public tk2dSpriteDefinition[] spriteDefinitions = new tk2dSpriteDefinition[0];

	public int GetSpriteIdByName(string name, int defaultValue = 0)
	{
		for (int i = 0; i < spriteDefinitions.Length; i++)
			if (spriteDefinitions[i] != null && spriteDefinitions[i].name == name) return i;
		return defaultValue;
	}
}
