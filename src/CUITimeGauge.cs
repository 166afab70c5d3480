using UnityEngine;

public class CUITimeGauge : MonoBehaviour {

	tk2dClippedSprite Gauge;
	tk2dSprite Skel;
	Rect RectGauge;
	CSequenceBase SeqBase;
	float Count;
	Vector3 Local;

	void Awake () {
		Gauge = GetComponentInChildren<tk2dClippedSprite>();
		Skel = GetComponentInChildren<tk2dSprite>();
	}
	
	void Start () {
	
	}

	/// <summary>
	/// Widens the clip rect and moves Skel by Local on each call; Gauge and Skel are the children's
	/// sprites found in Awake, while nothing shown assigns RectGauge, Count or Local.
	/// </summary>
	public void DoGauge()
	{
		Skel.transform.localPosition += Local;
		RectGauge.width += Count;
		Gauge.ClipRect = RectGauge;
	}
}
