// Stand-in for the Everyplay recording service: records nothing.
public static class Everyplay
{
	public static void StartRecording() { }
	public static void StopRecording() { }
}
