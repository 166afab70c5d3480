// Stand-in for the Everyplay recording service: records nothing, so it is never recording.
public static class Everyplay
{
	public static void StartRecording() { }
	public static void StopRecording() { }
	public static bool IsRecording() { return false; }
}
