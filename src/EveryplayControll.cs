using UnityEngine;

/// <summary>
/// Records the mission with the recording service when the player has turned it on in the lobby.
/// Stop is called from both the result button and the exit fade, so only a recording started here
/// is stopped, once.
/// </summary>
public static class EveryplayControll
{
	private static bool bRecording;

	public static void StartRecording()
	{
		if (bRecording)
			return;
		Everyplay.StartRecording();
		bRecording = true;
	}

	public static void StopRecording()
	{
		if (!bRecording)
			return;
		Everyplay.StopRecording();
		bRecording = false;
	}
}
