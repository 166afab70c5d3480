/*
 * Each physics step pins this object's world height to -3.6 and keeps its x and z.
 */
using UnityEngine;

/// <summary>
/// 플레이어의 그림자 모델입니다.!
/// </summary>
public class CShadow : MonoBehaviour 
{
	private Transform MyTransform;
	private Vector3 Offset;

	void Awake()
	{
		MyTransform = transform;
	}

	void FixedUpdate()
	{
		Offset = MyTransform.position;
		Offset.y = -3.6f;
		MyTransform.position = Offset;
	}
}
