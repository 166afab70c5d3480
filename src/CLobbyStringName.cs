/*
 * Sets the text of the GameObject it sits on, chosen by that object's name, each time the object
 * is enabled. Most names map to a fixed entry in the string table that StringData.instace hands
 * back. A few get fixed literal text, some entries are joined with a prefix, a suffix or a number,
 * and the Profile names build their text from the user's accumulated statistics through
 * SetProFile. The first group of names writes to a TextMesh and all later ones write to an NGUI
 * UILabel. One script can therefore be dropped on any label, and its GameObject name alone decides
 * what it shows.
 */
using UnityEngine;

public class CLobbyStringName : MonoBehaviour 
{
	/// <summary>
	/// Runs on every enable rather than once, so re-enabling a label shows the table entries and
	/// profile counts as they are at that moment.
	/// </summary>
	void OnEnable()
	{
		// Fetched once per enable and shared by every case below.
		StringData.CStringTableList StringTable = StringData.instace.GetCStringTableList();
		// Matching is exact and case-sensitive; an object whose name matches no case keeps
		// whatever text it already had.
		switch(gameObject.name)
		{
			// This group writes to a TextMesh, so these objects must carry one; otherwise
			// GetComponent returns null and setting text throws a NullReferenceException.
			case "InGameResultHeadShot" : gameObject.GetComponent<TextMesh>().text = StringTable.StringID[190006]; break;
			// InGameResultKillname here and InGameResultKillName below differ only in case, so
			// both spellings are needed to reach entry 190005.
			case "InGameResultKillname" : gameObject.GetComponent<TextMesh>().text = StringTable.StringID[190005]; break;
			case "InGameMissionResultName" : gameObject.GetComponent<TextMesh>().text = StringTable.StringID[190117]; break;

			case "InGameResultKillName" : gameObject.GetComponent<TextMesh>().text = StringTable.StringID[190005]; break;
			// Several names share one entry, for example InGameResultHeadShotName and
			// InGameResultHeadShot both show 190006, so editing that entry changes both labels.
			case "InGameResultHeadShotName" : gameObject.GetComponent<TextMesh>().text = StringTable.StringID[190006]; break;
			case "InGameResultMoneyName" : gameObject.GetComponent<TextMesh>().text = StringTable.StringID[190007]; break;
			case "InGameResultMissionName" : gameObject.GetComponent<TextMesh>().text = StringTable.StringID[190008]; break;
			case "InGameResultGetItemName" : gameObject.GetComponent<TextMesh>().text = StringTable.StringID[190009]; break;
			case "InGameResultContinueName" : gameObject.GetComponent<TextMesh>().text = StringTable.StringID[190099]; break;
			case "InGameResultReGameName" : gameObject.GetComponent<TextMesh>().text = StringTable.StringID[190197]; break;
			case "InGameResultPlayConnectionName" : gameObject.GetComponent<TextMesh>().text = StringTable.StringID[190198]; break;
			// Shares entry 190007 with InGameResultMoneyName.
			case "InGameResultGetMoneyName" : gameObject.GetComponent<TextMesh>().text = StringTable.StringID[190007]; break;
			case "InGameMissionFallName" : gameObject.GetComponent<TextMesh>().text = StringTable.StringID[190004]; break;
			case "InGameMissionCompleteName" : gameObject.GetComponent<TextMesh>().text = StringTable.StringID[190003]; break;
			// Fixed literal text rather than a table lookup, so it does not change with the
			// table's contents.
			case "InGameComplimentName" : gameObject.GetComponent<TextMesh>().text = "당신은 영웅입니다."; break;
			case "InGameGoalCompleteName" : gameObject.GetComponent<TextMesh>().text = StringTable.StringID[190199]; break;
			case "InGameOptionName" : gameObject.GetComponent<TextMesh>().text = StringTable.StringID[190088]; break;
			// Shares entry 190099 with InGameResultContinueName.
			case "InGameContinueName" : gameObject.GetComponent<TextMesh>().text = StringTable.StringID[190099]; break;
			case "InGameLobbyExitName" : gameObject.GetComponent<TextMesh>().text = StringTable.StringID[190200]; break;
			case "InGameMissionName" : gameObject.GetComponent<TextMesh>().text = StringTable.StringID[190059]; break;
			case "InGamePauseName" : gameObject.GetComponent<TextMesh>().text = StringTable.StringID[190100]; break;

			// From here on every case writes to a UILabel, so these objects need that component
			// instead of a TextMesh, or setting text throws.
			case "1EquipName" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190143]; break;
			case "2EquipName" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190144]; break;
			case "RaidRewardName" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190201]; break;
			case "RaidTitleName" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190138]; break;
			case "MissionTitleName" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190082]; break;
			case "CampaignTitleName" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190137]; break;
			case "MissionReweadName" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190085]; break;
			case "MoneyExChangeName" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190145]; break;
			case "StaminaExchangeName" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190163]; break;
			// Appends a fixed suffix to the entry, with the space inside the literal, giving the
			// entry, a space, then MAX.
			case "WeaponUpradeMaxName" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190070] + " MAX"; break;
			case "PowerName" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190065]; break;
			case "VelocityName" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190066]; break;
			case "MagazineName" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190067]; break;
			case "WeightName" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190068]; break;
			case "RangeName" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190069]; break;
			// Joins two entries with one space between them.
			case "WeaponUpradeName" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190070] + " " + StringTable.StringID[190146]; break;
			case "UpradeBtnName" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190070]; break;
			// This case and the next use fixed literals instead of the table.
			case "WeaponLevelName" : gameObject.GetComponent<UILabel>().text = "레벨."; break;
			case "BulletName" : gameObject.GetComponent<UILabel>().text = "총알"; break;
			// Entry 190013 is also used by LoginMenuCanecel and CancelButtonName.
			case "CancelBtnName" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190013]; break;
			case "CreateIDBtnName" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190126]; break;
			case "OtherIDBtnName" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190136]; break;
			case "LoginBtnName" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190124]; break;
			case "AccountName" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190125]; break;
			case "NewIDCreateBtnName" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190131]; break;
			case "CreatePasswordName" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190127]; break;
			case "ConfirmPasswordName" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190128]; break;
			case "LoginMenuCanecel" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190013]; break;
			case "LanguageName" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190054]; break;
			case "LoginMenuBtn" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190130]; break;
			// Shares entry 190131 with NewIDCreateBtnName.
			case "YesBtn" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190131]; break;
			case "Nick_Name" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190132]; break;
			case "TitleCashBuyName" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190133]; break;
			case "TitleMoneyBuyName" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190134]; break;
			case "TitleItemStoreName" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190135]; break;
			case "StaminaExchangeTitleName" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190164]; break;
			case "AfterExchangeName" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190165]; break;
			// The grenade and first-aid tab entries, 190118 and 190119, are reused below as the
			// base of the numbered item names.
			case "GrenadeTabName" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190118]; break;
			case "First_aid_kitTabName" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190119]; break;
			// GetComponent called on the component searches the same GameObject as
			// gameObject.GetComponent, so these cases behave like the ones above.
			case "BoosterTabName" : GetComponent<UILabel>().text = StringTable.StringID[190120]; break;
			case "UpgradeTabName" : GetComponent<UILabel>().text = StringTable.StringID[190121]; break;
			// Adding an int to a string appends its digits, so each numbered name shows entry
			// 190118 followed by 1 to 5; an entry "Item" would become "Item3" for Grenade3Name.
			case "Grenade1Name" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190118] + 1; break;
			case "Grenade2Name" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190118] + 2; break;
			case "Grenade3Name" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190118] + 3; break;
			case "Grenade4Name" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190118] + 4; break;
			case "Grenade5Name" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190118] + 5; break;
			// Same pattern with entry 190119 and suffixes 1 to 5.
			case "Health1Name" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190119] + 1; break;
			case "Health2Name" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190119] + 2; break;
			case "Health3Name" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190119] + 3; break;
			case "Health4Name" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190119] + 4; break;
			case "Health5Name" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190119] + 5; break;
			case "GetRewardButton" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190102]; break;
			case "BuyName" : gameObject.GetComponent<UILabel>().text = StringTable.StringID[190122]; break;
			
			// Booster names map consecutively: boosterN reads entry 500109 + N, so booster1 reads
			// 500110 and booster9 reads 500118.
			case "booster1Name" : GetComponent<UILabel>().text = StringTable.StringID[500110]; break;
			case "booster2Name" : GetComponent<UILabel>().text = StringTable.StringID[500111]; break;
			case "booster3Name" : GetComponent<UILabel>().text = StringTable.StringID[500112]; break;
			case "booster4Name" : GetComponent<UILabel>().text = StringTable.StringID[500113]; break;
			case "booster5Name" : GetComponent<UILabel>().text = StringTable.StringID[500114]; break;
			case "booster6Name" : GetComponent<UILabel>().text = StringTable.StringID[500115]; break;
			case "booster7Name" : GetComponent<UILabel>().text = StringTable.StringID[500116]; break;
			case "booster8Name" : GetComponent<UILabel>().text = StringTable.StringID[500117]; break;
			case "booster9Name" : GetComponent<UILabel>().text = StringTable.StringID[500118]; break;

			// Parts names follow the same rule: PartsN reads entry 700010 + N, so Parts1 reads
			// 700011 and Parts12 reads 700022.
			case "Parts1Name" : GetComponent<UILabel>().text = StringTable.StringID[700011]; break;
			case "Parts2Name" : GetComponent<UILabel>().text = StringTable.StringID[700012]; break;
			case "Parts3Name" : GetComponent<UILabel>().text = StringTable.StringID[700013]; break;
			case "Parts4Name" : GetComponent<UILabel>().text = StringTable.StringID[700014]; break;
			case "Parts5Name" : GetComponent<UILabel>().text = StringTable.StringID[700015]; break;
			case "Parts6Name" : GetComponent<UILabel>().text = StringTable.StringID[700016]; break;
			case "Parts7Name" : GetComponent<UILabel>().text = StringTable.StringID[700017]; break;
			case "Parts8Name" : GetComponent<UILabel>().text = StringTable.StringID[700018]; break;
			case "Parts9Name" : GetComponent<UILabel>().text = StringTable.StringID[700019]; break;
			case "Parts10Name" : GetComponent<UILabel>().text = StringTable.StringID[700020]; break;
			case "Parts11Name" : GetComponent<UILabel>().text = StringTable.StringID[700021]; break;
			case "Parts12Name" : GetComponent<UILabel>().text = StringTable.StringID[700022]; break;

			// These two reuse the entries that AchievementName and QuestName show below.
			case "Profile_Achievement" : GetComponent<UILabel>().text = StringTable.StringID[190101]; break;
			case "Profile_Quest" : GetComponent<UILabel>().text = StringTable.StringID[190105]; break;

			// Each Profile case passes the label and the matching EProFileNo value cast to int to
			// SetProFile. The text then comes from the user's accumulated counts, not from the
			// table, and the object must still carry a UILabel.
			case "Profile_ZombiKillCount" : SetProFile(GetComponent<UILabel>(), (int)StringData.EProFileNo.ZombiKillCount); break;
			case "Profile_HeadShotCount" : SetProFile(GetComponent<UILabel>(), (int)StringData.EProFileNo.HeadShotCount); break;
			case "Profile_MissionClear" : SetProFile(GetComponent<UILabel>(), (int)StringData.EProFileNo.MissionClearCount); break;
			case "Profile_SurvivalClear" : SetProFile(GetComponent<UILabel>(), (int)StringData.EProFileNo.SurvivalClearCount); break;
			case "Profile_MassacreClear" : SetProFile(GetComponent<UILabel>(), (int)StringData.EProFileNo.MassacreClearCount); break;
			case "Profile_ProtectionClear" : SetProFile(GetComponent<UILabel>(), (int)StringData.EProFileNo.ProtectionClearCount); break;
			case "Profile_AccessCount" : SetProFile(GetComponent<UILabel>(), (int)StringData.EProFileNo.AccessCount); break;
			case "Profile_CashToCoinCount" : SetProFile(GetComponent<UILabel>(), (int)StringData.EProFileNo.CashToCoinCount); break;
			case "Profile_CashToStaminaCount" : SetProFile(GetComponent<UILabel>(), (int)StringData.EProFileNo.CashToStaminaCount); break;
			case "Profile_UserBuyWeapon" : SetProFile(GetComponent<UILabel>(), (int)StringData.EProFileNo.UserBuyWeaponCount); break;
			case "Profile_WeaponUpgradeCount" : SetProFile(GetComponent<UILabel>(), (int)StringData.EProFileNo.WeaponUpgradeCount); break;
			case "Profile_ArmorupgradeCountt" : SetProFile(GetComponent<UILabel>(), (int)StringData.EProFileNo.ArmorupgradeCount); break;
			case "Profile_BuyItemCount" : SetProFile(GetComponent<UILabel>(), (int)StringData.EProFileNo.BuyItemCount); break;
			case "Profile_ItemUseCount" : SetProFile(GetComponent<UILabel>(), (int)StringData.EProFileNo.ItemUseCount); break;
			case "Profile_BuyEmergencyCount" : SetProFile(GetComponent<UILabel>(), (int)StringData.EProFileNo.BuyEmergencyCount); break;
			case "Profile_BuyBombCount" : SetProFile(GetComponent<UILabel>(), (int)StringData.EProFileNo.BuyBombCount); break;

			// Entry 190014 is used only here.
			case "Back" : GetComponent<UILabel>().text = StringTable.StringID[190014]; break;
			// Puts "Act", the number and a dot before the shared entry 190137, the same entry
			// CampaignTitleName shows alone; for example, CampaignName3 gives "Act3." followed by
			// that entry.
			case "CampaignName1" : GetComponent<UILabel>().text = "Act1." + StringTable.StringID[190137]; break;
			case "CampaignName2" : GetComponent<UILabel>().text = "Act2." + StringTable.StringID[190137]; break;
			case "CampaignName3" : GetComponent<UILabel>().text = "Act3." + StringTable.StringID[190137]; break;
			case "CampaignName4" : GetComponent<UILabel>().text = "Act4." + StringTable.StringID[190137]; break;
			case "CampaignName5" : GetComponent<UILabel>().text = "Act5." + StringTable.StringID[190137]; break;
			case "CampaignName6" : GetComponent<UILabel>().text = "Act6." + StringTable.StringID[190137]; break;
			case "CampaignName7" : GetComponent<UILabel>().text = "Act7." + StringTable.StringID[190137]; break;
			case "CampaignName8" : GetComponent<UILabel>().text = "Act8." + StringTable.StringID[190137]; break;
			case "CampaignName9" : GetComponent<UILabel>().text = "Act9." + StringTable.StringID[190137]; break;
			case "CampaignName10" : GetComponent<UILabel>().text = "Act10." + StringTable.StringID[190137]; break;
			// Same entry as RaidTitleName above.
			case "RaidName" : GetComponent<UILabel>().text = StringTable.StringID[190138]; break;
			case "ChallengeName" : GetComponent<UILabel>().text = StringTable.StringID[190056]; break;
			case "WeaponShopName" : GetComponent<UILabel>().text = StringTable.StringID[190140]; break;
			case "FreeCashName" : GetComponent<UILabel>().text = StringTable.StringID[190139]; break;
			case "BoosterName" : GetComponent<UILabel>().text = StringTable.StringID[190077]; break;
			case "ShopName" : GetComponent<UILabel>().text = StringTable.StringID[190141]; break;
			case "SearchName" : GetComponent<UILabel>().text = StringTable.StringID[190142]; break;
			case "NextName" : GetComponent<UILabel>().text = StringTable.StringID[190083]; break;
			case "CloseName" : GetComponent<UILabel>().text = StringTable.StringID[190027]; break;
			case "WeaponReplacementName" : GetComponent<UILabel>().text = StringTable.StringID[190111]; break;
			case "InventoryName" : GetComponent<UILabel>().text = StringTable.StringID[190147]; break;
			case "EffectSoundName" : GetComponent<UILabel>().text = StringTable.StringID[190093]; break;
			case "BGMName" : GetComponent<UILabel>().text = StringTable.StringID[190094]; break;
			case "QualityName" : GetComponent<UILabel>().text = StringTable.StringID[190161]; break;
			case "DragSpeedName" : GetComponent<UILabel>().text = StringTable.StringID[190160]; break;
			case "LoginOutName" : GetComponent<UILabel>().text = StringTable.StringID[190161]; break;
				
			// Same entries as Profile_Achievement and Profile_Quest above.
			case "AchievementName" : GetComponent<UILabel>().text = StringTable.StringID[190101]; break;
			case "QuestName" : GetComponent<UILabel>().text = StringTable.StringID[190105]; break;
			case "SculptureName" : GetComponent<UILabel>().text = StringTable.StringID[190104]; break;
			case "TrophyName" : GetComponent<UILabel>().text = StringTable.StringID[190103]; break;
			case "GoldacquisitionName" : GetComponent<UILabel>().text = StringTable.StringID[190166]; break;
			case "VideoName" : GetComponent<UILabel>().text = StringTable.StringID[190167]; break;
			// Puts "x2 " before the entry that VideoName shows.
			case "AcquisitionName" : GetComponent<UILabel>().text = "x2 " + StringTable.StringID[190167]; break;
			case "StartName" : GetComponent<UILabel>().text = StringTable.StringID[190086]; break;
			case "ArmorValue" : GetComponent<UILabel>().text = StringTable.StringID[190106]; break;
			case "HP" : GetComponent<UILabel>().text = StringTable.StringID[190110]; break;
				
			// Same entries as InGameMissionCompleteName and InGameMissionFallName, but written to
			// a UILabel.
			case "MissionSuccessName" : GetComponent<UILabel>().text = StringTable.StringID[190003]; break;
			case "MissionFailName" : GetComponent<UILabel>().text = StringTable.StringID[190004]; break;
			// These two give a confirm and cancel pair, the cancel using the same 190013 entry as
			// CancelBtnName.
			case "YesButtonName" : GetComponent<UILabel>().text = StringTable.StringID[190012]; break;
			case "CancelButtonName" : GetComponent<UILabel>().text = StringTable.StringID[190013]; break;
		}
	}
	
	/// <summary>
	/// Maps the id back to a statistic by comparing it with each EProFileNo value cast to int. Each
	/// case writes a fixed literal caption, a colour tag, then the stat formatted by
	/// LobbyFunctions.GetNumberWithComma. Values are read from Server.UserData.AccumulateUser at
	/// call time, so a label only refreshes when its object is enabled again.
	/// </summary>
	void SetProFile(UILabel label, int id)
	{
		// Ids are compared as ints, so an int with no matching case leaves the label's text as it
		// was.
		switch(id)
		{
			// In NGUI, [fff000] is a colour tag, so the number after it is drawn in that colour
			// while the caption before it keeps the label's own colour.
			case (int)StringData.EProFileNo.ZombiKillCount : label.text = "총 킬수 [fff000]" + LobbyFunctions.GetNumberWithComma(Server.UserData.AccumulateUser.UserZombiKillCount); break;
			case (int)StringData.EProFileNo.HeadShotCount : label.text = "총 헤드샷 [fff000]" + LobbyFunctions.GetNumberWithComma(Server.UserData.AccumulateUser.UserHeadShotCount); break;
			case (int)StringData.EProFileNo.MissionClearCount : label.text = "캠페인 [fff000]" + LobbyFunctions.GetNumberWithComma(Server.UserData.AccumulateUser.UserMainMissionClearCount); break;
			case (int)StringData.EProFileNo.SurvivalClearCount : label.text = "생존 [fff000]" + LobbyFunctions.GetNumberWithComma(Server.UserData.AccumulateUser.UserSurvivalClearCount); break;
			case (int)StringData.EProFileNo.MassacreClearCount : label.text = "학살 [fff000]" + LobbyFunctions.GetNumberWithComma(Server.UserData.AccumulateUser.UserMassacreClearCount); break;
			case (int)StringData.EProFileNo.ProtectionClearCount : label.text = "보호 [fff000]" + LobbyFunctions.GetNumberWithComma(Server.UserData.AccumulateUser.UserProtectionClearCount); break;
			// These cases run in a different order from the OnEnable list, but a switch matches by
			// value, so the order has no effect.
			case (int)StringData.EProFileNo.CashToCoinCount : label.text = "캐쉬 교환 [fff000]" + LobbyFunctions.GetNumberWithComma(Server.UserData.AccumulateUser.UserCashToCoinCount); break;		
			case (int)StringData.EProFileNo.CashToStaminaCount : label.text = "스테이미너 교환 [fff000]" + LobbyFunctions.GetNumberWithComma(Server.UserData.AccumulateUser.UserCashToStaminaCount); break;		
			case (int)StringData.EProFileNo.AccessCount : label.text = "누적접속 [fff000]" + LobbyFunctions.GetNumberWithComma(Server.UserData.AccumulateUser.UserAccessCount); break;
			case (int)StringData.EProFileNo.UserBuyWeaponCount : label.text = "무기구매 횟수 [fff000]" + LobbyFunctions.GetNumberWithComma(Server.UserData.AccumulateUser.UserBuyWeaponCount); break;		
			case (int)StringData.EProFileNo.WeaponUpgradeCount : label.text = "무기 업그레이드 횟수 [fff000]" + LobbyFunctions.GetNumberWithComma(Server.UserData.AccumulateUser.UserWeaponUpgradeCount); break;		
			// The caption literals include their own trailing space, so caption, tag and number
			// stay separated without extra spacing code.
			case (int)StringData.EProFileNo.ArmorupgradeCount : label.text = "방어구 업그레이드 횟수 [fff000]" + LobbyFunctions.GetNumberWithComma(Server.UserData.AccumulateUser.UserArmorupgradeCount); break;
			case (int)StringData.EProFileNo.BuyItemCount : label.text = "아이템 구매횟수 [fff000]" + LobbyFunctions.GetNumberWithComma(Server.UserData.AccumulateUser.UserBuyItemCount); break;		
			case (int)StringData.EProFileNo.ItemUseCount : label.text = "소비아이템 사용 횟수 [fff000]" + LobbyFunctions.GetNumberWithComma(Server.UserData.AccumulateUser.UserItemUseCount); break;		
			case (int)StringData.EProFileNo.BuyEmergencyCount : label.text = "구급상자 구매 횟수 [fff000]" + LobbyFunctions.GetNumberWithComma(Server.UserData.AccumulateUser.UserBuyEmergencyCount); break;
			case (int)StringData.EProFileNo.BuyBombCount : label.text = "수류탄 구매 횟수 [fff000]" + LobbyFunctions.GetNumberWithComma(Server.UserData.AccumulateUser.UserBuyBombCount); break;
		}
	}
}
