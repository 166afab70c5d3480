/*
 * Drives the lobby sign-in screen: a login panel that reuses the credentials saved in PlayerPrefs,
 * and a create panel used either to register a new account or to sign in with another one. Button
 * handlers switch panels and set eCreateStatus, which records which of the three flows is in
 * progress. IDCreate, OtherIDLogin and Login check input, show a waiting message and send a server
 * request with CreateCallback as the reply handler. That callback schedules LobbyStart one second
 * later, which builds the main menu and map UI, saves the credentials chosen by eCreateStatus back
 * to PlayerPrefs and hides this screen.
 */
using UnityEngine;
using System.Collections;

public class LobbyCreateID : MonoBehaviour
{
    /// <summary>
    /// Which flow produced the pending server request; LobbyStart reads it to decide which labels
    /// become the saved ID and password.
    /// </summary>
    enum ECreateStatus
    {
        Login,
        OtherLogin,
        NewCreate
    }

    //기본
    //== LoginBg ==
    UILabel IDlabel, OtherIDlabel, PWlabel, RPWlabel, Msglabel;
    UIButton loginBtn, createBtn;
    public Transform LoginBase;
    public Transform CreateBase;

    string UDID;
    /// <summary>
    /// Loaded from PlayerPrefs in Start; GetString yields an empty string for a key that was never
    /// saved, so on first launch these are empty.
    /// </summary>
    string UserID;
    string UserPassword;
    ECreateStatus eCreateStatus;

    void Start()
    {
        eCreateStatus = ECreateStatus.Login;

        // Registered before any server call made by this class, so errors from the requests below
        // go to LobbyManager.ErrorCall.
        ServerExtern.SetErrCallback(new ServerExtern.dgErrorCallback(LobbyManager.Instance.ErrorCall));
        UDID = PlayerPrefs.GetString("UDID");
        UserID = PlayerPrefs.GetString("UserID");
        UserPassword = PlayerPrefs.GetString("UserPassword");
        Msglabel = transform.Find("msg").GetComponent<UILabel>();
        IDlabel = transform.Find("bg/loginBase/CenterAnchor/login/Label").GetComponent<UILabel>();
        // The login panel shows the last saved ID; the password is never shown and Login sends
        // UserPassword as stored.
        IDlabel.text = UserID;
        OtherIDlabel = transform.Find("bg/createBase/CenterAnchor/idBase/id/Label").GetComponent<UILabel>();
        PWlabel = transform.Find("bg/createBase/CenterAnchor/pwBase/pw/Label").GetComponent<UILabel>();
        RPWlabel = transform.Find("bg/createBase/CenterAnchor/rpwBase/pw/Label").GetComponent<UILabel>();
        SoundManager.instace.Setting();
        // Initial menu state: both mode buttons are visible, while the cancel button and the menu
        // toggle stay hidden.
        LoginBase.FindChild("RightBottomAnchor/Menu/CreatingIDBtn").gameObject.SetActive(true);
        LoginBase.FindChild("RightBottomAnchor/Menu/OtherIDBtn").gameObject.SetActive(true);
        LoginBase.FindChild("RightBottomAnchor/Menu/CancelBtn").gameObject.SetActive(false);
        LoginBase.FindChild("RightBottomAnchor/MenuBtn").gameObject.SetActive(false);
    }

	/// <summary>
	/// Hides the login panel and the menu toggle and shows all three menu buttons.
	/// </summary>
	public void MenuOpen()
	{
        //메뉴창 열리기
        LoginBase.FindChild("CenterAnchor/login").gameObject.SetActive(false);
        LoginBase.FindChild("RightBottomAnchor/MenuBtn").gameObject.SetActive(false);
        LoginBase.FindChild("RightBottomAnchor/Menu/CreatingIDBtn").gameObject.SetActive(true);
        LoginBase.FindChild("RightBottomAnchor/Menu/OtherIDBtn").gameObject.SetActive(true);
        LoginBase.FindChild("RightBottomAnchor/Menu/CancelBtn").gameObject.SetActive(true);
		// 버튼 사운드
		SoundManager.instace.InLobbySound(SoundManager.E_SOUND_INLOBBY.SOUND_BTN_PRESS,true);		
	}

	/// <summary>
	/// Undoes MenuOpen and also resets eCreateStatus; this is where MenuBtn becomes visible again
	/// after Start hid it.
	/// </summary>
	public void MenuCancel()
	{
        //메뉴창 취소
        eCreateStatus = ECreateStatus.Login;
        LoginBase.FindChild("CenterAnchor/login").gameObject.SetActive(true);
        LoginBase.FindChild("RightBottomAnchor/MenuBtn").gameObject.SetActive(true);
        LoginBase.FindChild("RightBottomAnchor/Menu/CreatingIDBtn").gameObject.SetActive(false);
        LoginBase.FindChild("RightBottomAnchor/Menu/OtherIDBtn").gameObject.SetActive(false);
        LoginBase.FindChild("RightBottomAnchor/Menu/CancelBtn").gameObject.SetActive(false);

		// 버튼 사운드
		SoundManager.instace.InLobbySound(SoundManager.E_SOUND_INLOBBY.SOUND_BTN_PRESS,true);				
	}

    /// <summary>
    /// Opens the create panel with all three fields, including the repeat password, and shows only
    /// the new-ID button; LobbyStats is switched to the nickname-create value before any request is
    /// sent.
    /// </summary>
    public void MenuCreatingIDBtn()
    {
        //아이디생성 버튼
        eCreateStatus = ECreateStatus.NewCreate;
        LoginBase.gameObject.SetActive(false);
        CreateBase.gameObject.SetActive(true);
        CreateBase.FindChild("CenterAnchor/idBase").gameObject.SetActive(true);
        CreateBase.FindChild("CenterAnchor/pwBase").gameObject.SetActive(true);
        CreateBase.FindChild("CenterAnchor/rpwBase").gameObject.SetActive(true);
        CreateBase.FindChild("CenterAnchor/newIDCreateBtn").gameObject.SetActive(true);
        MasterData.LobbyStats = CDefineManager.Lobby_NickNameCreate;

		// 버튼 사운드
		SoundManager.instace.InLobbySound(SoundManager.E_SOUND_INLOBBY.SOUND_BTN_PRESS,true);				
    }

    /// <summary>
    /// Same panel as MenuCreatingIDBtn but without the repeat-password field and with the other-ID
    /// login button; LobbyStats is left unchanged here.
    /// </summary>
    public void MenuOtherIDBtn()
    {
        //다른아이디 버튼
        eCreateStatus = ECreateStatus.OtherLogin;
        LoginBase.gameObject.SetActive(false);
        CreateBase.gameObject.SetActive(true);
        CreateBase.FindChild("CenterAnchor/idBase").gameObject.SetActive(true);
        CreateBase.FindChild("CenterAnchor/pwBase").gameObject.SetActive(true);
        CreateBase.FindChild("CenterAnchor/otherIDLoginBtn").gameObject.SetActive(true);

		// 버튼 사운드
		SoundManager.instace.InLobbySound(SoundManager.E_SOUND_INLOBBY.SOUND_BTN_PRESS,true);				
    }

    /// <summary>
    /// Clears the input values so the form starts empty next time, and hides both action buttons
    /// because either mode may have shown one.
    /// </summary>
    public void CreateBaseCancel()
    {
        //새로만들기&다른아이디 취소버튼
        eCreateStatus = ECreateStatus.Login;
        CreateBase.FindChild("CenterAnchor/idBase/id").GetComponent<UIInput>().value = string.Empty;
        CreateBase.FindChild("CenterAnchor/pwBase/pw").GetComponent<UIInput>().value = string.Empty;
        CreateBase.FindChild("CenterAnchor/rpwBase/pw").GetComponent<UIInput>().value = string.Empty;
        CreateBase.FindChild("CenterAnchor/idBase").gameObject.SetActive(false);
        CreateBase.FindChild("CenterAnchor/pwBase").gameObject.SetActive(false);
        CreateBase.FindChild("CenterAnchor/rpwBase").gameObject.SetActive(false);
        CreateBase.FindChild("CenterAnchor/newIDCreateBtn").gameObject.SetActive(false);
        CreateBase.FindChild("CenterAnchor/otherIDLoginBtn").gameObject.SetActive(false);
        LoginBase.gameObject.SetActive(true);
        CreateBase.gameObject.SetActive(false);

		// 버튼 사운드
		SoundManager.instace.InLobbySound(SoundManager.E_SOUND_INLOBBY.SOUND_BTN_PRESS,true);				

    }

    /// <summary>
    /// Checks run in order and stop at the first failure: ID shorter than 5 characters, password
    /// shorter than 5, then a mismatch with the repeated password. Lengths come from the labels'
    /// text, e.g. an ID of "abcd" (4 characters) fails the first check and no request is sent.
    /// </summary>
    public void IDCreate()
    {
        //새로만들기버튼(다른 아이디 로그인과 기능은 같으나 서버에러처리방식이 다름), 유저이름과 비밀번호의 문자페이지의 글자 수가 5글자 이상이어야 생성됨
        int Compare = string.Compare(PWlabel.text, RPWlabel.text);

        if (OtherIDlabel.text.Length < 5)
        {
            //유저이름이 5글자 미만일때
            LobbyManager.Instance.WaitFor(StringData.instace.GetCStringTableList().StringID[190148]);
        }
        else if (PWlabel.text.Length < 5)
        { 
            //비밀번호가 5글자 미만일때
            LobbyManager.Instance.WaitFor(StringData.instace.GetCStringTableList().StringID[190149]);
        }
        else if (Compare != 0)
        {
            //비밀번호를 확인 할때 입력한 글자의 내용이 다를경우
            LobbyManager.Instance.WaitFor(StringData.instace.GetCStringTableList().StringID[190150]);
        }
        else
        {
            MasterData.LobbyStats = CDefineManager.Lobby_CreateID;
            LobbyManager.Instance.WaitFor(StringData.instace.GetCStringTableList().StringID[190151]);
            // A successful reply goes to CreateCallback, the same handler the two login paths use.
            ServerExtern.ServerUserCreate (1, OtherIDlabel.text, PWlabel.text, new ServerConnect.dgCallback(CreateCallback)); 
        }
    }

    /// <summary>
    /// Same ID and password length checks as IDCreate, but there is no repeat-password check.
    /// </summary>
    public void OtherIDLogin()
    {
        //로그인버튼(OtherIDLogin)
        if (OtherIDlabel.text.Length < 5)
        {
            //유저이름이 5글자 미만일때
            LobbyManager.Instance.WaitFor(StringData.instace.GetCStringTableList().StringID[190148]);
        }
        else if (PWlabel.text.Length < 5)
        {
            //비밀번호가 5글자 미만일때
            LobbyManager.Instance.WaitFor(StringData.instace.GetCStringTableList().StringID[190149]);
        }
        else
        {
            LobbyManager.Instance.WaitFor(StringData.instace.GetCStringTableList().StringID[190152]);
            ServerExtern.ServerUserLogin (1, OtherIDlabel.text, PWlabel.text, new ServerConnect.dgCallback(CreateCallback));
        }
    }

    /// <summary>
    /// Signs in with the ID and password loaded from PlayerPrefs in Start, not with label text, and
    /// makes no length check.
    /// </summary>
    public void Login()
    {
		// 버튼 사운드
		SoundManager.instace.InLobbySound(SoundManager.E_SOUND_INLOBBY.SOUND_BTN_PRESS,true);				

        //로그인버튼(Login)
        MasterData.LobbyStats = CDefineManager.Lobby_Login;
        LobbyManager.Instance.WaitFor(true, StringData.instace.GetCStringTableList().StringID[190152],false);
        ServerExtern.ServerUserLogin (1, UserID, UserPassword, new ServerConnect.dgCallback(CreateCallback));

    }

    /// <summary>
    /// Maps server error codes to string-table messages; any code other than the three listed shows
    /// nothing.
    /// </summary>
    public void FromToServerError(int code)
    {
        switch (code)
        {
            case 10000://처음 만들때 에러
                LobbyManager.Instance.WaitFor(StringData.instace.GetCStringTableList().StringID[190153]);
                break;
            case 10001://기존아이디 로그인 에러
                LobbyManager.Instance.WaitFor(StringData.instace.GetCStringTableList().StringID[190150]);
                break;
            case 10002://다른아이디 로그인 에러
                LobbyManager.Instance.WaitFor(StringData.instace.GetCStringTableList().StringID[190154]);
                break;
        }
    }

    /// <summary>
    /// Reply handler for account creation and both login paths; seq is not read. Invoke finds
    /// LobbyStart by name, so renaming that method breaks this call without a compile error.
    /// </summary>
    public void CreateCallback(int seq)
    {

        CoolTimeManager.Instance.GiftCoinTimer();

        LobbyManager.Instance.WaitFor(StringData.instace.GetCStringTableList().StringID[190155]);
       Invoke("LobbyStart", 1);
    }
    /// <summary>
    /// Instantiates the main menu under Lobby/MenuUIRoot and the map root under Lobby, resetting
    /// position and scale after reparenting so each sits at its parent's origin at unit scale.
    /// GameObject.Find only returns active objects, so an active object named Lobby must exist.
    /// </summary>
    void Success()
    {
        GameObject mainMenu = (GameObject)Instantiate(Resources.Load("Prefab/UI/MainMenu"));
        mainMenu.transform.parent = GameObject.Find("Lobby").transform.FindChild("MenuUIRoot");
        mainMenu.transform.localPosition = Vector3.zero;
        mainMenu.transform.localScale = new Vector3(1f, 1f, 1f);
        mainMenu.name = "MainMenu";

        GameObject mapUIRoot = (GameObject)Instantiate(Resources.Load("Prefab/UI/MapUIRoot"));
        mapUIRoot.transform.parent = GameObject.Find("Lobby").transform;
        mapUIRoot.transform.localPosition = Vector3.zero;
        mapUIRoot.transform.localScale = new Vector3(1f, 1f, 1f);
        mapUIRoot.name = "MapUIRoot";
    }
    void LobbyStart()
    {
        Success();

        // For Login only the ID is taken from IDlabel, which Start filled from PlayerPrefs, and
        // the stored password is kept; the other two flows take both values from the create panel.
        if (eCreateStatus == ECreateStatus.Login)
        {
            UserID = IDlabel.text;
        }
        else if (eCreateStatus == ECreateStatus.OtherLogin)
        {
            UserID = OtherIDlabel.text;
            UserPassword = PWlabel.text;
        }
        else if (eCreateStatus == ECreateStatus.NewCreate)
        {
            UserID = OtherIDlabel.text;
            UserPassword = PWlabel.text;
        }
        // StartCoroutine runs ILobbyStart up to its first yield at once, so LoginCallback(0) is
        // called before the PlayerPrefs writes below.
        StartCoroutine("ILobbyStart");
        // The saved UDID is the value held by ServerExtern, not the one read in Start.
        PlayerPrefs.SetString("UDID", ServerExtern.UDID);
        PlayerPrefs.SetString("UserID", UserID);
        PlayerPrefs.SetString("UserPassword", UserPassword);
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Calls LobbyServer.LoginCallback(0) immediately, then again every 3 seconds for as long as
    /// the coroutine keeps running.
    /// </summary>
    IEnumerator ILobbyStart()
    {
        LobbyServer.LoginCallback(0);
        while (true)
        {
            yield return new WaitForSeconds(3f);
            LobbyServer.LoginCallback(0);
        }
    }
}
