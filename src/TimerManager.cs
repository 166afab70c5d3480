using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Count-down timers run by the frame loop: a hidden object, kept across level loads, ticks every
/// running timer in its Update. Each frame a timer reports onUpdate(id, share of the time still
/// left: 1 at the start, 0 at the end); when its time is up it reports onComplete(id) once and stops.
/// </summary>
public class TimerManager : MonoBehaviour
{
	public class Timer
	{
		public delegate void UpdateHandler(int id, float ratio);
		public delegate void CompleteHandler(int id);

		public event UpdateHandler onUpdate;
		public event CompleteHandler onComplete;

		int Id;
		float TotalSecond;
		float LeftSecond;

		public Timer(float leftSecond)
		{
			TotalSecond = leftSecond;
			LeftSecond = leftSecond;
		}

		// The id handed back to the callbacks.
		public void SetTimerInfo(int id)
		{
			Id = id;
		}

		// Returns true once the timer has completed.
		public bool Tick(float deltaTime)
		{
			LeftSecond = Mathf.Max(0f, LeftSecond - deltaTime);
			if (onUpdate != null)
				onUpdate(Id, (TotalSecond > 0f) ? LeftSecond / TotalSecond : 0f);

			if (LeftSecond > 0f)
				return false;

			if (onComplete != null)
				onComplete(Id);
			return true;
		}
	}

	static TimerManager instance = null;
	List<Timer> Timers = new List<Timer>();

	// A timer with leftSecond seconds to go; it starts with the next frame.
	public static Timer CreateTimerLeftSecond(int leftSecond)
	{
		if (instance == null)
		{
			GameObject obj = new GameObject("TimerManager");
			DontDestroyOnLoad(obj);
			instance = obj.AddComponent<TimerManager>();
		}

		Timer timer = new Timer(leftSecond);
		instance.Timers.Add(timer);
		return timer;
	}

	void Update()
	{
		for (int i = Timers.Count - 1; i >= 0; i--)
		{
			if (Timers[i].Tick(Time.deltaTime))
				Timers.RemoveAt(i);
		}
	}
}
