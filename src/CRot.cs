/*
 * Rotates the player camera from drags on the left half of the screen. Init attaches a CJoystick
 * and subscribes OnDragging, which adds clamped pitch and yaw into a target rotation; Update then
 * eases the camera toward it. SetRect supplies the limits, and until it is called every limit is
 * zero.
 */
using UnityEngine;

public class CRot : MonoBehaviour {
	
	CJoystick joystick;
	Camera Cam;
	
	public float orbitSpeedModifier = 1;
	Vector2 orbitSpeed;
	Vector2 PrePos;
	Vector2 NowPos;
	Vector3 EndBeginTouch;
	Vector3 MovePos;
	float X;
	float Y;
	float FrameTime;
	float rotateSpeed = 1;
	float MinY;
	float MaxY;
	float MaxRX;
	float MaxLX;
	
	float Left;
	float Right;
	float Up;
	float Down;
	
	
	Quaternion toRotation;
	float Pitch,Yaw;
	
	
	
	CGameManagerBase Mgr;
	
	public void Init()
	{
		
		// 조이스틱 부착.
		joystick = gameObject.AddComponent<CJoystick>();
		joystick.RectSize.xMin = 0;
		joystick.RectSize.xMax = Screen.width /2;
		Mgr = GameObject.Find("World").GetComponent<CGameManagerBase>();
		Cam = Mgr.AttachBase.PlayerCamera.GetComponent<Camera>();
		
		joystick.onDraggingE += OnDragging;
	}
	
	public void SetRect(float left,float right,float up,float down)
	{
		Left = left;
		Right = right;
		Up = up;
		Down = down;
	}
	
	void Start()
	{
		
		
	}
	
	void Update () {
		if( Cam != null ){
			Cam.transform.rotation = Quaternion.Slerp( Cam.transform.rotation, toRotation, Time.deltaTime * 10.0f);
			
		}
	}
	
	/// <summary>
	/// The first bound acts as the maximum and the second as the minimum, so SetRect's left and up
	/// are upper limits; with (30, -30), an angle of 40 returns 30.
	/// </summary>
	float ClampAngle(float angle,float right_down,float left_up)
	{
		if( angle >= right_down)
		{
			return right_down;
		}
		else if( angle <= left_up)
		{
			return left_up;
		}
		
		return angle;
	}
	
	void OnDragging(CJoystick.ConData data)
	{
			Yaw += data.deltaPosition.x * 10.0f * Time.smoothDeltaTime;
			Yaw = ClampAngle(Yaw,Left,Right);
		
			Pitch -= data.deltaPosition.y * 10.0f  * Time.smoothDeltaTime;
			Pitch = ClampAngle(Pitch,Up,Down);
		
		
		toRotation = Quaternion.Euler(Pitch,Yaw,0);
	}
}
