using UnityEngine;

public class CUITimeGauge : MonoBehaviour {

	tk2dClippedSprite Gauge;
	tk2dSprite Skel;
	Rect RectGauge;
	CSequenceBase SeqBase;
	float Count;
	Vector3 Local;

	void Awke () {
	
	}
	
	void Start () {
	
	}

	/// <summary>
	/// Widens the clip rect and moves Skel by Local on each call; nothing shown assigns Gauge,
	/// Skel, Count or Local.
	/// </summary>
	public void DoGauge()
	{
		Skel.transform.localPosition += Local;
		RectGauge.width += Count;
		Gauge.ClipRect = RectGauge;
	}
}
