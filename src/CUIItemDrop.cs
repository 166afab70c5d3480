using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Popup for each dropped item, scaling in and shrinking back out 5 s later.
/// </summary>
public class CUIItemDrop : MonoBehaviour {
	private TweenScale tweenScale;
	private TextMesh Text;
	private tk2dSprite Image;
	private int Count = 0;
	public List<int> GetItemDropStartPoint = new List<int>();

	/// <summary>
	/// Scale starts at zero so the popup stays hidden until Play runs its tween.
	/// </summary>
	public void Init()
	{
		Image = transform.FindChild("id").GetComponent<tk2dSprite>();
		transform.localScale = Vector3.zero;
		tweenScale = GetComponent<TweenScale>();
		Text = transform.FindChild("itemName").GetComponent<TextMesh>();
		DoItemMsg();
	}
	/// <summary>
	/// Each call shows the next item in DropItemID; Count only advances when an item is shown.
	/// </summary>
	public void Play()
	{
		SoundManager.instace.InGameSound(CDefineManager.SD_inGameGetItem,true,false);
		if(Count == MasterData.FromToUserDataInfo.DropItemID.Count)
		{
			return;
		}

		Image.SetSprite(MasterData.FromToUserDataInfo.DropItemID[Count].ToString());

		transform.localScale = Vector3.zero;
		tweenScale.ResetToBeginning();
		tweenScale.Play();
			
		Text.text = StringData.instace.GetItemString().Get(Count);
		Count++; //ItemCount를 늘림.

		Invoke ("End",5);
	}

	void End()
	{
		tweenScale.PlayReverse();
	}

	public int GetCount()
	{
		return GetItemDropStartPoint.Count;
	}

	/// <summary>
	/// Builds one start point per dropped item by walking the fixed table from a random offset,
	/// wrapping at 10, in ascending order, since kills reach them one by one. Example: offset 8 with 3
	/// items gives 9, 10, 1, kept as 1, 9, 10.
	/// </summary>
	void DoItemMsg()
	{
		int[] RandomValue = new int[10];

		RandomValue[0] = 1;
		RandomValue[1] = 3;
		RandomValue[2] = 5;
		RandomValue[3] = 2;
		RandomValue[4] = 4;
		RandomValue[5] = 6;
		RandomValue[6] = 7;
		RandomValue[7] = 8;
		RandomValue[8] = 9;
		RandomValue[9] = 10;
		int index = Random.Range(0,10);

		for(int i=0;i<MasterData.FromToUserDataInfo.DropItemID.Count;i++)
		{
			GetItemDropStartPoint.Add(RandomValue[index]);
			index ++;
			index = index % (RandomValue.Length);
		}
		GetItemDropStartPoint.Sort();
	}
}
