using UnityEngine;

/// <summary>
/// 헬리콥터렌더부분
/// </summary>
public class CHelicopterLoop : MonoBehaviour
{
	public Vector3 TargetLocalPos;
	public float Speed;
	// Use this for initialization

	void Awake()
	{
		// Despite the name, this is the world position at start; the helicopter then circles that
		// point.
		TargetLocalPos = transform.position;
		Speed = 5.0f;
	}

	// Update is called once per frame
	void Update () 
	{
		// Orbits about the vertical axis at Speed degrees per second, so 5 gives one lap every 72
		// seconds.
		transform.RotateAround(TargetLocalPos, new Vector3(0, -1 ,0), Speed * Time.deltaTime);
	}
}
