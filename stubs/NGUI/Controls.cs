// Stand-in for NGUI's interactive controls (UIButton, UIEventTrigger, UIInput, UIToggle, UIProgressBar, UISlider, UIScrollBar, UIScrollView, UIPopupList): values and change lists; input arrives as the OnClick/OnPress/OnHover messages a tap sends.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public static UIButton current;
	public List<EventDelegate> onClick = new List<EventDelegate>();

	protected virtual void OnClick()
	{
		if (!enabled) return;
		UIButton prev = current;
		current = this;
		try { EventDelegate.Execute(onClick); }
		finally { current = prev; }
	}
}

public class UIEventTrigger : MonoBehaviour
{
	public static UIEventTrigger current;
	public List<EventDelegate> onHoverOver = new List<EventDelegate>();
	public List<EventDelegate> onPress = new List<EventDelegate>();
	public List<EventDelegate> onRelease = new List<EventDelegate>();

	void OnHover(bool isOver) { if (isOver) Fire(onHoverOver); }
	void OnPress(bool pressed) { Fire(pressed ? onPress : onRelease); }

	void Fire(List<EventDelegate> list)
	{
		if (!enabled) return;
		UIEventTrigger prev = current;
		current = this;
		try { EventDelegate.Execute(list); }
		finally { current = prev; }
	}
}

public class UIInput : MonoBehaviour
{
	// The label that shows the typed text (the first UILabel below when not linked).
	public UILabel label;
	string mValue = "";

	public string value
	{
		get { return mValue; }
		set
		{
			mValue = value ?? "";
			if (label == null) label = GetComponentInChildren<UILabel>();
			if (label != null) label.text = mValue;
		}
	}
}

public class UIToggle : MonoBehaviour
{
	static readonly List<UIToggle> list = new List<UIToggle>();
	public static UIToggle current;

	// Toggles with the same non-zero group act as radio buttons.
	public int group;
	public bool startsActive;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	bool mIsActive;

	public bool value { get { return mIsActive; } set { Set(value); } }

	void OnEnable() { if (!list.Contains(this)) list.Add(this); }
	void OnDisable() { list.Remove(this); }
	void Start() { Set(startsActive); }
	void OnClick() { if (enabled) value = group != 0 || !mIsActive; }

	void Set(bool state)
	{
		if (mIsActive == state) return;
		if (state && group != 0)
			foreach (UIToggle t in list.ToArray())
				if (t != this && t.group == group) t.Set(false);
		mIsActive = state;
		UIToggle prev = current;
		current = this;
		try { EventDelegate.Execute(onChange); }
		finally { current = prev; }
	}
}

public class UIProgressBar : MonoBehaviour
{
	public static UIProgressBar current;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	float mValue = 1f;
	float mAlpha = 1f;

	// 0..1; a change runs onChange with current set to this bar.
	public float value
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (v == mValue) return;
			mValue = v;
			UIProgressBar prev = current;
			current = this;
			try { EventDelegate.Execute(onChange); }
			finally { current = prev; }
		}
	}

	// Applied to the bar's widgets (its own and its children's).
	public float alpha
	{
		get { return mAlpha; }
		set
		{
			mAlpha = Mathf.Clamp01(value);
			foreach (UIWidget w in GetComponentsInChildren<UIWidget>()) w.alpha = mAlpha;
		}
	}
}

public class UISlider : UIProgressBar { }

public class UIScrollBar : UISlider { }

// Dragging is not modelled; the game only switches it on and off.
public class UIScrollView : MonoBehaviour { }

public class UIPopupList : MonoBehaviour
{
	public static UIPopupList current;
	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	string mSelected;

	// Setting a different value runs onChange with current set to this list.
	public string value
	{
		get { return mSelected; }
		set
		{
			if (mSelected == value) return;
			mSelected = value;
			UIPopupList prev = current;
			current = this;
			try { EventDelegate.Execute(onChange); }
			finally { current = prev; }
		}
	}
}
