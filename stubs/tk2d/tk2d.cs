// Stand-in for 2D Toolkit (tk2d) sprites, text meshes and button: they hold their values (nothing is drawn); a button's click sends its message to its target.
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
	public Color color = Color.white;
	public int SortingOrder;

	// No sprite collection is loaded, so every name is taken.
	public bool SetSprite(string spriteName)
	{
		return true;
	}

	// One sprite pixel per screen pixel at the default camera: scale one on x and y.
	public void MakePixelPerfect()
	{
		Transform t = transform;
		t.localScale = new Vector3(1f, 1f, t.localScale.z);
	}
}

public class tk2dSprite : tk2dBaseSprite { }

public class tk2dClippedSprite : tk2dBaseSprite
{
	// The visible part in 0..1 sprite coordinates.
	public Rect ClipRect = new Rect(0f, 0f, 1f, 1f);
}

public class tk2dSlicedSprite : tk2dBaseSprite
{
	public Vector2 dimensions = new Vector2(50f, 50f);
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
}

public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName = "";

	void OnClick()
	{
		if (enabled && targetObject != null && !string.IsNullOrEmpty(messageName))
			targetObject.SendMessage(messageName);
	}
}

namespace tk2dRuntime.TileMap
{
	// The game only imports this namespace; nothing in it is used.
	static class NamespaceMarker { }
}
