/*
 * Drives a vehicle along a route of waypoints, then swings its camera before the game starts.
 * Awake picks the route chosen by MasterData.HummerRoot (1-based) and places the vehicle on its
 * first point. DoMove steps one unit per tick toward the next point while turning gradually. After
 * the last point it starts CamOut, which turns the camera past 45 degrees, fades the black screen
 * and calls GameStart a second later.
 */
using UnityEngine;
using System.Collections;


/// <summary>
/// Humer시퀀스 컨트롤
/// </summary>
public class CHummerSequence : MonoBehaviour
{
	public Transform RootBase;
	private int RootIndex;
	private int RotIndex = 1;

	private Vector3 Dirction;
	private Vector3 NextDirection;
	private Vector3 Target;
	private Vector3 NextTartget;
	private float Dist;
	private Transform TrCurrentRoot;

	private Transform MyTransform;
	private Transform AttachCam;
	private Animator CurAnim;

	private void Awake()
	{
		MyTransform = transform;
		TrCurrentRoot = GameObject.Find("preLoad/HummerRootBase").transform.GetChild(MasterData.HummerRoot-1);		
		RootIndex = 1;

		MyTransform.position = TrCurrentRoot.GetChild(0).position;
		CurAnim = GetComponent<Animator>();		
		AttachCam = MyTransform.Find("attach");

	}

	private IEnumerator DoMove()
	{
		while(true)
		{
			Target = TrCurrentRoot.GetChild(RootIndex).position;
			Dist = XZSqrMagnitude(MyTransform.position,Target);			
			Dirction = Target - MyTransform.position;		
			Dirction.y = 0;
			RotateTowards(Dirction);

			MyTransform.position = Vector3.MoveTowards(MyTransform.position,Target,1);

			// Dist is the squared horizontal distance, so 10 means within about 3.16 units of the
			// waypoint.
			if(Dist < 10)
			{
				RootIndex++;
				if(TrCurrentRoot.childCount == RootIndex)
				{
					StartCoroutine("CamOut");
					break;
				}
			}
			yield return new WaitForSeconds(0.01f);
		}
	}

	private IEnumerator CamOut()
	{
		while(true)
		{
			AttachCam.eulerAngles += new Vector3(0,0.5f,0);
			if(AttachCam.eulerAngles.y > 45.0f)
			{
				GameObject.Find("BlackScreen").GetComponent<CBlackScreen>().StartCoroutine("FadOutSeq1",0.1f);
				GameObject.Find("World").GetComponent<CHummerManager>().Invoke("GameStart",1.0f);
				break;
			}
			yield return new WaitForSeconds(0.01f);
		}

	}

	protected float XZSqrMagnitude(Vector3 a, Vector3 b)
	{
		float dx = b.x - a.x;
		float dz = b.z - a.z;
		return dx * dx + dz * dz;
	}

	//dir을바라보게 회전
	protected Quaternion RotateTowards(Vector3 dir)
	{
		if (dir == Vector3.zero) return Quaternion.identity;
		
		Quaternion from = MyTransform.rotation;
		Quaternion to = Quaternion.LookRotation(dir);
		
		// Each tick turns only a 2*deltaTime fraction of the way, so the facing lags the path; the
		// method always returns identity.
		from = Quaternion.Slerp(from, to, 2 * Time.deltaTime);

		Vector3 temp = from.eulerAngles;
		from = Quaternion.Euler(temp);
		
		MyTransform.rotation = from;

		return Quaternion.identity;
	}
}
