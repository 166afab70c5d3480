using UnityEngine;

/// <summary>
/// Records the mission with the recording service when the player has turned it on in the lobby.
/// </summary>
public static class EveryplayControll
{
	public static void StartRecording()
	{
		Everyplay.StartRecording();
	}

	public static void StopRecording()
	{
		Everyplay.StopRecording();
	}
}
