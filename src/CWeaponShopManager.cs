/*
 * Drives the weapon shop screen, reacting to slot, arrow, buy and upgrade clicks and keeping the
 * info, parts and button panels in step with the selected weapon. Start takes the list, info and
 * parts components from the same object, subscribes to each slot in the list's PropertiesData and
 * selects slot 0. Selection splits on whether the user owns the weapon: owned weapons get the
 * upgrade panel with costs for their level row, others get the buy panel with the price. Buy and
 * upgrade clicks only store the current currency and send a server request. The public
 * ToServerCall methods redraw the screen afterwards.
 */
using UnityEngine;

public class CWeaponShopManager : MonoBehaviour {
    #region instace
    static CWeaponShopManager instance = null;
    /// <summary>
    /// Found lazily with FindObjectOfType on first access and then cached; stays null while no
    /// instance exists in the scene.
    /// </summary>
    public static CWeaponShopManager Instance {
        get {
            if (instance == null) {
                instance = FindObjectOfType(typeof(CWeaponShopManager)) as CWeaponShopManager;
            }
            return instance;
        }
    }
    #endregion

    CWeaponShopList WeaponList;
    CWeaponShopInfo WeaponInfo;
    CWeaponShopPartsList WeaponPartsList;

    /// <summary>
    /// Select child of the highlighted slot, set by Selection; its parent's name is that slot's
    /// weapon ID.
    /// </summary>
    GameObject CurSelect;

    GameObject WeaponBuy;
    GameObject WeaponUprade;
    GameObject WeaponUpradeMax;
    GameObject ArrowsBase;

    GameObject CurrentWeaponObject;

    /// <summary>
    /// Scroll step for the arrow buttons, independent of which slot is selected.
    /// </summary>
    int CurrentSelectedWeaponIndex = 0;
    int CurrentWeaponID;
    /// <summary>
    /// Weapon ID plus the owned weapon's clamped LV - 1, used as the data-table ID for upgrade
    /// costs and the parts check.
    /// </summary>
    int CurrentWeaponLevelID;

    /// <summary>
    /// Relies on CWeaponShopList.Awake having filled PropertiesData, which Unity runs before Start.
    /// Keys 0..Count-1 are read, and key 0 becomes the first selection.
    /// </summary>
    void Start() {
        WeaponList = gameObject.GetComponent<CWeaponShopList>();
        WeaponInfo = gameObject.GetComponent<CWeaponShopInfo>();
        WeaponPartsList = gameObject.GetComponent<CWeaponShopPartsList>();

        WeaponBuy = LobbyFunctions.FindChildObject(gameObject, "WeaponBuy");
        WeaponUprade = LobbyFunctions.FindChildObject(gameObject, "WeaponUprade");
        WeaponUpradeMax = LobbyFunctions.FindChildObject(gameObject, "WeaponUpradeMax");
        ArrowsBase = LobbyFunctions.FindChildObject(gameObject, "Arrows");

        for (int i = 0; i < WeaponList.PropertiesData.Count; i++) {
            WeaponList.PropertiesData[i].SlotEvent.onClickSlot += OnClickSlot;
        }

        LobbyFunctions.FindChildObject(ArrowsBase, "Arrow_Left").GetComponent<CWeaponShopSlotEvent>().onClickSlot += OnArrowBtn;
        LobbyFunctions.FindChildObject(ArrowsBase, "Arrow_Right").GetComponent<CWeaponShopSlotEvent>().onClickSlot += OnArrowBtn;
        LobbyFunctions.FindChildObject(WeaponBuy, "WeaponBuyBtn").GetComponent<CWeaponShopSlotEvent>().onClickSlot += OnClickBuyBtn;
        LobbyFunctions.FindChildObject(WeaponUprade, "UpradeBtn").GetComponent<CWeaponShopSlotEvent>().onClickSlot += OnClickUpgradeBtn;
        Selection(WeaponList.PropertiesData[0].Obj);
    }

    void OnEnable() {
    }

    public int GetCurrentWeaponID() {
        return CurrentWeaponID;
    }
    /// <summary>
    /// Writes the first matching row's PriceValue into the buy panel's Label.
    /// </summary>
    void Price(int WeaponID) {
        int _size = Server.DataTable.Weapon.Length;

        for (int i = 0; i < _size; i++)
        {
            if (Server.DataTable.Weapon[i].WeaponID == WeaponID)
            {
                LobbyFunctions.ChangeUILabel(WeaponBuy, "Label", LobbyFunctions.GetNumberWithComma(Server.DataTable.Weapon[i].PriceValue));
                break;
            }
        }
    }

    /// <summary>
    /// Hides all three panels first, so at most one ends up shown. Unowned: nothing if the slot is
    /// locked, otherwise the buy panel with its price. Owned: LV - 1 is clamped to 0..3. A value of
    /// 3 shows the max panel; lower values show the upgrade panel, whose button follows the parts
    /// check on ID + level (ID 200 at LV 2 checks 201).
    /// </summary>
    void SetWeaponUpradeAndWeaponBuyButton(int weaponID, bool bMyWeaponEnable) {
        WeaponBuy.SetActive(false);
        WeaponUprade.SetActive(false);
        WeaponUpradeMax.SetActive(false);
        if (!bMyWeaponEnable) {
            if (WeaponList.GetLock(weaponID)) {
                return;
            }
            Price(weaponID);
            SetTweenReset(ref WeaponBuy);
            return;
        }
        int _size = Server.UserData.WeaponList.Length;
        int _level = 0;
        for (int i = 0; i < _size; i++) {
            if (weaponID == Server.UserData.WeaponList[i].ID) {
                _level = Server.UserData.WeaponList[i].LV - 1;
                _level = Mathf.Clamp(_level, 0, 3);
                if (_level == 3) {
                    SetTweenReset(ref WeaponUpradeMax);
                }
                else {
                    SetTweenReset(ref WeaponUprade);
                    UpradeChecked(ref WeaponUprade, weaponID + _level, "UpradeBtn");
                }
                break;
            }
        }
    }

    /// <summary>
    /// Redraws the parts and re-evaluates the upgrade button against the current level row.
    /// </summary>
    public void ItemBuyChecked() {
        WeaponPartsList.ItemParts(CurrentWeaponID);
        UpradeChecked(ref WeaponUprade, CurrentWeaponLevelID, "UpradeBtn");
    }

    /// <summary>
    /// Starts a 0.25 second BounceIn move at x 313 from y 49 to y 91.5, then activates the panel.
    /// </summary>
    void SetTweenReset(ref GameObject window) {
        TweenPosition tweenPosition = TweenPosition.Begin(window, 0.25f, new Vector3(313f, 49f, 0f));
        tweenPosition.from = new Vector3(313f, 49f, 0f);
        tweenPosition.to = new Vector3(313f, 91.5f, 0f);
        tweenPosition.method = UITweener.Method.BounceIn;
        tweenPosition.Play();
        window.SetActive(true);
    }

    /// <summary>
    /// Order matters: Uprade redraws the stars from user data, and the button choice then reads the
    /// same data, so the new LV must already be stored.
    /// </summary>
    public void ToServerCallUprade() {
        WeaponList.Uprade(CurrentWeaponID);
        SetWeaponUpradeAndWeaponBuyButton(CurrentWeaponID, true);
        WeaponInfo.CurrentWeaponInfo(CurrentWeaponID);
        WeaponPartsList.ItemParts(CurrentWeaponID);
        // The next upgrade's costs are on the row one level up.
        PriceUprade(++CurrentWeaponLevelID);
    }

    /// <summary>
    /// Shows Owned on the slot and reruns Selection on it. When the user list already holds the
    /// weapon, Selection takes the owned branch and shows the upgrade panel.
    /// </summary>
    public void ToServerCallWeaponBuy() {
        WeaponList.SetOwnedWeapon(CurrentWeaponID);
        Selection(CurrentWeaponObject);
    }
    void OnClickUpgradeBtn(GameObject obj) {
        // Currency is stored before the request goes out; the result callback is in LobbyServer.
        MasterData.FromToUserDataInfo.CashSave = Server.UserData.Currency.Cash;
        MasterData.FromToUserDataInfo.GoldSave = Server.UserData.Currency.Gold;
        ServerExtern.ServerWeaponUP(CurrentWeaponID, 1, LobbyServer.ResultWeaponUprade);
        SoundManager.instace.InLobbySound(CDefineManager.SD_LobbyBtn2, true, false);
        LobbyManager.Instance.WaitFor(true, StringData.instace.GetCStringTableList().StringID[190070], false);
    }

    void OnClickBuyBtn(GameObject obj) {
        SoundManager.instace.InLobbySound(CDefineManager.SD_LobbyBtn2, true, false);
        LobbyManager.Instance.WaitFor(true, StringData.instace.GetCStringTableList().StringID[190159], false);
        MasterData.FromToUserDataInfo.CashSave = Server.UserData.Currency.Cash;
        MasterData.FromToUserDataInfo.GoldSave = Server.UserData.Currency.Gold;
        ServerExtern.ServerBuyWeapon(CurrentWeaponID, LobbyServer.ResultWeaponBuy);
    }

    /// <summary>
    /// Clicking the highlighted slot again does nothing; otherwise the old highlight is hidden
    /// before Selection shows the new one.
    /// </summary>
    void OnClickSlot(GameObject obj) {
        if (CurSelect.transform.parent.name == obj.name) {
            return;
        }
        SoundManager.instace.InLobbySound(CDefineManager.SD_LobbyBtn2, true, false);
        CurSelect.SetActive(false);

        Selection(obj);
        WeaponList.SetCurrentWeaponID(int.Parse(obj.name));
    }

    void OnArrowBtn(GameObject obj) {
        SoundManager.instace.InLobbySound(CDefineManager.SD_LobbyBtn2, true, false);

        // One handler serves both arrows, told apart by object name.
        if (obj.name == "Arrow_Left") {
            CurrentSelectedWeaponIndex--;
        }
        else if (obj.name == "Arrow_Right") {
            CurrentSelectedWeaponIndex++;
        }

        // The scroll value is 1.25/Count per step, e.g. 8 slots and index 4 gives 0.625. The index
        // stays between 0 and the first step that reaches the end (value 1).
        CurrentSelectedWeaponIndex = Mathf.Clamp(CurrentSelectedWeaponIndex, 0, (int)Mathf.Ceil(WeaponList.PropertiesData.Count / 1.25f));
        WeaponList.GetScroll().value = 1.25f / WeaponList.PropertiesData.Count * CurrentSelectedWeaponIndex;
    }

    /// <summary>
    /// A disabled BoxCollider stops NGUI from delivering clicks, so the button only reacts when the
    /// parts check passes.
    /// </summary>
    void UpradeChecked(ref GameObject target, int weaponID, string name) {
        LobbyFunctions.FindChildObject(target, name).GetComponent<BoxCollider>().enabled = WeaponPartsList.IsUpradeCheck(weaponID);
    }

    void MyWeaponNoneInfo() {
    }

    /// <summary>
    /// Fills the upgrade panel's Cash and Gold labels from the row whose WeaponID equals the level
    /// ID.
    /// </summary>
    void PriceUprade(int upradeWeaponID) {
        int _size = Server.DataTable.Weapon.Length;

        for (int i = 0; i < _size; i++) {
            if (Server.DataTable.Weapon[i].WeaponID == upradeWeaponID) {
                LobbyFunctions.ChangeUILabel(WeaponUprade, "Cash", LobbyFunctions.GetNumberWithComma(Server.DataTable.Weapon[i].UpgradeCostCash));
                LobbyFunctions.ChangeUILabel(WeaponUprade, "Gold", LobbyFunctions.GetNumberWithComma(Server.DataTable.Weapon[i].UpgradeCostGold));
                break;
            }
        }
    }
    /// <summary>
    /// Owned weapons are found in the user's list, others in the data table on the same fourth-row
    /// steps Setting used. If neither matches, CurrentWeaponID, CurSelect and the panels are left
    /// as they were.
    /// </summary>
    void Selection(GameObject obj) {
        int _clickWeaponID = int.Parse(obj.name);
        int _size = Server.UserData.WeaponList.Length;

        CurrentWeaponObject = obj;
        WeaponList.SetCurrentWeaponID(_clickWeaponID);
        
        for (int i = 0; i < _size; i++) {
            if (obj.name == Server.UserData.WeaponList[i].ID.ToString()) {
                CurrentWeaponID = _clickWeaponID;
                int level = Server.UserData.WeaponList[i].LV - 1;
                level = Mathf.Clamp(level,0, 3);
                // LV 3 gives ID + 2; LV 4 or higher gives ID + 3.
                CurrentWeaponLevelID = CurrentWeaponID + level;

                SetWeaponUpradeAndWeaponBuyButton(CurrentWeaponID, true);
                WeaponInfo.CurrentWeaponInfo(CurrentWeaponID);
                WeaponPartsList.ItemParts(CurrentWeaponID);
                WeaponList.SetMyBullet(CurrentWeaponID);
                PriceUprade(CurrentWeaponLevelID);

                CurSelect = WeaponList.GetSelectWeapon(CurrentWeaponID);
                CurSelect.SetActive(true);
                return;
            }
        }

        _size = Server.DataTable.Weapon.Length;
        for (int i = 0; i < _size; i+=4) {
            if (obj.name == Server.DataTable.Weapon[i].WeaponID.ToString()) {
                CurrentWeaponID = _clickWeaponID;
                SetWeaponUpradeAndWeaponBuyButton(CurrentWeaponID, false);
                WeaponInfo.CurrentWeaponInfo(CurrentWeaponID);
                WeaponPartsList.ItemParts(CurrentWeaponID);
                WeaponList.SetWeaponBullet(CurrentWeaponID);

                CurSelect = WeaponList.GetSelectWeapon(CurrentWeaponID);
                CurSelect.SetActive(true);
                return;
            }
        }
    }
}
