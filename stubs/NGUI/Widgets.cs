// Stand-in for NGUI's drawn elements (UIRect, UIWidget, UILabel, UIBasicSprite, UISprite, UIPanel): they hold their values; nothing is drawn.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }

	// Anchors are not modelled here (no layout), so there is nothing to re-resolve.
	public void ResetAnchors() { }
}

public class UIWidget : UIRect
{
	public Color color = Color.white;
	public int depth;

	public override float alpha { get { return color.a; } set { color.a = Mathf.Clamp01(value); } }

	// Back to one screen pixel per unit: scale one, position on whole units.
	public virtual void MakePixelPerfect()
	{
		Transform t = transform;
		Vector3 p = t.localPosition;
		t.localPosition = new Vector3(Mathf.RoundToInt(p.x), Mathf.RoundToInt(p.y), p.z);
		t.localScale = new Vector3(1f, 1f, t.localScale.z);
	}
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UIBasicSprite : UIWidget
{
	float mFillAmount = 1f;
	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

public class UISprite : UIBasicSprite
{
	public string spriteName;
}

public class UIPanel : UIRect
{
	public int depth;
	public Vector2 clipOffset;
	float mAlpha = 1f;
	public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
}
