/*
 * Moves from the opening screen into the lobby: it starts the lobby music and ready sound, hides
 * the "opening" child and calls LobbyManager.SetLobby. OnStart does this at once. OnClickStartBtn
 * plays a button sound first and goes through CheckLoading, which polls isFinishedLoading once a
 * second.
 */
using UnityEngine;
using System.Collections;

public class LoadingManager : MonoBehaviour {

	private static LoadingManager instance = null;
	public static LoadingManager Instance
	{
		get
		{
			if(instance == null)
			{
				instance = FindObjectOfType(typeof(LoadingManager)) as LoadingManager;
			}
			return instance;
		}
	}
	
	private bool isFinishedLoading;
	private UnityEngine.Object[] prefList;

	// Use this for initialization
	void Start () {
		// Registers this object as MasterData.DummyLobby when the scene starts.
		MasterData.DummyLobby = gameObject;
	}

	public void OnStart()
	{
		LoadPrefab();
		SoundManager.instace.InLobbySound( CDefineManager.SD_Lobby_Bgm, true, true);
		SoundManager.instace.InLobbySound( CDefineManager.SD_Lobby_Ready, false, false );
		LobbyFunctions.SetActiveChildObject( gameObject, "opening", false ); 
		LobbyManager.Instance.SetLobby();
	}
	
	public void OnClickStartBtn()
	{
		SoundManager.instace.InLobbySound( CDefineManager.SD_LobbyButton1, true, false);
		LoadPrefab();
		StartCoroutine("CheckLoading");
	}
	
	IEnumerator CheckLoading()
	{
		while(true)
		{
			if	(isFinishedLoading)
			{
				SoundManager.instace.InLobbySound( CDefineManager.SD_Lobby_Bgm, true, true);
				SoundManager.instace.InLobbySound( CDefineManager.SD_Lobby_Ready, false, false );
				LobbyFunctions.SetActiveChildObject( gameObject, "opening", false ); 
				LobbyManager.Instance.SetLobby();
				break;
			}
			
			yield return new WaitForSeconds(1f);
		}
	}
	
	public void LoadPrefab()
	{
		// Sets the flag at once, so CheckLoading finds it true on its first check and runs without
		// waiting.
		isFinishedLoading = true;
	}

}
