/*
 * Drives an orthographic lobby camera from mouse and keyboard in the Windows editor and from
 * touches on Android. After any input, each frame eases the camera toward a target position and
 * size. The input handlers only change CurrentCamPos, ZoomInOutFactor and the two pan bounds.
 * CameraUpdate then runs pinch detection, position easing and clamping, and size easing and
 * clamping, in that order. Zooming in widens the pan bounds, so a smaller view can travel further
 * across the map. SetCam and TargetMove let other code snap the camera to a point.
 */
using UnityEngine;
using System.Collections.Generic;

public class CLobbyCameraTouch : MonoBehaviour 
{
	private Camera MainCam;
	
	/// <summary>
	/// Per-finger record kept while a finger moves; Pos and Offset feed the pinch test in
	/// CamZoomInOut.
	/// </summary>
	public class MultiTouchInfo
	{
		public Vector3 PrePos;
		public Vector3 Offset;
		public Vector3 Pos;
		public int Id;
		public bool Enable;
	}
	
	/// <summary>
	/// Fingers seen in the Moved phase and not yet ended, matched by fingerId; two entries switch
	/// touch input from panning to pinching.
	/// </summary>
	private List<MultiTouchInfo> _Touch = new List<MultiTouchInfo>();
	
	MultiTouchInfo info;
	int CurID;
	Vector2 CurPos;
	Vector2 CurDelta;
	/// <summary>
	/// Target position the camera eases toward in Camlimit; its z is replaced each frame by the
	/// camera's own z.
	/// </summary>
	public Vector3 CurrentCamPos;

	/// <summary>
	/// Target orthographic size: a larger value shows more of the scene, so adding to it zooms out.
	/// </summary>
	public float ZoomInOutFactor;
	/// <summary>
	/// Half-width and half-height of the area the camera centre may occupy, kept in [5, 8] and
	/// [1.5, 4.5]; the editor also uses them as pan speeds.
	/// </summary>
	private float ZoomInOutFactorValueX;
	private float ZoomInOutFactorValueY;

	/// <summary>
	/// Orthographic size range that both the target and the camera are held to.
	/// </summary>
	private static float FactorZoomInMin = 1.0f;
	private static float FactorZoomInMax = 4.0f;

	private static float FactorXInMin = 5.0f;
	private static float FactorXInMax = 8.0f;

	private static float FactorYInMin = 1.5f;
	private static float FactorYInMax = 4.5f;

	private static float FactorValue = 1.0f;

	private float MapPosFactor;
	
	/// <summary>
	/// Horizontal finger distance from the previous pinch frame; 0 means there is no baseline yet.
	/// </summary>
	private float XDist;
	private float YDist;
	
	private float Speed;
	
	void Awake()
	{
		MainCam = GetComponent<Camera>();
		ZoomInOutFactor = FactorZoomInMax;
		ZoomInOutFactorValueX = FactorXInMin;
		ZoomInOutFactorValueY = FactorYInMin;
	}
	
	/// <summary>
	/// Other platforms get no input but still ease and clamp the camera.
	/// </summary>
	void Update()
	{
		switch (Application.platform)
		{
		case RuntimePlatform.Android : 
			Android();
			break;
		case RuntimePlatform.WindowsEditor : 
			Editor();
			break;
		}
		CameraUpdate();
	}

	void Editor()
	{
		// Scrolling down grows the target size and narrows both bounds by one; scrolling up does
		// the reverse.
		if (Input.GetAxis("Mouse ScrollWheel") < 0 ) {
			ZoomInOutFactor += Time.deltaTime * 15f;
			ZoomInOutFactorValueX--;
			ZoomInOutFactorValueY--;
		}
		else if (Input.GetAxis("Mouse ScrollWheel") > 0 ) {
			ZoomInOutFactor -= Time.deltaTime * 15f;
			ZoomInOutFactorValueX++;
			ZoomInOutFactorValueY++;
		}
		
		// Clamps to the range; at 8, a further scroll up gives 9, which snaps back to 8.
		if (ZoomInOutFactorValueX <= FactorXInMin || ZoomInOutFactorValueX >= FactorXInMax) {
			ZoomInOutFactorValueX = ZoomInOutFactorValueX >= FactorXInMax ? FactorXInMax : FactorXInMin;
		}
		
		if (ZoomInOutFactorValueY <= FactorYInMin || ZoomInOutFactorValueY >= FactorYInMax) {
			ZoomInOutFactorValueY = ZoomInOutFactorValueY >= FactorYInMax ? FactorYInMax : FactorYInMin;
		}

		if (Input.GetKey(KeyCode.A))
		{
			// Pans the target at the current bound in units per second; A wins over D and W over S
			// when both are held.
			CurrentCamPos.x += -ZoomInOutFactorValueX * Time.deltaTime;
		}
		else if (Input.GetKey(KeyCode.D))
		{
			CurrentCamPos.x += ZoomInOutFactorValueX * Time.deltaTime;
		}
		
		if (Input.GetKey(KeyCode.W))
		{
			CurrentCamPos.y += -ZoomInOutFactorValueY * Time.deltaTime;
		}
		else if (Input.GetKey(KeyCode.S))
		{
			CurrentCamPos.y += ZoomInOutFactorValueY * Time.deltaTime;
		}
	}

	void Android()
	{
		// Clearing the baseline makes the next pinch skip one frame instead of comparing against a
		// distance from an earlier gesture.
		if (Input.touchCount == 0) {
			XDist = 0;
			YDist = 0;
		}
		else {
			for (int i = 0; i < Input.touchCount; ++i)
			{
				Touch touch = Input.GetTouch(i);
				
				CurID = touch.fingerId;
				CurPos = touch.position;
				CurDelta = touch.deltaPosition;
				
				// Fingers are registered only once they move, so a touch that stays still never
				// enters the list.
				if(touch.phase == TouchPhase.Moved)
				{
					if(IsNewTouch(ref CurID))
					{
						MultiTouchInfo info = new MultiTouchInfo();
						info.Id = touch.fingerId;
						info.Pos = touch.deltaPosition;
						info.Enable = true;
						_Touch.Add(info);
					}
					SetInfo(ref CurID, ref CurPos, ref CurDelta);
				}
				else if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				{
					// Removes the first entry for the lifted finger; a finger that was never
					// registered leaves the list unchanged.
					for(int touchIndex = 0; touchIndex < _Touch.Count; ++touchIndex)
					{
						if(_Touch[touchIndex].Id == touch.fingerId)
						{
							_Touch.RemoveAt(touchIndex);
							break;
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Linear scan; returns true when no entry carries the id.
	/// </summary>
	bool IsNewTouch(ref int id)
	{
		for(int i = 0; i < _Touch.Count; ++i)
		{
			if(_Touch[i].Id == id){
				return false;
			}
		}
		return true;
	}
	
	void SetInfo(ref int id, ref Vector2 pos, ref Vector2 delta)
	{
		// One finger on screen pans the camera; with two registered fingers this only records data
		// for CamZoomInOut.
		if(Input.touchCount == 1)
		{
			for(int i=0;i<Input.touchCount;i++)
			{
				if(_Touch[i].Id == id)
				{
					// Pan scales with size and moves against the drag; for example, size 4,
					// deltaTime 0.02 and delta (10, 0) give Speed 0.04 and shift x by -0.4.
					Speed = MainCam.orthographicSize * 0.5f * Time.deltaTime;
					CurrentCamPos -= new Vector3(delta.x * Speed, delta.y * Speed, 0);
					break;
				}
			}
		}
		else if(_Touch.Count == 2 )
		{
			for(int i=0;i<_Touch.Count;i++)
			{
				if(_Touch[i].Id == id)
				{
					_Touch[i].Pos = pos;
					_Touch[i].Offset = delta;
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// Only horizontal spread counts. An Xoffdist above 0.1 requires the fingers to move relative
	/// to each other in x this frame. A growing spread zooms in and a shrinking one zooms out.
	/// </summary>
	void CamZoomInOut()
	{
		if(_Touch.Count == 2)
		{
 			float CurXDist = Mathf.Abs(_Touch[0].Pos.x - _Touch[1].Pos.x);
			float Xoffdist = Mathf.Abs(_Touch[0].Offset.x - _Touch[1].Offset.x);
			if(Xoffdist > 0.1f && XDist != 0)
			{
				if(CurXDist > XDist)
				{
					ZoomIn(true);
					ZoomInOutFactor -= Time.deltaTime * 5f;
				}
				else if(CurXDist < XDist)
				{
					ZoomIn(false);
					ZoomInOutFactor += Time.deltaTime * 5f;
				}
			}
			// Saved on every two-finger frame, so the next frame compares against this one.
			XDist = CurXDist;
		}
	}
	
	/// <summary>
	/// Widens the bounds by 1 in x and 0.5 in y, then clamps them. From 5 and 1.5, x reaches 8
	/// after three steps, while y needs six steps to reach 4.5.
	/// </summary>
	void ZoomIn(bool zoomIn)
	{
		if(zoomIn)
		{
			ZoomInOutFactorValueX++;
			ZoomInOutFactorValueY += 0.5f;
		}
		else
		{
			ZoomInOutFactorValueX--;
			ZoomInOutFactorValueY -= 0.5f;
		}
		
		if (ZoomInOutFactorValueX <= FactorXInMin || ZoomInOutFactorValueX >= FactorXInMax) {
			ZoomInOutFactorValueX = ZoomInOutFactorValueX >= FactorXInMax ? FactorXInMax : FactorXInMin;
		}
		
		if (ZoomInOutFactorValueY <= FactorYInMin || ZoomInOutFactorValueY >= FactorYInMax) {
			ZoomInOutFactorValueY = ZoomInOutFactorValueY >= FactorYInMax ? FactorYInMax : FactorYInMin;
		}
	}

	/// <summary>
	/// Runs in this order: the pinch updates the size target, then the position is eased and
	/// clamped to the bounds, then the size is eased and clamped.
	/// </summary>
	void CameraUpdate()
	{
		CamZoomInOut();
		Camlimit();
		CamZoomLimit();
	}

	/// <summary>
	/// With zoomIn true, snaps the camera to Pos, opens the bounds fully and targets the smallest
	/// size. With false, it only resets the bounds and size to the zoomed-out state and leaves the
	/// position alone.
	/// </summary>
	public void SetCam(Vector3 locPos, Vector3 Pos, bool zoomIn = true)
	{
		if (zoomIn) {
			CurrentCamPos = new Vector3(Pos.x, Pos.y, -100);
			MainCam.transform.localPosition = new Vector3(locPos.x, locPos.y, -100);
			MainCam.transform.position = new Vector3(Pos.x, Pos.y, -1f);
			ZoomInOutFactorValueX = FactorXInMax;
			ZoomInOutFactorValueY = FactorYInMax;
			ZoomInOutFactor = FactorValue;
		}
		else {
			ZoomInOutFactorValueX = FactorXInMin;
			ZoomInOutFactorValueY = FactorYInMin;
			ZoomInOutFactor = FactorZoomInMax;
		}
	}

	/// <summary>
	/// Snaps the camera to the target and zooms fully out without changing the bounds.
	/// </summary>
	public void TargetMove(ref Transform target)
	{
		CurrentCamPos = new Vector3(target.position.x, target.position.y, -100);
		MainCam.transform.localPosition = new Vector3(target.localPosition.x, target.localPosition.y, -100);
		MainCam.transform.position = new Vector3(target.position.x, target.position.y, -1f);
		ZoomInOutFactor = FactorZoomInMax;
	}
	
	void Camlimit()
	{
		// Keeping z lets the lerp move only in x and y; each frame covers deltaTime * 10 of the
		// remaining gap, for example 20% at 0.02 s.
		CurrentCamPos.z = MainCam.transform.position.z;
		MainCam.transform.position = Vector3.Lerp(MainCam.transform.position, CurrentCamPos, Time.deltaTime * 10f);
		
		Vector3 CamPos = MainCam.transform.position;
		float MapPosLimitFacX = ZoomInOutFactorValueX;
		float MapPosLimitFacY = ZoomInOutFactorValueY;
		if(CamPos.x >= MapPosLimitFacX || CamPos.x <= -MapPosLimitFacX)
		{
			if(CamPos.x < 0)
				CamPos.x = -MapPosLimitFacX;
			else
				CamPos.x = MapPosLimitFacX;
			// Pulling the target back as well stops the next lerp from dragging the camera outside
			// again; with a bound of 5, x 5.3 becomes 5 for both.
			CurrentCamPos.x = CamPos.x;
		}
		if(CamPos.y >= MapPosLimitFacY || CamPos.y <= -MapPosLimitFacY)
		{
			if(CamPos.y < 0)
				CamPos.y = -MapPosLimitFacY;
			else
				CamPos.y = MapPosLimitFacY;
			CurrentCamPos.y = CamPos.y;
		}
		MainCam.transform.position = CamPos;
	}
	
	void CamZoomLimit()
	{
		// Once the size reaches 1 or 4, the target is reset to that bound, which discards scroll
		// or pinch input beyond the range.
		MainCam.orthographicSize = Mathf.Lerp(MainCam.orthographicSize, ZoomInOutFactor, Time.deltaTime * 10f);
		if(MainCam.orthographicSize <= FactorZoomInMin)
		{
			MainCam.orthographicSize = FactorZoomInMin;
			ZoomInOutFactor = FactorZoomInMin;
		}
		else if(MainCam.orthographicSize >= FactorZoomInMax)
		{
			MainCam.orthographicSize = FactorZoomInMax;
			ZoomInOutFactor = FactorZoomInMax;
		}
	}
}
