/*
 * Drives a language-selection panel. Setting opens it, checks the child matching the saved or
 * system-derived language and hides the sibling "loginBase". OnCountry moves the check mark to the
 * clicked child and stores its name as the current language. CloseButton shows loginBase again,
 * hides the panel, and reloads the string table only when the language changed. Setting must run
 * first, since it assigns MainBase and the saved language.
 */
using UnityEngine;
using System.Collections.Generic;

public class CLanguage : MonoBehaviour {

	private GameObject			MainBase			= null;
	/// <summary>
	/// Language captured when Setting ran; CloseButton compares against it to decide whether the
	/// string table is reloaded.
	/// </summary>
	private string				SaveCountryName		= string.Empty;
	private GameObject			TargetBase			= null;
	private UILabel				ConfirmBtn			= null;
	static private Dictionary<string, int> LanSoundKey;
	static private Dictionary<string, int> LanSoundEnv;

	public void Setting(GameObject obj) {

		SaveCountryName = ClientData.MyLanguage;
		// With no stored language, a supported system language is kept; any other, e.g. Japanese,
		// falls back to "English".
		if( ClientData.MyLanguage == string.Empty )
		{
			switch(Application.systemLanguage.ToString())
			{
			case "Korean": ClientData.MyLanguage = Application.systemLanguage.ToString(); break;
			case "English": ClientData.MyLanguage = Application.systemLanguage.ToString(); break;
			case "German": ClientData.MyLanguage = Application.systemLanguage.ToString(); break;
			case "French": ClientData.MyLanguage = Application.systemLanguage.ToString(); break;
			default: ClientData.MyLanguage = "English"; break;
			}

			// Relies on a child object named exactly like the language string.
			GameObject Target = LobbyFunctions.FindChildObject(obj, ClientData.MyLanguage);
			Target.transform.FindChild("checked").gameObject.SetActive(true);
			TargetBase = Target;
		}
		else
		{
			GameObject Target = LobbyFunctions.FindChildObject(obj, ClientData.MyLanguage);
			Target.transform.FindChild("checked").gameObject.SetActive(true);
			TargetBase = Target;
		}
		
		ConfirmBtn = LobbyFunctions.FindChildObject(obj, "Label").GetComponent<UILabel>();
		ConfirmBtn.text = StringData.instace.GetCStringTableList().StringID[190131];

		LobbyFunctions.FindChildObject(obj.transform.parent.gameObject, "loginBase").SetActive(false);
		MainBase = obj;
		MainBase.SetActive(true);
	}

	public void CloseButton() {

		if(SaveCountryName != ClientData.MyLanguage)
		{
			StringData.instace.GetCStringTableList().Clear();
			StringData.instace.GetCStringTableList().Init();
		}

		LobbyFunctions.FindChildObject(MainBase.transform.parent.gameObject, "loginBase").SetActive(true);
		MainBase.SetActive(false);
	}

	public void OnCountry(GameObject obj) {

		// Clicking the already-checked entry leaves its mark on, since only a different previous
		// entry is unchecked.
		if(TargetBase != null && TargetBase.name != obj.name)
		{
			TargetBase.transform.FindChild("checked").gameObject.SetActive(false);
		}

		switch(obj.name)
		{
		case "Korean": obj.transform.FindChild("checked").gameObject.SetActive(true); break;
		case "English": obj.transform.FindChild("checked").gameObject.SetActive(true); break;
		case "German": obj.transform.FindChild("checked").gameObject.SetActive(true); break;
		case "French": obj.transform.FindChild("checked").gameObject.SetActive(true); break;
		}
		// The name is stored even when it matches none of the four cases above.
		ClientData.MyLanguage = obj.name;
		TargetBase = obj;
	}
}
