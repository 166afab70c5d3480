/*
 * Builds the weapon shop's scrolling slot list and keeps each slot's badges and the two equip
 * buttons in step with user data. Awake finds the child widgets, wires the two equip buttons and
 * calls Setting. Setting clones one slot per fourth weapon-table row and records each slot in
 * PropertiesData under a slot index starting at 0. Slots are named by weapon ID, and later lookups
 * walk GridBase's children by that name. Outside callers drive selection through
 * SetCurrentWeaponID and GetSelectWeapon, while the equip handlers change the shared
 * EquippedWeapon pair, redraw the Equip and Owned badges and send the new pair to the server.
 */
using UnityEngine;
using System.Collections.Generic;

public class CWeaponShopList : MonoBehaviour {
    /// <summary>
    /// ID of the weapon the equip buttons act on; set through SetCurrentWeaponID and read by
    /// SwapAndChange, EquipAndOwnedChange and both equip handlers.
    /// </summary>
    int CurrentWeaponID;

    GameObject PrefSlot;
    GameObject GridBase;
    
    GameObject WeaponInfo;
    GameObject BigWeaponIcon;

    UILabel TitleWeaponName;

    UISlider ScrollProgress;

    /// <summary>
    /// Same array as Server.DataTable.Weapon, taken in Awake; PriceType indexes it by the row
    /// number Setting passes in.
    /// </summary>
    ServerTableWeapon[] Weapon;

    #region Property
    /// <summary>
    /// Keyed by slot index 0, 1, 2, ... in creation order; CWeaponShopManager loops from 0 to
    /// Count-1 and starts on key 0, so the keys must stay contiguous from 0.
    /// </summary>
    public Dictionary<int, CListPropertiesData> PropertiesData = new Dictionary<int, CListPropertiesData>();
    /// <summary>
    /// Holds a slot's state as Setting built it; later buy, upgrade or equip changes update the
    /// widgets, not these stored values.
    /// </summary>
    public struct CListPropertiesData {
        public bool bOwned;
        public bool Lock;
        public int Level;
        public int ID;

        public GameObject Obj;
        public CWeaponShopSlotEvent SlotEvent;
    }
    #endregion

    CWeaponShopSlotEvent Weapon1Equip;
    CWeaponShopSlotEvent Weapon2Equip;

    void Awake() {
        // Takes the first entry named prefWeaponSlot as the slot template; if no entry matches,
        // PrefSlot stays null.
        for (int i = 0; i < MasterData.UILobbyList.Length; i++) {
            if (MasterData.UILobbyList[i].name == "prefWeaponSlot") {
                PrefSlot = MasterData.UILobbyList[i];
                break;
            }
        }

        GridBase = transform.Find("WeaponInfo/Bottom/WeaponLists").gameObject;

        WeaponInfo = transform.Find("WeaponInfo").gameObject;
        BigWeaponIcon = transform.Find("WeaponInfo/BigWeapon").gameObject;

        ScrollProgress = transform.Find("WeaponInfo/ScrollProgress").GetComponent<UISlider>();
        TitleWeaponName = transform.Find("WeaponInfo/Top/topBg/WeaponName").GetComponent<UILabel>();

        Weapon = Server.DataTable.Weapon;
        Weapon1Equip = LobbyFunctions.FindChildObject(gameObject, "1Equip").GetComponent<CWeaponShopSlotEvent>();
        Weapon1Equip.onClickSlot += OnClick1Equip;
        Weapon2Equip = LobbyFunctions.FindChildObject(gameObject, "2Equip").GetComponent<CWeaponShopSlotEvent>();
        Weapon2Equip.onClickSlot += OnClick2Equip;
        // Setting must run after Weapon and GridBase are assigned, since it reads the table and
        // parents new slots under GridBase.
        Setting();
        // Unity's Invoke runs ListOrder 0.1 seconds later.
        Invoke("ListOrder", 0.1f);
    }

    void ListOrder() {
        UIPanel listPanel = GridBase.GetComponent<UIPanel>();
        UIPanel parentPanel = gameObject.GetComponent<UIPanel>();

        // Puts the list panel one depth above this object's panel, so NGUI draws the slots over
        // it.
        listPanel.depth = parentPanel.depth + 1;
    }

    #region GetPublic
    /// <summary>
    /// Reports whether the slot's Lock child is active, as Lock left it during Setting; returns
    /// false when no slot has that name.
    /// </summary>
    public bool GetLock(int weaponID) {
        for (int i = 0; i < GridBase.transform.childCount; i++) {
            if (GridBase.transform.GetChild(i).name == weaponID.ToString()) {
                return GridBase.transform.GetChild(i).FindChild("Lock").gameObject.activeSelf;
            }
        }
        return false;
    }
    /// <summary>
    /// Shows the big icon (sprite named by the weapon ID) and the title, then returns the slot's
    /// Select child for the caller to show. A slot named weaponID must exist, since the FindChild
    /// results are used without a check.
    /// </summary>
    public GameObject GetSelectWeapon(int weaponID) {
        int ownerWeaponCount = Server.UserData.WeaponList.Length;

        BigIcon(weaponID.ToString());
        TitleWeaponName.text = StringData.instace.GetCStringTableList().StringID[weaponID];

        return GridBase.transform.FindChild(weaponID.ToString()).FindChild("Select").gameObject;
    }
    /// <summary>
    /// Turns on the Owned badge only; the Price badge and PropertiesData are left as they were.
    /// </summary>
    public void SetOwnedWeapon(int weaponID) {
        for (int i = 0; i < GridBase.transform.childCount; i++) {
            if (GridBase.transform.GetChild(i).name == weaponID.ToString()) {
                GridBase.transform.GetChild(i).FindChild("Owned").gameObject.SetActive(true);
                break;
            }
        }
    }
    /// <summary>
    /// Shows the owned weapon's ammo as current/total, so Bullet 30 and TotalBullet 120 give
    /// "30/120". The label is left unchanged if the user does not own the weapon.
    /// </summary>
    public void SetMyBullet(int weaponID) {
        int _size = Server.UserData.WeaponList.Length;

        for (int i = 0; i < _size; i++)
		{
            if (Server.UserData.WeaponList[i].ID == weaponID) {
                int currentBullet = Server.UserData.WeaponList[i].Bullet;
                int totalBullet = Server.UserData.WeaponList[i].TotalBullet;
                WeaponInfo.transform.FindChild("Top/Bullet/Label").GetComponent<UILabel>().text = currentBullet.ToString() + "/" + totalBullet.ToString();
                break;
            }
		}
    }
    /// <summary>
    /// For unowned weapons the same label shows only the Magazine value from the first table row
    /// with this ID.
    /// </summary>
    public void SetWeaponBullet(int weaponID) {
        int _size = Server.DataTable.Weapon.Length;

        for (int i = 0; i < _size; i++)
		{
            if (Server.DataTable.Weapon[i].WeaponID == weaponID) {
                int magazine = Server.DataTable.Weapon[i].Magazine;
                WeaponInfo.transform.FindChild("Top/Bullet/Label").GetComponent<UILabel>().text = magazine.ToString();
                break;
            }
		}

    }
    public UISlider GetScroll() { return ScrollProgress; }
    #endregion

    #region SetLevelUP
    /// <summary>
    /// Redraws the star row of the weapon's slot from the user's weapon list, so the list must
    /// already hold the raised LV when this runs.
    /// </summary>
    public void Uprade(int weaponID) {
        GameObject selectWeapon = LobbyFunctions.FindChildObject(GridBase, weaponID.ToString());

        GameObject starLevel = LobbyFunctions.FindChildObject(selectWeapon, "level");
        int _size = Server.UserData.WeaponList.Length;
        int newLevel = 0;

        starLevel.SetActive(true);

        string targetName = string.Empty;

        for (int i = 0; i < GridBase.transform.childCount; i++) {
            targetName = GridBase.transform.GetChild(i).name;

            if (targetName == weaponID.ToString()) {
                StarLevel(GridBase.transform.GetChild(i).gameObject, weaponID);
                break;
            }
        }
    }
    /// <summary>
    /// Records the weapon the equip buttons will act on and refreshes their check and disable
    /// overlays for it.
    /// </summary>
    public void SetCurrentWeaponID(int weaponID) {
        CurrentWeaponID = weaponID;
        SetEquipCheck(weaponID);
    }
    #endregion

    #region Set
    /// <summary>
    /// MakePixelPerfect first sizes the sprite to its atlas size, so the 0.2 scale is relative to
    /// that native size.
    /// </summary>
    void Icon(UISprite sprite, string name) {
        sprite.spriteName = name;
        sprite.MakePixelPerfect();

        sprite.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
    }
    /// <summary>
    /// Same sizing as Icon but at 0.6 scale, centred on its parent.
    /// </summary>
    void BigIcon(string name) {
        UISprite _sprite = BigWeaponIcon.GetComponent<UISprite>();
        _sprite.spriteName = name;
        _sprite.MakePixelPerfect();
              
        BigWeaponIcon.transform.localPosition = Vector3.zero;
        BigWeaponIcon.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
    }
    /// <summary>
    /// Also copies the name into the title, so after Setting the title shows the last slot built
    /// until a selection replaces it.
    /// </summary>
    void Name(UILabel label, int stringID) {
        label.text = StringData.instace.GetCStringTableList().StringID[stringID];
        TitleWeaponName.text = label.text;
    }
    /// <summary>
    /// Locks when the user's level is below the weapon's LimitLV. User level 5 with LimitLV 10
    /// shows the lock and "Lv.10"; at level 10 or above both are hidden. Returns true when locked.
    /// </summary>
    bool Lock(GameObject target, int weaponLevel) {
        if (Server.UserData.User.UserLV < weaponLevel) {
            LobbyFunctions.FindChildObject(target, "Lock").SetActive(true);
            LobbyFunctions.FindChildObject(target, "WeaponLevelName").GetComponent<UILabel>().text = "Lv." + weaponLevel.ToString();
            return true;
        }
        LobbyFunctions.FindChildObject(target, "Lock").SetActive(false);
        LobbyFunctions.FindChildObject(target, "WeaponLevelName").SetActive(false);
        return false;
    }
    /// <summary>
    /// Turns on the slot's star group and returns LV - 1 clamped to 0..3. LV 3 gives 2 and lights
    /// stars 1 and 2; LV 6 gives 3. A level of 0 (LV 1 or below) matches no case and leaves the
    /// stars as they were. Unowned weapons also return 0, so the return value alone cannot tell the
    /// two apart.
    /// </summary>
    int StarLevel(GameObject target, int WeaponID) {
        GameObject starLevel = LobbyFunctions.FindChildObject(target, "level");
        int _size = Server.UserData.WeaponList.Length;
        int level = 0;

        starLevel.SetActive(true);
        for (int i = 0; i < _size; i++) {
            if (Server.UserData.WeaponList[i].ID == WeaponID) {
                level = Server.UserData.WeaponList[i].LV - 1;
                level = Mathf.Clamp(level,0, 3);

                switch (level) {
                    case 1:
                        LobbyFunctions.FindChildObject(starLevel, "1").SetActive(true);
                        LobbyFunctions.FindChildObject(starLevel, "2").SetActive(false);
                        LobbyFunctions.FindChildObject(starLevel, "3").SetActive(false);
                        break;
                    case 2:
                        LobbyFunctions.FindChildObject(starLevel, "1").SetActive(true);
                        LobbyFunctions.FindChildObject(starLevel, "2").SetActive(true);
                        LobbyFunctions.FindChildObject(starLevel, "3").SetActive(false);
                        break;
                    case 3:
                        LobbyFunctions.FindChildObject(starLevel, "1").SetActive(true);
                        LobbyFunctions.FindChildObject(starLevel, "2").SetActive(true);
                        LobbyFunctions.FindChildObject(starLevel, "3").SetActive(true);
                        break;
                }
                return level;
            }
        }
        return 0;
    }
    /// <summary>
    /// Shows Owned and returns true when the user's list holds the weapon; otherwise hides Equip
    /// and returns false. Equip must run after this, because it may replace Owned with Equip.
    /// </summary>
    bool SetOwned(GameObject target, int WeaponID) {
        int _size = Server.UserData.WeaponList.Length;
        int level = 0;
        int _newValue = 0;

        for (int i = 0; i < _size; i++) {
            if (Server.UserData.WeaponList[i].ID == WeaponID) {
                LobbyFunctions.FindChildObject(target, "Owned").SetActive(true);
                return true;
            }
        }
        LobbyFunctions.FindChildObject(target, "Equip").SetActive(false);
        return false;
    }
    /// <summary>
    /// EquippedWeapon slots 0 and 1 get the same treatment; a weapon in neither slot keeps whatever
    /// SetOwned set.
    /// </summary>
    void Equip(GameObject target, int WeaponID) {
        if (MasterData.FromToUserDataInfo.EquippedWeapon[0] == WeaponID) {
            LobbyFunctions.FindChildObject(target, "Equip").SetActive(true);
            LobbyFunctions.FindChildObject(target, "Owned").SetActive(false);
        }
        else if (MasterData.FromToUserDataInfo.EquippedWeapon[1] == WeaponID) {
            LobbyFunctions.FindChildObject(target, "Equip").SetActive(true);
            LobbyFunctions.FindChildObject(target, "Owned").SetActive(false);
        }
    }
    #endregion

    #region EquipCheck
    /// <summary>
    /// The arguments are inverted: true hides that button's check mark.
    /// </summary>
    void WeaponEquipCheck(bool b1Eq, bool b2Eq) {
        LobbyFunctions.FindChildObject(Weapon1Equip.gameObject, "check").SetActive(!b1Eq);
        LobbyFunctions.FindChildObject(Weapon2Equip.gameObject, "check").SetActive(!b2Eq);
    }
    /// <summary>
    /// True shows the disable overlay over that equip button.
    /// </summary>
    void WeaponEquipDisable(bool b1Eq, bool b2Eq) {
        LobbyFunctions.FindChildObject(gameObject, "1EquipDisable").SetActive(b1Eq);
        LobbyFunctions.FindChildObject(gameObject, "2EquipDisable").SetActive(b2Eq);
    }
    /// <summary>
    /// Cases are tested in order, equipped slots before ownership. Weapon in slot 0: check on
    /// button 1, button 1 disabled, and button 2 also disabled when slot 1 is empty (0). Weapon in
    /// slot 1: the mirror case, without the extra rule. Owned but not equipped: no checks and both
    /// buttons enabled. Not owned: both disabled, with the checks left unchanged.
    /// </summary>
    void SetEquipCheck(int weaponID) {
        int _size = Server.UserData.WeaponList.Length;
        bool _owned = false;

        for (int i = 0; i < _size; i++) {
            if (Server.UserData.WeaponList[i].ID == weaponID) {
                _owned = true;
                break;
            }
        }

        if (weaponID == MasterData.FromToUserDataInfo.EquippedWeapon[0]) {
            WeaponEquipCheck(false, true);
            WeaponEquipDisable(true, false);

            if (MasterData.FromToUserDataInfo.EquippedWeapon[1] == 0) {
                WeaponEquipDisable(true, true);
            }
        }
        else if (weaponID == MasterData.FromToUserDataInfo.EquippedWeapon[1]) {
            WeaponEquipCheck(true, false);
            WeaponEquipDisable(false, true);
        }
        else if (_owned) {
            WeaponEquipCheck(true, true);
            WeaponEquipDisable(false, false);
        }
        else {
            WeaponEquipDisable(true, true);
        }
    }
    #endregion

    #region Swap
    void SwapAndChange(int targetSlot, int otherSlot) {
        // Swaps the two slots only when targetSlot is filled and the current weapon's slot shows
        // "Equip", i.e. the weapon is moving from one slot to the other; the later assignment then
        // puts it into targetSlot.
        if (MasterData.FromToUserDataInfo.EquippedWeapon[targetSlot] != 0) {
            bool bCheck = false;

            for (int i = 0; i < GridBase.transform.childCount; i++) {
                if (CurrentWeaponID.ToString() == GridBase.transform.GetChild(i).name) {
                    bCheck = LobbyFunctions.FindChildObject(GridBase.transform.GetChild(i).gameObject, "Equip").activeSelf;
                    break;
                }
            }

            if (bCheck) {
                int _tempWeaponID = MasterData.FromToUserDataInfo.EquippedWeapon[targetSlot];
                MasterData.FromToUserDataInfo.EquippedWeapon[targetSlot] = MasterData.FromToUserDataInfo.EquippedWeapon[otherSlot];
                MasterData.FromToUserDataInfo.EquippedWeapon[otherSlot] = _tempWeaponID;
            }
        }
    }
    /// <summary>
    /// Clears Equip (shows Owned) on the slot now in EquippedWeapon[index] and shows Equip on the
    /// current weapon's slot. It runs before the handler writes CurrentWeaponID into index, so it
    /// sees the old occupant. When the swap already moved the current weapon there, both branches
    /// hit the same slot and the second wins, leaving Equip on.
    /// </summary>
    void EquipAndOwnedChange(int index) {
        for (int i = 0; i < GridBase.transform.childCount; i++) {
            if (MasterData.FromToUserDataInfo.EquippedWeapon[index].ToString() == GridBase.transform.GetChild(i).name ) {
                LobbyFunctions.FindChildObject(GridBase.transform.GetChild(i).gameObject, "Equip").SetActive(false);
                LobbyFunctions.FindChildObject(GridBase.transform.GetChild(i).gameObject, "Owned").SetActive(true);
            }
            if (GridBase.transform.GetChild(i).name == CurrentWeaponID.ToString()) {
                LobbyFunctions.FindChildObject(GridBase.transform.GetChild(i).gameObject, "Equip").SetActive(true);
                LobbyFunctions.FindChildObject(GridBase.transform.GetChild(i).gameObject, "Owned").SetActive(false);
            }
        }
    }
    #endregion

    #region OnEvent
    /// <summary>
    /// Example: A is in slot 0, B in slot 1, B is selected and button 1 is pressed. The swap gives
    /// 0=B and 1=A, both badges stay Equip, and B is written to slot 0 again. If an owned,
    /// unequipped C is selected instead, A drops to Owned, C shows Equip and C takes slot 0.
    /// </summary>
    void OnClick1Equip(GameObject target) {
        SwapAndChange(0, 1);
        EquipAndOwnedChange(0);
        MasterData.FromToUserDataInfo.EquippedWeapon[0] = CurrentWeaponID;
        SetEquipCheck(CurrentWeaponID);
        // The server call takes slot 1's weapon first, then slot 0's.
        ServerExtern.ServerEquip(MasterData.FromToUserDataInfo.EquippedWeapon[1], MasterData.FromToUserDataInfo.EquippedWeapon[0], LobbyServer.ResultWeaponEquip);

        GameObject readyWindow = LobbyManager.Instance.WindowListInfo("ReadyWindow");
        if (readyWindow != null) {
            // DontRequireReceiver lets SendMessage pass silently if the window has no
            // SetEquippedWeapon method. Both slots are refreshed because a swap may have changed
            // both.
            readyWindow.GetComponent<LobbyReadyWindow>().SendMessage("SetEquippedWeapon", 0, SendMessageOptions.DontRequireReceiver);
            readyWindow.GetComponent<LobbyReadyWindow>().SendMessage("SetEquippedWeapon", 1, SendMessageOptions.DontRequireReceiver);
        }

        readyWindow = null;
    }

    /// <summary>
    /// Mirror of OnClick1Equip for slot 1, with the swap direction reversed.
    /// </summary>
    void OnClick2Equip(GameObject target) {
        SwapAndChange(1, 0);
        EquipAndOwnedChange(1);
        MasterData.FromToUserDataInfo.EquippedWeapon[1] = CurrentWeaponID;
        SetEquipCheck(CurrentWeaponID);
        ServerExtern.ServerEquip(MasterData.FromToUserDataInfo.EquippedWeapon[1], MasterData.FromToUserDataInfo.EquippedWeapon[0], LobbyServer.ResultWeaponEquip);

        GameObject readyWindow = LobbyManager.Instance.WindowListInfo("ReadyWindow");
        if (readyWindow != null) {
            readyWindow.GetComponent<LobbyReadyWindow>().SendMessage("SetEquippedWeapon", 0, SendMessageOptions.DontRequireReceiver);
            readyWindow.GetComponent<LobbyReadyWindow>().SendMessage("SetEquippedWeapon", 1, SendMessageOptions.DontRequireReceiver);
        }
        readyWindow = null;
    }
    #endregion

    /// <summary>
    /// index is the table row Setting is on, used for PriceValue and PriceType. The Price badge is
    /// hidden for owned weapons, but its value and icon are still set.
    /// </summary>
    void PriceType(GameObject target, int index, int WeaponID) {
        int _size = Server.UserData.WeaponList.Length;
        GameObject priceBase = LobbyFunctions.FindChildObject(target, "Price");

        priceBase.SetActive(true);
        for (int i = 0; i < _size; i++) {
            if (Server.UserData.WeaponList[i].ID == WeaponID) {
                priceBase.SetActive(false);
                break;
            }
        }

        priceBase.transform.FindChild("value").GetComponent<UILabel>().text = LobbyFunctions.GetNumberWithComma(Weapon[index].PriceValue);
        // PriceType 1 or 2 picks the currency icon; any other value keeps the template's sprite.
        switch (Weapon[index].PriceType) {
            case 1: priceBase.GetComponent<UISprite>().spriteName = "icon_USD";
                break;
            case 2: priceBase.GetComponent<UISprite>().spriteName = "icon_Gold";
                break;
        }
    }

    /// <summary>
    /// Builds one slot per fourth table row (rows 0, 4, 8, ...) and places slot n by its slot
    /// index, not its row. For each slot the badge calls run in the order Lock, SetOwned, Equip,
    /// StarLevel, PriceType, since Equip overrides SetOwned's badge.
    /// </summary>
    void Setting() {
        int _size = Weapon.Length;
        int _index = 0;
        bool _check = true;
        int _weaponID = 0;
        GameObject objSlot;

        for (int i = 0; i < _size; i+=4) {
            objSlot = GetWeapon(_index);

            // Slots are named by WeaponID, the key every lookup (GetLock, GetSelectWeapon,
            // Selection) uses.
            objSlot.name = Weapon[i].WeaponID.ToString();
            _weaponID = Weapon[i].WeaponID;

            Icon(LobbyFunctions.FindChildObject(objSlot, "Icon").GetComponent<UISprite>(), Weapon[i].StringID.ToString());
            Name(LobbyFunctions.FindChildObject(objSlot, "Name").GetComponent<UILabel>(), Weapon[i].StringID);

            bool lockWeapon = Lock(objSlot, Weapon[i].LimitLV);
            bool bOwned = SetOwned(objSlot, _weaponID);
            Equip(objSlot, _weaponID);
            int level = StarLevel(objSlot, _weaponID);
            PriceType(objSlot, i, _weaponID);

            // Every field is assigned before the struct is added, as C# requires before a local
            // struct can be used.
            CListPropertiesData _property;
            _property.Obj = objSlot;
            _property.SlotEvent = objSlot.GetComponent<CWeaponShopSlotEvent>();

            _property.Level = level;
            _property.Lock = lockWeapon;
            _property.bOwned = bOwned;
            _property.ID = _weaponID;

            // Add throws on a duplicate key; _index only increases, so each key is new.
            PropertiesData.Add(_index, _property);

            _index++;

            // The loop ends after the slot with this ID, so table rows beyond it get no slot.
            if (objSlot.name == "101700") {
                break;
            }
        }
    }

    /// <summary>
    /// Clones the slot template under GridBase with NGUITools.AddChild and sets x = -280 + index *
    /// 158, so index 0 sits at -280, index 1 at -122 and index 2 at 36.
    /// </summary>
    GameObject GetWeapon(int index)
    {
        GameObject NewObj;
        NewObj = NGUITools.AddChild(GridBase, PrefSlot);
        NewObj.transform.localPosition = new Vector3(-280 + index * 158, 0, 0);
        return NewObj;
    }
}
