/*
 * Singleton that survives scene loads. It sets NewDownData when the ClientVer on the component
 * differs from the value saved in PlayerPrefs, then saves the new value. It also stores the
 * player's experience in PlayerPrefs.
 */
using UnityEngine;



public class Dont : MonoBehaviour {

	private static Dont instance = null;
	
	public static Dont Instance
	{
		get
		{
			if(instance == null)
			{
				instance = FindObjectOfType(typeof(Dont)) as Dont;
			}
			return instance;
		}
	}
	
	public int ClientVer;
	public bool	IDCreate;
	public bool NewDownData;
	
	void Awake()
	{
		int PrefsVer = PlayerPrefs.GetInt("ClientVer");
	
		if(PrefsVer != ClientVer)
		{
			NewDownData = true;
			PlayerPrefs.SetInt("ClientVer", ClientVer);
		}
		
		DontDestroyOnLoad(this);
	}

	public void SetPlayerExp( int value )
	{
		PlayerPrefs.SetInt( "UserExp",value );
	}
	
	public int  GetPlayerExp()
	{
		return PlayerPrefs.GetInt( "UserExp" );
	}

}
