/// <summary>
/// Where the game marks a day-quest action as it happens. Nothing in the client reads a count: the server counts
/// the day quests from the mission report, so a mark keeps nothing here.
/// </summary>
public class LobbyMissionManager
{
	public static void SetQuestCounting(int questID, int condition)
	{
	}
}
