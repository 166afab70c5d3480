/*
 * DecalList is a ring buffer of decal objects. Play places the current decal at the given position
 * and rotation, activates it and advances the index modulo the count, so the oldest decal is
 * reused. The component's own methods have empty bodies.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 리파티클 튕겨나가는 탄피 컨트롤
/// </summary>
public class CReEffectPlay : MonoBehaviour 
{
	/// <summary>
	/// As a struct, DecalList keeps its index in each copy, so Play must be called on the field
	/// itself.
	/// </summary>
	public struct DecalList
	{
		private List<GameObject> Decals;
		private int CurIndex;
		private int PreIndex;

		//레이어 설정용 생성 함수 
		public void Make(int layer,Transform parent)
		{
			Decals = new List<GameObject>();
			Vector3 localPos = Vector3.zero;
			Quaternion localQt = Quaternion.identity;
		}

		public void Play(ref Vector3 pos,ref Quaternion qt)
		{
			PreIndex = CurIndex;

			Decals[CurIndex].transform.localPosition = pos;
			Decals[CurIndex].transform.localRotation = qt;			
			Decals[CurIndex].SetActive(true);

			CurIndex++;
			// With four decals the index runs 0,1,2,3,0; Play needs at least one decal in the
			// list.
			CurIndex = CurIndex % Decals.Count;
		}
	}

	private List<GameObject> Decal_concrete = new List<GameObject>();
	private List<GameObject> Decal_dirt;
	private List<GameObject> Decal_metal;
	private int CurIndex;
	private int PreIndex;

	private DecalList Concrete = new DecalList();

	void Start()
	{
	}

	public void DoPlay(ref Vector3 pos,ref Quaternion qt)
	{
	}

	private void Disable()
	{
	}
}
