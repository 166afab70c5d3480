using UnityEngine;

/// <summary>
/// 좌우진영 모두 왼쪽으로 사용이 가능하다.멀티터치 가능하도록 만들어본다.
/// 동일한 중심의 조이스틱이 있으니 한손으로 돌리고 한손으로는 사용이 가능하다.
/// rect 예시 new Rect(0, 0, Screen.width*0.5f,Screen.height)
/// </summary>
public class CJoystick : MonoBehaviour
{
	public delegate void DraggingHandler(ConData data);
	public delegate void DraggingBeginHandler();

	public event DraggingBeginHandler onDraggingB;
	public event DraggingHandler onDraggingE;	

	/// <summary>
	/// Static so the joystick list is gathered once, and again by an instance not in it (a new level's).
	/// </summary>
	static bool enumeratedJoysticks;

	public Vector2 position;
	/// <summary>
	/// Only the horizontal span is checked when latching a touch; vertical position is ignored.
	/// </summary>
	public Rect RectSize;//!!!터치 영역을 정하자~!

	private int lastFingerId = -1;//터치가 없을때..
	private Vector2 fingerDownPos;
	private Vector2 startPos;
	private Vector2 lastPos;

	private bool dragStarted;
	/// <summary>
	/// Compared nowhere, so drag starts with no distance threshold.
	/// </summary>
	private float minDragDistance = 5.0f;

	public Vector2 delta;

	private static CJoystick[] joysticks = null;

	public struct ConData
	{	
		public Vector2 prePosition;
		public Vector2 position;
		public Vector2 deltaPosition;	
	}

	ConData Condata = new ConData();

	void ResetJoystick() 
	{
		lastFingerId = -1;

		position = Vector2.zero;
		fingerDownPos = Vector2.zero;
		startPos = Vector2.zero;
		lastPos = Vector2.zero;
		dragStarted = false;
		Condata.deltaPosition = Vector2.zero;
		Condata.prePosition = Vector2.zero;
		Condata.position = Vector2.zero;
	}

	bool IsFingerDown() 
	{
		return lastFingerId != -1;
	}

	/// <summary>
	/// Called by another joystick that took this finger, so one finger drives only one joystick.
	/// </summary>
	void LatchedFinger(int fingerId)
	{
		if (lastFingerId == fingerId)
		{
			ResetJoystick();
		}
	}

	void Update()
	{
		if (!enumeratedJoysticks || System.Array.IndexOf(joysticks, this) < 0)
		{
			joysticks = FindObjectsOfType(typeof(CJoystick)) as CJoystick[];
			enumeratedJoysticks = true;
		}

		int count = Input.touchCount;
		// With no touches every joystick resets, ending any drag.
		if (count == 0)
		{
			ResetJoystick();
		}
		else 
		{
			for(int i = 0; i < count; i++)
			{
				Touch touch = Input.GetTouch(i);
			
				// latch the finger if this is a new touch
				bool Enable = false;

				// Boundaries are exclusive: a touch exactly on xMin or xMax is not latched.
				if(RectSize.xMin < touch.position.x)	
				{
					if(RectSize.xMax > touch.position.x)	Enable = true;
				}

				// A new touch inside this joystick's span takes over from the previous finger.
				if (Enable && (lastFingerId == -1 || lastFingerId != touch.fingerId)) 
				{
					lastFingerId = touch.fingerId;

					foreach (CJoystick j in joysticks) 
					{
						if (j != this)
						{
							j.LatchedFinger(touch.fingerId);
						}
					}
				}

				if (lastFingerId == touch.fingerId) 
				{
					Vector2 thePos = touch.position;
				
					if (touch.phase == TouchPhase.Began)
					{
						Condata.prePosition = touch.position - touch.deltaPosition;
						// Both events are invoked without null checks, so listeners must subscribe
						// before any touch reaches here.
						onDraggingB();
					}

					if (touch.phase == TouchPhase.Moved)
					{			
						Condata.position = touch.position;
						Condata.deltaPosition = touch.deltaPosition;
						onDraggingE(Condata);

						// Stored so prePosition is set before the next Moved event.
						Condata.prePosition = touch.position - touch.deltaPosition;
					}
					else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
					{
						ResetJoystick();
					}
				}
 			}
		}		
	}
}
