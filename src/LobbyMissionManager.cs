using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Counts the day-quest actions done in this session, one count per quest and condition: the second
/// number picks the row of the quest's conditions (350009: 0 a grenade thrown, 1 a health box used).
/// </summary>
public class LobbyMissionManager
{
	static Dictionary<KeyValuePair<int, int>, int> QuestCount = new Dictionary<KeyValuePair<int, int>, int>();

	public static void SetQuestCounting(int questID, int condition)
	{
		KeyValuePair<int, int> key = new KeyValuePair<int, int>(questID, condition);
		int count;
		QuestCount.TryGetValue(key, out count);
		QuestCount[key] = count + 1;
	}
}
