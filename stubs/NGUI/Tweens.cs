// Stand-in for NGUI's tweens (UITweener, TweenPosition, TweenScale, TweenRotation, TweenAlpha, TweenColor): a tween runs on Update while enabled, and at its end (Once style) disables itself and runs onFinished.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	/// <summary>
	/// Only Linear and BounceIn exist here; NGUI's Method also has EaseIn, EaseOut, EaseInOut and
	/// BounceOut.
	/// </summary>
	public enum Method { Linear, BounceIn }
	/// <summary>
	/// Only Once exists here, so every tween stops and disables itself at its end; NGUI's Style
	/// also has Loop and PingPong.
	/// </summary>
	public enum Style { Once }

	public static UITweener current;

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public AnimationCurve animationCurve = DefaultCurve();
	public bool ignoreTimeScale = true;
	public float delay;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	bool mStarted;
	float mDelayLeft;
	float mFactor;
	float mSign = 1f;

	static AnimationCurve DefaultCurve() { return new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f)); }

	public float amountPerDelta { get { return (duration > 0f ? 1f / duration : 1000f) * mSign; } }

	protected virtual void Update()
	{
		float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		if (!mStarted) { mStarted = true; mDelayLeft = delay; }
		if (mDelayLeft > 0f)
		{
			mDelayLeft -= dt;
			if (mDelayLeft > 0f) return;
			dt = -mDelayLeft;
			mDelayLeft = 0f;
		}
		mFactor += amountPerDelta * dt;
		bool finished = style == Style.Once && (duration == 0f || mFactor >= 1f || mFactor <= 0f);
		if (!finished) { Sample(mFactor, false); return; }
		mFactor = Mathf.Clamp01(mFactor);
		Sample(mFactor, true);
		enabled = false;
		UITweener prev = current;
		current = this;
		try { EventDelegate.Execute(onFinished); }
		finally { current = prev; }
	}

	public void Sample(float factor, bool isFinished)
	{
		float v = Mathf.Clamp01(factor);
		switch (method)
		{
			case Method.BounceIn: v = 1f - BounceOut(1f - v); break;
		}
		OnUpdate(animationCurve != null ? animationCurve.Evaluate(v) : v, isFinished);
	}

	// Four falling arcs of decreasing height reaching 1 at x = 1.
	static float BounceOut(float x)
	{
		const float k = 7.5625f, d = 2.75f;
		if (x < 1f / d) return k * x * x;
		if (x < 2f / d) { x -= 1.5f / d; return k * x * x + 0.75f; }
		if (x < 2.5f / d) { x -= 2.25f / d; return k * x * x + 0.9375f; }
		x -= 2.625f / d;
		return k * x * x + 0.984375f;
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	public void Play() { Play(true); }
	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }
	public void Play(bool forward)
	{
		// NGUI's Play also runs one Update at once; here it only sets the direction and enables
		// the tween, so the first step comes on the next frame.
		mSign = forward ? 1f : -1f;
		enabled = true;
	}

	// Back to the start of the current direction; the delay applies again.
	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = mSign < 0f ? 1f : 0f;
		Sample(mFactor, false);
	}

	public void SetOnFinished(EventDelegate.Callback del) { EventDelegate.Set(onFinished, del); }
	public void SetOnFinished(EventDelegate del) { EventDelegate.Set(onFinished, del); }

	// The tween of type T on go (added when missing), restarted forward from factor 0 over the given duration.
	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		comp.mStarted = false;
		comp.duration = duration;
		comp.mFactor = 0f;
		comp.mSign = 1f;
		comp.style = Style.Once;
		comp.animationCurve = DefaultCurve();
		comp.onFinished.Clear();
		comp.enabled = true;
		return comp;
	}

	protected static T Finish<T>(T comp) where T : UITweener
	{
		if (comp.duration <= 0f) { comp.Sample(1f, true); comp.enabled = false; }
		return comp;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float f, bool isFinished) { transform.localPosition = from * (1f - f) + to * f; }

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition comp = Begin<TweenPosition>(go, duration);
		comp.from = go.transform.localPosition;
		comp.to = pos;
		return Finish(comp);
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float f, bool isFinished) { transform.localScale = from * (1f - f) + to * f; }

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale comp = Begin<TweenScale>(go, duration);
		comp.from = go.transform.localScale;
		comp.to = scale;
		return Finish(comp);
	}
}

// Euler angles (degrees) interpolated component by component.
public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float f, bool isFinished) { transform.localRotation = Quaternion.Euler(from * (1f - f) + to * f); }
}

// Applied to the UIRect (widget or panel) on the same object.
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;
	UIRect mRect;

	protected override void OnUpdate(float f, bool isFinished)
	{
		if (mRect == null) mRect = GetComponent<UIRect>();
		if (mRect != null) mRect.alpha = from * (1f - f) + to * f;
	}
}

// Applied to the UIWidget on the same object.
public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;
	UIWidget mWidget;

	protected override void OnUpdate(float f, bool isFinished)
	{
		if (mWidget == null) mWidget = GetComponent<UIWidget>();
		if (mWidget != null) mWidget.color = from * (1f - f) + to * f;
	}
}
