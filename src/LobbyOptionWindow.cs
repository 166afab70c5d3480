/*
 * Runs the lobby options panel. On enable it finds its scroll bars and buttons, loads their state
 * from ClientData and registers NGUI handlers, and on disable it removes those same handlers.
 * Slider and button handlers write straight back into ClientData, so the panel holds no settings
 * of its own. Sound on/off toggles take another path, through the stored option strings in
 * LobbyFunctions and through SoundManager, via OnClickOnOff and SetOnOff.
 */
using UnityEngine;

public class LobbyOptionWindow : MonoBehaviour
{
    UIScrollBar EMVolumeScroll;
    UIScrollBar BGMVolumeScroll;
    UIScrollBar DragSensitivityScroll;
    MyButton LogoutButton;
	UIButton HighQualityButton;
	UIButton LowQualityButton;

    void OnEnable()
    {
		 // GameObject.Find searches the whole scene by name, not this window's children, and it
		 // only finds active objects.
		 UILabel userIDLabel = LobbyFunctions.ChangeUILabel(GameObject.Find("Logout"), "UserIDLabel", ClientData.UserID);


        EMVolumeScroll = LobbyFunctions.FindChildObject(gameObject, "EffectSoundScroll").GetComponent<UIScrollBar>();
        BGMVolumeScroll = LobbyFunctions.FindChildObject(gameObject, "BGSoundScroll").GetComponent<UIScrollBar>();
        DragSensitivityScroll = LobbyFunctions.FindChildObject(gameObject, "DragSensitivityScroll").GetComponent<UIScrollBar>();
        LogoutButton = LobbyFunctions.FindChildObject(gameObject, "LogoutButton").GetComponent<MyButton>();
		HighQualityButton = LobbyFunctions.FindChildObject(gameObject, "HighButton").GetComponent<UIButton>();
		LowQualityButton = LobbyFunctions.FindChildObject(gameObject, "LowButton").GetComponent<UIButton>(); 

        // Values are assigned before the onChange handlers are added, so loading them here does
        // not run EMVolume or the other handlers.
        EMVolumeScroll.value = ClientData.EMVolume;
        BGMVolumeScroll.value = ClientData.BGMVolume;
        DragSensitivityScroll.value = ClientData.DragSensitivity;

		// MyQuality 0 checks High and 1 checks Low; any other value leaves both check marks as
		// they were.
		switch (ClientData.MyQuality) 
		{
		case 0:
			LobbyFunctions.FindChildObject(gameObject, "HighCheck").SetActive(true);
			LobbyFunctions.FindChildObject(gameObject, "LowCheck").SetActive(false);
			break;
		case 1:
			LobbyFunctions.FindChildObject(gameObject, "HighCheck").SetActive(false);
			LobbyFunctions.FindChildObject(gameObject, "LowCheck").SetActive(true);
			break;
		}

        EventDelegate.Add(EMVolumeScroll.onChange, EMVolume);
        EventDelegate.Add(BGMVolumeScroll.onChange, BGMVolume);
        EventDelegate.Add(DragSensitivityScroll.onChange, DragSensitivity);

        EventDelegate.Add(LogoutButton.onClick, LogOut);

		EventDelegate.Add(HighQualityButton.onClick, QualityHigh);
		EventDelegate.Add(LowQualityButton.onClick, QualityLow);

    }

    void OnDisable()
    {
        // Removing the handlers added in OnEnable keeps each one from being registered twice when
        // the panel is shown again.
        EventDelegate.Remove(EMVolumeScroll.onChange, EMVolume);
        EventDelegate.Remove(BGMVolumeScroll.onChange, BGMVolume);
        EventDelegate.Remove(DragSensitivityScroll.onChange, DragSensitivity);
        EventDelegate.Remove(LogoutButton.onClick, LogOut);
		EventDelegate.Remove(HighQualityButton.onClick, QualityHigh);
		EventDelegate.Remove(LowQualityButton.onClick, QualityLow);
    }

	/// <summary>
	/// Keeps ClientData.MyQuality and the two check marks in step. QualityLow does the same for
	/// value 1.
	/// </summary>
	void QualityHigh() 
	{
		ClientData.MyQuality = 0;

		LobbyFunctions.FindChildObject(gameObject, "HighCheck").SetActive(true);
		LobbyFunctions.FindChildObject(gameObject, "LowCheck").SetActive(false);
	}
	
	void QualityLow() 
	{
		ClientData.MyQuality = 1;
		
		LobbyFunctions.FindChildObject(gameObject, "HighCheck").SetActive(false);
		LobbyFunctions.FindChildObject(gameObject, "LowCheck").SetActive(true);	
	}

    void SetWindow()
    {
        SetAllState();
    }

    void SetAllState()
    {
        SetOnOff("EffectSound");
        SetOnOff("BGSound");
    }

    /// <summary>
    /// target is both the child object name and the stored option key. An "ON" state gives the
    /// yellow sprite and the fixed color below; any other string, including empty, gives the black
    /// sprite and white text, and the label shows the state text itself.
    /// </summary>
    void SetOnOff(string target)
    {
        string state = LobbyFunctions.GetSoundOptionData(target);

        string spriteName = (state == "ON") ? "Button_Yellow" : "Button_Black";
        Color color = (state == "ON") ? new Color(0.3372549f, 0.078431375f, 0.08235294f, 1.0f) : Color.white;

        UISprite sprite = LobbyFunctions.ChangeUISprite(gameObject, target, spriteName);
        UILabel label = LobbyFunctions.ChangeUILabel(sprite.gameObject, "Label", state);
        label.color = color;
    }

    void SetQuality()
    {
    }

    void SetGameState(string target, bool isOn)
    {
        switch (target)
        {
            case "EffectSound":
                SoundManager.instace.SetEffectSound(isOn);
                break;
            case "BGSound":
                SoundManager.instace.SetBGMSound(isOn);
                break;
            case "AutoPurchase":
                break;
        }
    }

    public void OnClickOnOff(GameObject obj)
    {
        SoundManager.instace.InLobbySound(CDefineManager.SD_LobbyBtn2, true);

        // Anything other than "ON" flips to "ON", so a missing or unexpected stored value turns
        // the option on at the first click.
        string state = (LobbyFunctions.GetSoundOptionData(obj.name) == "ON") ? "OFF" : "ON";

        LobbyFunctions.SetSoundOptionData(obj.name, state);
        SetOnOff(obj.name);

        // Only EffectSound and BGSound reach SoundManager; AutoPurchase is stored and redrawn but
        // changes nothing else here.
        SetGameState(obj.name, state == "ON");
    }

    public void BGMVolume()
    {
        ClientData.BGMVolume = BGMVolumeScroll.value;
    }

    public void EMVolume()
    {
        ClientData.EMVolume = EMVolumeScroll.value;
    }
    
    public void DragSensitivity()
    {
        ClientData.DragSensitivity = DragSensitivityScroll.value;
    }

    public void LogOut()
    {
        // Only the stored credentials are cleared; no screen change happens in this method.
        ClientData.UserID = string.Empty;
        ClientData.UserPassword = string.Empty;
    }
}
