/*
 * Static accessors over PlayerPrefs keys for login details, audio, drag sensitivity, quality and
 * language; the volume and sensitivity setters also push the new value into the running game.
 */
using UnityEngine;

public class ClientData : MonoBehaviour
{		

	public static int First
	{
		get
		{
			// Reads PlayerPrefs' default of 0 until a value has been stored.
			return PlayerPrefs.GetInt("First");
		}
		set
		{
			PlayerPrefs.SetInt("First",value);
		}
	}

	public static string UserID
	{
		get
		{
			return PlayerPrefs.GetString("UserID");
		}
		set
		{
			PlayerPrefs.SetString("UserID",value);
		}
	}

	public static string UserPassword
	{
		get
		{
			return PlayerPrefs.GetString("UserPassword");
		}
		set
		{
			PlayerPrefs.SetString("UserPassword",value);
		}
	}

	public static float BGMVolume
	{
		get
		{
			return PlayerPrefs.GetFloat("BGMVolume");
		}
		set
		{

			PlayerPrefs.SetFloat("BGMVolume",value);
			SoundManager.instace.SetVolume(value);
			Debug.Log( value.ToString() );
		}
	}

	public static float EMVolume
	{
		get
		{
			return PlayerPrefs.GetFloat("EMVolume");
		}
		set
		{
			PlayerPrefs.SetFloat("EMVolume",value);
			// Both volume setters pass their value to the same SoundManager.SetVolume call.
			SoundManager.instace.SetVolume(value);
		}
	}


	public static float DragSensitivity
	{
		get
		{
			return PlayerPrefs.GetFloat("DragSensitivity");
		}
		set
		{
			
			PlayerPrefs.SetFloat("DragSensitivity",value);
			// Joystick speed is offset by 0.5, so a stored sensitivity of 0 gives speed 0.5 and 1
			// gives 1.5.
			CScreenController.JoystickSpeed = value+0.5f;
		}
	}


	public static int MyQuality
	{
		get
		{
			// The property name differs from its storage key, "GQuality".
			return PlayerPrefs.GetInt("GQuality");
		}
		set
		{
			PlayerPrefs.SetInt("GQuality",value);
		}
	}

	public static string MyLanguage
	{
		get
		{
			return PlayerPrefs.GetString("Language");
		}
		set
		{
			PlayerPrefs.SetString("Language",value);
		}
	}
}
