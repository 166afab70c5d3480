/*
 * Turns player input into fire commands each frame and provides the Ui_ handlers for reload,
 * weapon change, pause, continue, exit, grenade, health and bullet purchase. Until Init runs,
 * bEnable is false and Update returns at once. On Android, a touch whose ray from the tk2d camera
 * hits the collider named "shot" fires, but only while DoNoneReloading is true. In the Windows
 * editor, the A key fires, and so does holding the left mouse button over "shot". Any frame
 * without fire input ends in DoGoFireStop, so firing lasts only while the input is held.
 */
using UnityEngine;

public class CUIController : MonoBehaviour 
{

    Camera UICameraBase;
    CGameManagerBase GameMgr;

    protected Vector3 ScreenSize;
    string TouchName = string.Empty;

    tk2dSprite DirScreen;


    GameObject Pause;
    GameObject Life;
    Camera Player;


    RaycastHit hit;

    bool bEnable;

    void Awake()
    {

    }

    public void Init()
    {
        // Holds half the screen width and the full height, computed with integer division.
        ScreenSize.x = (Screen.width) / 2;
        ScreenSize.y = (Screen.height);

        UICameraBase = GameObject.Find("tk2dCamera").GetComponent<Camera>();

        GameMgr = GameObject.Find("World").GetComponent<CGameManagerBase>();
        Player = GameMgr.AttachBase.PlayerCamera.GetComponent<Camera>();

        bEnable = true;

        Pause = GameMgr.GetInGameUIBase().Find("Pause").gameObject;
    }

    void Update()
    {
        // Before Init, GameMgr is still null, so the null check avoids a crash; once the game has
        // ended, firing is stopped on every frame.
        if (bEnable == false || GameMgr.GamePlay == (int)E_GAMESTATE.INGAME_END)
        {
            if(GameMgr != null)
                GameMgr.DoGoFireStop();
            return;
        }
        if(Application.platform == RuntimePlatform.Android) // 만약 현재 플렛폼을 체크해서 동일할 경우,
        {
            if (GameMgr.DoNoneReloading())
            {
                for (int i = 0; i < Input.touchCount; ++i)
                {
                    // Rays come from the UI camera so that they hit the on-screen button
                    // colliders.
                    Ray ray = UICameraBase.ScreenPointToRay(Input.GetTouch(i).position);

                    if (Physics.Raycast(ray.origin, ray.direction, out hit))
                    {
                        if (hit.collider.name == "shot")
                        {
                            GameMgr.DoGoFire();
                            // Returning here skips the DoGoFireStop at the end of Update for this
                            // frame.
                            return;
                        }
                    }
                }
            }
        }
        else if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            
            if(Input.GetKey(KeyCode.A))
            {
                GameMgr.DoGoFire();
                return;
            }

            if (UICameraBase == null)
                return;

            Ray ray = UICameraBase.ScreenPointToRay(Input.mousePosition);

            if (Physics.Raycast(ray.origin, ray.direction, out hit))
            {
                // A hit on any other listed button returns without calling DoGoFireStop, so the
                // current fire state is kept for this frame.
                switch (hit.collider.name) 
                {
                    case "reload": { return; } 
                    case "change": { return; } 
                    case "grenade": { return; } 
                    case "Health": { return; } 
                    case "bullet": { return; }
                    case "shot": 
                        {
                            if (Input.GetMouseButton(0))
                                GameMgr.DoGoFire(); 
                            return;
                        }
                }
            }
        }
        // Also reached on every frame on platforms other than Android and the Windows editor.
        GameMgr.DoGoFireStop();
    }

    void Ui_Shoting()
    {
        
    }

    void Ui_Reload()
    {
        GameMgr.DoGoReload();
    }

    void Ui_Gunchange()
    {
        GameMgr.DoGoChange();
    }

    void Ui_Pause()
    {
        // A time scale of zero freezes time-scaled gameplay; Ui_Continue restores it and shows the
        // anchor again.
        Time.timeScale = 0.0f;
        Pause.GetComponent<TweenScale>().ResetToBeginning();
        Pause.GetComponent<TweenScale>().PlayForward();
        Pause.SetActive(true);
        GameMgr.GetInGameUIBase().FindChild("tk2dCamera/Anchor").gameObject.SetActive(false);
    }

    void Ui_Exit()
    {
        // Setting INGAME_END makes Update stop firing from the next frame on.
        GameMgr.GamePlay = (int)E_GAMESTATE.INGAME_END;
        Pause.transform.FindChild("bg").GetComponent<CUIExitAlpha>().enabled = true;
        Time.timeScale = 1.0f;
    }

    void Ui_Option()
    {
    }

    void Ui_LobbyExit()
    {
        MasterData.instace.SendMessage("MainMenuEnable", SendMessageOptions.DontRequireReceiver);
    }

    void Ui_Continue()
    {
        Time.timeScale = 1.0f;
        GameMgr.GetInGameUIBase().FindChild("tk2dCamera/Anchor").gameObject.SetActive(true);
        Pause.SetActive(false);
    }

    void Ui_Grenade()
    {
        GameMgr.DoGrenade();
        // Ui_Health reports the same quest id, with 1 as the second argument instead of 0.
        LobbyMissionManager.SetQuestCounting(350009, 0);

    }

    void Ui_Health()
    {
        GameMgr.DoHealth();
        LobbyMissionManager.SetQuestCounting(350009, 1);

    }

    void Ui_BuyBullet()
    {
        // The purchase runs first, then the message is shown.
        GameMgr.DoBullBuy();
        GameMgr.DoBuyBulletMsg();
    }
}
