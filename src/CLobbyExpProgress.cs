/*
 * Shows the user's experience toward the current level. Start finds the level's maximum in the
 * LevelExp table, writes "(exp/max)" to the Value child, and stores the current exp in
 * MasterData.FromToUserDataInfo.ExpSave. The bar stays at 0 unless this object is named
 * "RankProgress". In that case it is set to exp divided by max, so 250 of 1000 gives 0.25.
 */
using UnityEngine;

public class CLobbyExpProgress : CLobbyLevelWindowBase
{	
	public UIProgressBar Bar;
	UILabel Label;
	ServerTableLevelExp LevelExp;

	float MaxExp;
	float CurExp;

	// Use this for initialization
	void Start ()
	{
		Bar = GetComponent<UIProgressBar>();
		Label = transform.Find("Value").GetComponent<UILabel>();
		Bar.value = 0;
	   // Bar 게이지의 값을 유저정보 경험치 Exp : 현재 levelExpMax값(
		float expMax = CurrentExpMax();
		float CurProgress = CurrentInfo(ref expMax); // 바 게이지 이동 
		SetExpText(Server.UserData.User.UserExp, expMax); // 게이지 진행값 라벨처리

		MasterData.FromToUserDataInfo.ExpSave = Server.UserData.User.UserExp;
		
		RankProgressSet();
	}

	void RankProgressSet()
	{
		if(gameObject.name == "RankProgress")
		{
			float expMax = CurrentExpMax();
			float CurProgress = CurrentInfo(ref expMax); // 바 게이지 이동 
			Bar.value = CurProgress;
		}
	}

	public float CurrentExpMax()
	{
		// Returns the Exp of the first row whose Lv equals the user's level, or 0 when no row
		// matches.
		int tableLength = Server.DataTable.LevelExp.Length;		
		int userLV = Server.UserData.User.UserLV;
		float maxExp = 0.0f;

		for (int i = 0; i <  tableLength; i++)
		{
			if(userLV == Server.DataTable.LevelExp[i].Lv)
			{
				maxExp =  Server.DataTable.LevelExp[i].Exp;				
				break;
			}
		}
		return maxExp;
	}
	public float CurrentInfo(ref float value)
	{
		float exp = Server.UserData.User.UserExp;
		return exp / value; 
	}

	public void SetExpText(float exp, float expMax)
	{
		Label.text = "(" + exp.ToString() + "/" + expMax.ToString() +")";
	}
}
