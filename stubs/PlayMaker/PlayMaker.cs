// Stand-in for PlayMaker (HutongGames.PlayMaker): the game only imports the namespace; nothing in it is used.
namespace HutongGames.PlayMaker
{
	static class NamespaceMarker { }
}
