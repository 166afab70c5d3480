/*
 * Caches localized text from the server's string table for lobby and game screens. Each nested
 * class scans Server.DataTable.String row by row and matches StringID values. For each match it
 * keeps the text that MasterData.GetStringTable returns for that row index, either in named fields
 * or in dictionaries keyed by StringID. Init fills every holder from the loaded table. The getters
 * then hand out those same holder instances, and instace finds the scene's StringData and caches
 * it.
 */
using UnityEngine;
using System.Collections.Generic;

public class StringData : MonoBehaviour
{
	private static StringData _inst = null;
	
	/// <summary>
	/// Searches the scene on first use and caches the result; while none exists it returns null and
	/// searches again on the next call.
	/// </summary>
	public static StringData instace
	{
		get
		{
			if (_inst == null){
				_inst = (StringData)FindObjectOfType(typeof(StringData));
			}
			return _inst;
		}
	}
	
	/// <summary>
	/// One holder per string group, created with the component; each stays empty until Init runs.
	/// </summary>
	CItemString ItemString = new CItemString();
	CMissionString MissionString = new CMissionString();
	CResultMissionString ResultMissionString = new CResultMissionString();
	CStoreString StoreString = new CStoreString();
	CAchievement Achievement = new CAchievement();
	CDayQuset DayQuest = new CDayQuset();
	CExpUsePotion ExpUsePotion = new CExpUsePotion();
	CStringTableList StringTableList = new CStringTableList();

	// The profile's statistic rows (CLobbyStringName.SetProFile).
	public enum EProFileNo
	{
		ZombiKillCount,
		HeadShotCount,
		MissionClearCount,
		SurvivalClearCount,
		MassacreClearCount,
		ProtectionClearCount,
		AccessCount,
		CashToCoinCount,
		CashToStaminaCount,
		UserBuyWeaponCount,
		WeaponUpgradeCount,
		ArmorupgradeCount,
		BuyItemCount,
		ItemUseCount,
		BuyEmergencyCount,
		BuyBombCount,
	}
	
	/// <summary>
	/// Builds item-received messages: the item's own text, then the 190000 and 190001 texts, joined
	/// by spaces and appended to a list that is read back by index.
	/// </summary>
	public class CItemString
	{	
		/// <summary>
		/// If Init finds no row for these, they stay null, and string concatenation then adds
		/// nothing for them.
		/// </summary>
		private string Text190000 = null;
		private string Text190001 = null;
		List<string> GetItem = new List<string>();
		
		public void Init(){
			int STLength = Server.DataTable.String.Length;
			
			// The loop stops at 190001, so 190000 is picked up only if its row comes earlier in
			// the table.
			for( int i = 0; i < STLength; i++ ){
				if( Server.DataTable.String[i].StringID == 190000)
				{
					Text190000 = MasterData.GetStringTable(i);
				}
				else if( Server.DataTable.String[i].StringID == 190001)
				{
					Text190001 = MasterData.GetStringTable(i);
					break;
				}
			}
		}
		
		/// <summary>
		/// Adds one entry per call, in call order, when itemID matches a row; an unknown ID adds
		/// nothing, so later entries land at lower indexes than the call count suggests. For
		/// example, item text "X" becomes "X" + " " + Text190000 + " " + Text190001.
		/// </summary>
		public void Set(int itemID){
			int STLength = Server.DataTable.String.Length;
			for( int i = 0; i < STLength; i++ ){
				if( Server.DataTable.String[i].StringID == itemID){
					string item = MasterData.GetStringTable(i)+" "+Text190000+" "+Text190001;
					GetItem.Add(item);
					break;
				}
			}
		}
		
		/// <summary>
		/// Empties the list so the next Set starts again at index 0.
		/// </summary>
		public void Clear(){
			GetItem.Clear();
		}
		
		/// <summary>
		/// The index counts successful Set calls since the last Clear; an index outside the list
		/// throws.
		/// </summary>
		public string Get(int index){
			return GetItem[index];	
		}
	}
	
	//Mission String
	public class CMissionString
	{
		public string Text = null;
		public string SuccessStats = null;
		public string FailStats = null;
		public string Notice1 = null;
		public string Notice2 = null;
		public string Notice3 = null;
		
		/// <summary>
		/// These let the scan stop once all three IDs are seen; they are not reset, so a second
		/// Init stops after the first row.
		/// </summary>
		bool foundSuccess = false;
		bool foundFail = false;
		bool foundNotice2 = false;
		
		public void Init(){
			int STLength = Server.DataTable.String.Length;
			
			for( int i = 0; i < STLength; i++ ){
				// Row 190003 fills three fields with the same text.
				if( Server.DataTable.String[i].StringID == 190003){
					SuccessStats = MasterData.GetStringTable(i);
					Notice1 = MasterData.GetStringTable(i);
					Notice3 = MasterData.GetStringTable(i);
					foundSuccess = true;
				}else if( Server.DataTable.String[i].StringID == 190004){
					FailStats = MasterData.GetStringTable(i);	
					foundFail = true;
				}else if( Server.DataTable.String[i].StringID == 430024){
					Notice2 = MasterData.GetStringTable(i);	
					foundNotice2 = true;
				}
				
				if( foundSuccess && foundFail && foundNotice2)
					break;
			}
		}
		
		/// <summary>
		/// Finds the text for the current mission's type string and stores it in
		/// MasterData.MissionName. It then writes that text to the TextMesh under the anchor path
		/// chosen by mission type. A type outside the listed cases keeps the name but sets no
		/// label.
		/// </summary>
		public void MissionName(Transform obj){
			
			int STLength = Server.DataTable.String.Length;
			
			for( int i = 0; i < STLength; i++ )
			{
				// Needs MasterData.MissionTable.MissionTypeStringID and MissionType set before the
				// call.
				if( Server.DataTable.String[i].StringID == MasterData.MissionTable.MissionTypeStringID )
				{
					MasterData.MissionName = MasterData.GetStringTable(i);
					
					// Several types share one label path; the path must exist under obj, or
					// FindChild returns null and GetComponent throws.
					switch( MasterData.MissionTable.MissionType )
					{
						case CDefineManager.Mission_Normal_Count_Kill:
							obj.FindChild(CGameUIset.AnchorBaseName + "Mid_C_Anchor/timeorkillGuard/missionName").GetComponent<TextMesh>().text = MasterData.MissionName;
							break;
						case CDefineManager.Mission_Normal_Count_ObjectGuard:
							obj.FindChild(CGameUIset.AnchorBaseName + "Mid_C_Anchor/objectTimeorKillGuard/missionName").GetComponent<TextMesh>().text = MasterData.MissionName;
							break;
						case CDefineManager.Mission_Normal_Time_Kill:
							obj.FindChild(CGameUIset.AnchorBaseName + "Mid_C_Anchor/timekillGuard/missionName").GetComponent<TextMesh>().text = MasterData.MissionName;
							break;
						case CDefineManager.Mission_Normal_Time_Guard:
							obj.FindChild(CGameUIset.AnchorBaseName + "Mid_C_Anchor/timeorkillGuard/missionName").GetComponent<TextMesh>().text = MasterData.MissionName;
							break;
						case CDefineManager.Mission_Normal_Time_ObjectGuard:
							obj.FindChild(CGameUIset.AnchorBaseName + "Mid_C_Anchor/objectTimekillGuard/missionName").GetComponent<TextMesh>().text = MasterData.MissionName;
							break;
						case CDefineManager.Mission_Sniper_Count_ObjectGuard:
							obj.FindChild(CGameUIset.AnchorBaseName + "Mid_C_Anchor/objectTimeorKillGuard/missionName").GetComponent<TextMesh>().text = MasterData.MissionName;
							break;
						case CDefineManager.Mission_Sniper_Count_ObjectGuard_Kill:
							obj.FindChild(CGameUIset.AnchorBaseName + "Mid_C_Anchor/objectTimeorKillGuard/missionName").GetComponent<TextMesh>().text = MasterData.MissionName;
							break;
						case CDefineManager.Mission_Sniper_Time_ObjectGuard:
							obj.FindChild(CGameUIset.AnchorBaseName + "Mid_C_Anchor/objectTimeorKillGuard/missionName").GetComponent<TextMesh>().text = MasterData.MissionName;
							break;
						case CDefineManager.Mission_Sniper_Time_ObjectGuard_Time:
							obj.FindChild(CGameUIset.AnchorBaseName + "Mid_C_Anchor/objectTimeorKillGuard/missionName").GetComponent<TextMesh>().text = MasterData.MissionName;
							break;
						case CDefineManager.Mission_Sniper_Time_ObjectGuard_Kill:
							obj.FindChild(CGameUIset.AnchorBaseName + "Mid_C_Anchor/objectTimekillGuard/missionName").GetComponent<TextMesh>().text = MasterData.MissionName;
							break;
					}
					// Stops at the first matching row, so later rows with the same ID are ignored.
					break;
				}
			}
		}
	}
	
	//Result String
	public class CResultMissionString
	{
		public string Success = null;
		public string Fail = null;
		public string ZombieKill = null;
		public string HeadShot = null;
		public string GetMoney = null;
		public string Mission = null;
		public string GetItem = null;
		public string Continue = null;
		public string Exp = null;
		
		/// <summary>
		/// Fills each field from its own ID in one pass. The pass ends at 190050 (Exp), so any of
		/// the other IDs whose rows come after it stay null.
		/// </summary>
		public void Init(){
			int STLength = Server.DataTable.String.Length;
			
			for( int i = 0; i < STLength; i++ ){
				if( Server.DataTable.String[i].StringID == 190003){
					Success = MasterData.GetStringTable(i);	
				}else if( Server.DataTable.String[i].StringID == 190004){
					Fail = MasterData.GetStringTable(i);	
				}
				else if( Server.DataTable.String[i].StringID == 190005){
					ZombieKill = MasterData.GetStringTable(i);	
				}else if( Server.DataTable.String[i].StringID == 190006){
					HeadShot = MasterData.GetStringTable(i);
				}else if( Server.DataTable.String[i].StringID == 190007){
					GetMoney = MasterData.GetStringTable(i);	
				}else if( Server.DataTable.String[i].StringID == 190008){
					Mission = MasterData.GetStringTable(i);	
				}else if( Server.DataTable.String[i].StringID == 190009){
					GetItem = MasterData.GetStringTable(i);	
				}else if( Server.DataTable.String[i].StringID == 190010){
					Continue = MasterData.GetStringTable(i);	
				}else if( Server.DataTable.String[i].StringID == 190050){
					Exp = MasterData.GetStringTable(i);	
					break;
				}
			}
		}
	}
	
	//Store String
	public class CStoreString
	{
		public string BuyItemName = null;
		public string GrenadeTabName = null;
		public string TreatmentTabName = null;
		public string BoosterTabName = null;
		public string UpgradeTabName = null;
		
		public string Gold1Name = null;
		public string Gold2Name = null;
		public string Gold3Name = null;
		public string Gold4Name = null;
		public string Gold5Name = null;
		public string Gold6Name = null;
		
		public string Grenade1Name = null;
		public string Grenade2Name = null;
		public string Grenade3Name = null;
		public string Grenade4Name = null;
		public string Grenade5Name = null;
		
		public string Treatment1Name = null;
		public string Treatment2Name = null;
		public string Treatment3Name = null;
		public string Treatment4Name = null;
		public string Treatment5Name = null;

		public string BulletLimitName = null;
		public string ReloadName = null;
		public string DamageName = null;
		public string DoubleMoneyName = null;
		public string CriticalName = null;
		public string ExpLevel1Name = null;
		public string ExpLevel2Name = null;
		public string ExpLevel3Name = null;
		public string ExpLevel4Name = null;
		
		/// <summary>
		/// Slot n holds the text for ID 700011 + n, so the 12 slots cover 700011 through 700022.
		/// </summary>
		public string[] WeaponItemName = new string[12];
		
		/// <summary>
		/// Assigns each known ID to its field. A later row with the same ID overwrites an earlier
		/// one, and IDs absent from the table leave their fields null.
		/// </summary>
		public void Init(){
			int STLength = Server.DataTable.String.Length;
			bool done = false;
			
			// done is never set, so this check never breaks and every row is scanned.
			for( int i = 0; i < STLength; i++ ){
				
				if( done ){
					break;	
				}
			
				switch(Server.DataTable.String[i].StringID){
					
				case 190118:
					GrenadeTabName = MasterData.GetStringTable(i);
					break;
				case 190119:
					TreatmentTabName = MasterData.GetStringTable(i);
					break;
				case 190120:
					BoosterTabName = MasterData.GetStringTable(i);
					break;
				case 190121:
					UpgradeTabName = MasterData.GetStringTable(i);
					break;
					
				case 190122:
					BuyItemName = MasterData.GetStringTable(i);
					break;

				case 500000:
					Gold1Name = MasterData.GetStringTable(i);
					break;
				case 500001:
					Gold2Name = MasterData.GetStringTable(i);
					break;
				case 500002:
					Gold3Name = MasterData.GetStringTable(i);
					break;
				case 500003:
					Gold4Name = MasterData.GetStringTable(i);
					break;
				case 500004:
					Gold5Name = MasterData.GetStringTable(i);
					break;
				case 500005:
					Gold6Name = MasterData.GetStringTable(i);
					break;
					
				//수류탄
				case 500100:
					Grenade1Name = MasterData.GetStringTable(i);
					break;
				case 500101:
					Grenade2Name = MasterData.GetStringTable(i);
					break;
				case 500102:
					Grenade3Name = MasterData.GetStringTable(i);
					break;
				case 500103:
					Grenade4Name = MasterData.GetStringTable(i);
					break;
				case 500104:
					Grenade5Name = MasterData.GetStringTable(i);
					break;
					
				case 500105:
					Treatment1Name = MasterData.GetStringTable(i);
					break;
				case 500106:
					Treatment2Name = MasterData.GetStringTable(i);
					break;
				case 500107:
					Treatment3Name = MasterData.GetStringTable(i);
					break;
				case 500108:
					Treatment4Name = MasterData.GetStringTable(i);
					break;
				case 500109:
					Treatment5Name = MasterData.GetStringTable(i);
					break;
					
				//강화
				case 500110:
					BulletLimitName = MasterData.GetStringTable(i);
					break;
				case 500111:
					ReloadName = MasterData.GetStringTable(i);
					break;
				case 500112:
					DamageName = MasterData.GetStringTable(i);
					break;
				case 500113:
					DoubleMoneyName = MasterData.GetStringTable(i);
					break;
				case 500114:
					CriticalName = MasterData.GetStringTable(i);
					break;
				case 500115:
					ExpLevel1Name = MasterData.GetStringTable(i);
					break;
				case 500116:
					ExpLevel2Name = MasterData.GetStringTable(i);
					break;
				case 500117:
					ExpLevel3Name = MasterData.GetStringTable(i);
					break;
				case 500118:
					ExpLevel4Name = MasterData.GetStringTable(i);
					break;
					
				//Weapon Store 700011 ~ 700022
				case 700011:
					WeaponItemName[0] = MasterData.GetStringTable(i);
					break;
				case 700012:
					WeaponItemName[1] = MasterData.GetStringTable(i);
					break;
				case 700013:
					WeaponItemName[2] = MasterData.GetStringTable(i);
					break;
				case 700014:
					WeaponItemName[3] = MasterData.GetStringTable(i);
					break;
				case 700015:
					WeaponItemName[4] = MasterData.GetStringTable(i);
					break;
				case 700016:
					WeaponItemName[5] = MasterData.GetStringTable(i);
					break;
				case 700017:
					WeaponItemName[6] = MasterData.GetStringTable(i);
					break;
				case 700018:
					WeaponItemName[7] = MasterData.GetStringTable(i);
					break;
				case 700019:
					WeaponItemName[8] = MasterData.GetStringTable(i);
					break;
				case 700020:
					WeaponItemName[9] = MasterData.GetStringTable(i);
					break;
				case 700021:
					WeaponItemName[10] = MasterData.GetStringTable(i);
					break;
				case 700022:
					WeaponItemName[11] = MasterData.GetStringTable(i);
					break;
				}
			}
		}
	}
	
	public class CAchievement
	{
		public Dictionary<int, string> AchievementTatleStringID = new Dictionary<int, string>();
		public Dictionary<int, string> AchievementExplainID = new Dictionary<int, string>();
		public void Init(){
			int STLength = Server.DataTable.String.Length;
			// Needs at least one achievement row, because the last row is read at index Length -
			// 1.
			int AchievementLength = Server.DataTable.Achievement.Length;
			int AchievementTatle = 0;
			int AchievementExplain = 0;
			
			// The ranges come from the last achievement row: titles are IDs from 300000 up to its
			// title ID, and explanations are IDs from 310000 up to its explain ID. For example, a
			// last title ID of 300050 keeps 300000 through 300050.
			AchievementTatle = Server.DataTable.Achievement[AchievementLength - 1].AchievementTatleStringID;
			AchievementExplain = Server.DataTable.Achievement[AchievementLength - 1].AchievementExplainID;
			
			for(int i = 0; i < STLength; i++){
				if( (Server.DataTable.String[i].StringID >= 300000) && (Server.DataTable.String[i].StringID <= AchievementTatle) ){
					// Add throws on a key already present, so a repeated StringID in the table, or
					// a second Init on the same instance, fails here.
					AchievementTatleStringID.Add(Server.DataTable.String[i].StringID, MasterData.GetStringTable(i));
				}
				if( (Server.DataTable.String[i].StringID >= 310000) && (Server.DataTable.String[i].StringID <= AchievementExplain) ){
					AchievementExplainID.Add(Server.DataTable.String[i].StringID, MasterData.GetStringTable(i));
				}
			}
		}
	}
	
	// Day Quest
	public class CDayQuset
	{
		public Dictionary<int, string> QuestStringID = new Dictionary<int, string>();
		public void Init(){
			int STLength = Server.DataTable.String.Length;
			int QuestLength = Server.DataTable.DayQuest.Length;
			int QuestTatleStartNum = 0;
			int QuestTatleEndNum = 0;
			
			// Keeps IDs from the first quest row's title ID to the last one's, inclusive; if the
			// first is larger than the last, nothing is kept. An empty quest table throws at these
			// indexes.
			QuestTatleStartNum = Server.DataTable.DayQuest[0].QuestTatleStringID;
			QuestTatleEndNum = Server.DataTable.DayQuest[QuestLength - 1].QuestTatleStringID;
			
			for(int i = 0; i < STLength; i++){
				if( (Server.DataTable.String[i].StringID >= QuestTatleStartNum) && (Server.DataTable.String[i].StringID <= QuestTatleEndNum) ){
					QuestStringID.Add(Server.DataTable.String[i].StringID, MasterData.GetStringTable(i));
				}
			}
		}
	}
	
	// Exp Use Potion
	public class CExpUsePotion
	{
		public Dictionary<int, string> StringID = new Dictionary<int, string>();
		
		/// <summary>
		/// Collects rows 190049, 190050, 190051 and 190060, where 190050 is the same row
		/// CResultMissionString keeps as Exp. The scan ends at 190060, so any of the others placed
		/// after it are skipped.
		/// </summary>
		public void Init(){
			int STLength = Server.DataTable.String.Length;
			
			for(int i = 0; i < STLength; i++){
				if( (Server.DataTable.String[i].StringID == 190049) ){
					StringID.Add(Server.DataTable.String[i].StringID, MasterData.GetStringTable(i));
				}
				else if( (Server.DataTable.String[i].StringID == 190050) ){
					StringID.Add(Server.DataTable.String[i].StringID, MasterData.GetStringTable(i));
				}
				else if( (Server.DataTable.String[i].StringID == 190051) ){
					StringID.Add(Server.DataTable.String[i].StringID, MasterData.GetStringTable(i));
				}
				else if( (Server.DataTable.String[i].StringID == 190060) ){
					StringID.Add(Server.DataTable.String[i].StringID, MasterData.GetStringTable(i));
					break;
				}
			}
		}
	}
	
	// String Table
	public class CStringTableList
	{
		public Dictionary<int, string> StringID = new Dictionary<int, string>();
		
		/// <summary>
		/// Maps every row's StringID to its text; a repeated StringID makes Add throw, as does a
		/// second Init without Clear.
		/// </summary>
		public void Init(){
			int STLength = Server.DataTable.String.Length;
			
			for(int i = 0; i < STLength; i++){
				StringID.Add(Server.DataTable.String[i].StringID, MasterData.GetStringTable(i));
			}
		}
		
		/// <summary>
		/// Empties the map so Init can run again on the same instance.
		/// </summary>
		public void Clear(){
			StringID.Clear();
		}
	}
	
	/// <summary>
	/// Fills every group from the currently loaded table. A second call throws in the
	/// dictionary-based groups, since their dictionaries keep earlier keys.
	/// </summary>
	public void Init(){
		ItemString.Init();
		MissionString.Init();
		ResultMissionString.Init();
		StoreString.Init();
		Achievement.Init();
		DayQuest.Init();
		ExpUsePotion.Init();
		StringTableList.Init();
	}
	
	/// <summary>
	/// These return the live holders, so callers see the latest Init and share changes such as Set
	/// and Clear on the item list.
	/// </summary>
	public CItemString GetItemString(){
		return ItemString;	
	}
	
	public CMissionString GetMissionString(){
		return MissionString;	
	}
	
	public CResultMissionString GetResultMissionString(){
		return ResultMissionString;	
	}
	
	public CStoreString GetStoreString(){
		return StoreString;	
	}
	
	public CAchievement GetAchievementString()
	{
		return Achievement;
	}

	public CDayQuset GetDayQuestString(){
		return DayQuest;
	}
	
	public CExpUsePotion GetExpUsePotionString(){
		return ExpUsePotion;
	}
	
	public CStringTableList GetCStringTableList(){
		return StringTableList;
	}
}
