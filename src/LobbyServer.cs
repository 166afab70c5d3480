/*
 * Holds static callbacks handed to ServerExtern requests. Each runs after a server reply and
 * either copies fresh Server.UserData into MasterData or refreshes LobbyManager and any open
 * windows. None of them reads its seq argument, and several close the wait overlay with
 * WaitFor(false, ...).
 */
using UnityEngine;

public class LobbyServer
{
    /// <summary>
    /// Copies the logged-in user's equipped weapons, last main mission and stamina into MasterData
    /// before the lobby is built; EquipWeaponR goes to slot 0 and EquipWeaponL to slot 1.
    /// </summary>
    public static void LoginCallback(int seq)
    {
        MasterData.FromToUserDataInfo.EquippedWeapon[0] = Server.UserData.User.EquipWeaponR;
        MasterData.FromToUserDataInfo.EquippedWeapon[1] = Server.UserData.User.EquipWeaponL;

        MasterData.FromToUserDataInfo.LobbyUserLastMissionID = Server.UserData.User.MissionMain;

        MasterData.FromToUserDataInfo.LobbyUserStamina = Server.UserData.Stamina.Stamina;

        LobbyStart();
    }

    /// <summary>
    /// Destroys the opening object and activates the lobby camera, main menu and map UI by path.
    /// Each lookup assumes its object exists, because FindChild returns null for a missing child
    /// and the SetActive call on it would then throw.
    /// </summary>
    private static void LobbyStart()
    {
        LoadingManager.Instance.OnStart();

        SoundManager.instace.InLobbySound(CDefineManager.SD_Lobby_Ready, true, true);
        
        // Object Deactivate
        Object.Destroy(GameObject.Find("Opening"));
        
        // Lobby Activate
        GameObject.Find("Lobby/MenuUIRoot").transform.FindChild("Camera").gameObject.SetActive(true);
        GameObject.Find("Lobby/MenuUIRoot").transform.FindChild("MainMenu").gameObject.SetActive(true);
        GameObject.Find("Lobby").transform.FindChild("MapUIRoot").gameObject.SetActive(true);
        
        // Sets the lobby state to in-lobby before the wait overlay is closed.
        MasterData.LobbyStats = CDefineManager.Lobby_InLobby;
        
        LobbyManager.Instance.WaitForDisable();
    }

    public static void ResultWeaponBuy(int seq)
    {
        // Passes -1 as the last argument, where ResultBuyItem passes the current stamina.
        LobbyManager.Instance.SetTopMenuData(true, Server.UserData.Currency.Cash, Server.UserData.Currency.Gold, -1);
        
        CWeaponShopManager.Instance.ToServerCallWeaponBuy();
      
        LobbyManager.Instance.WaitFor(false, StringData.instace.GetCStringTableList().StringID[190156]);
          
    }

    public static void ResultMagazineBuy(int seq)
    {
    }

    public static void ResultWeaponEquip(int seq)
    {
    }

    public static void ResultArmorUpgrade(int seq)
    {
        LobbyManager.Instance.SetResultArmor();
        LobbyManager.Instance.SetTopMenuData(true, Server.UserData.Currency.Cash, Server.UserData.Currency.Gold, -1);
    }

    public static void ResultReadyStamina(int seq)
    {
        LobbyManager.Instance.SetStamina();

        // The coroutine is started by name, so OnGameStart must exist on LobbyManager under
        // exactly that name.
        LobbyManager.Instance.StartCoroutine("OnGameStart");
    }

    public static void ResultGameClear(int seq)
    {
        LobbyManager.Instance.SetTopMenuData(true, Server.UserData.Currency.Cash, Server.UserData.Currency.Gold, -1);
        LobbyManager.Instance.StageLoadEnable();
    }

    public static void ResultWeaponUprade(int seq)
    {
        LobbyManager.Instance.SetResultWeaponUprade();
        LobbyManager.Instance.SetTopMenuData(true, Server.UserData.Currency.Cash, Server.UserData.Currency.Gold, -1);

        // The weapon shop may not be open, so its refresh is skipped when Instance is null.
        if (CWeaponShopManager.Instance != null)
        {
            CWeaponShopManager.Instance.ItemBuyChecked();
        }

        LobbyManager.Instance.WaitFor(false, StringData.instace.GetCStringTableList().StringID[190156]);
    }

    public static void ResultBuyItem(int seq)
    {
        LobbyManager.Instance.SetTopMenuData(true, Server.UserData.Currency.Cash, Server.UserData.Currency.Gold, Server.UserData.Stamina.Stamina);
        LobbyManager.Instance.WaitFor(false, StringData.instace.GetCStringTableList().StringID[190156]);

        if (CWeaponShopManager.Instance != null)
        {
            CWeaponShopManager.Instance.ItemBuyChecked();
        }

        // Each item window is refreshed only if it is present, and LobbyReadyWindow.Instance only
        // finds an active window.
        if (LobbyReadyWindow.Instance != null)
        {
            LobbyReadyWindow.Instance.ItemBuyChecked();
        }
    }

    public static void ResultReward(int seq)
    {
        LobbyManager.Instance.SetTopMenuData(true, Server.UserData.Currency.Cash, Server.UserData.Currency.Gold, -1);
        LobbyManager.Instance.SetAchievement(MasterData.FromToUserDataInfo.AchievementIDSave);
        LobbyManager.Instance.WaitFor(false, StringData.instace.GetCStringTableList().StringID[190156]);
    }

    public static void ResultGift(int seq)
    {
        LobbyManager.Instance.SetTopMenuData(true, Server.UserData.Currency.Cash, Server.UserData.Currency.Gold, -1);
    }
}
