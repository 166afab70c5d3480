/*
 * Drives the pre-game ready window: the two equipped weapon slots, armor level and upgrade cost,
 * and two rows of consumable items, read from Server.UserData, Server.DataTable and
 * MasterData.FromToUserDataInfo. Awake draws everything once, and ItemBuyChecked redraws the item
 * rows after a purchase. The click handlers change equipped weapons, booster selection or armor,
 * then redraw the affected part. Weapon changes are written into
 * MasterData.FromToUserDataInfo.EquippedWeapon, which both slots and the swap button read, and a
 * lazily found static Instance lets LobbyServer callbacks reach the window.
 */
using UnityEngine;

public class LobbyReadyWindow : MonoBehaviour
{
    /// <summary>
    /// Position in Server.UserData.WeaponList where OnClickChangeWeapon resumes its search; it
    /// persists across clicks, so repeated clicks walk on through the list.
    /// </summary>
    int index = 0;

    private static LobbyReadyWindow instance = null;
    public static LobbyReadyWindow Instance
    {
        get
        {
            // FindObjectOfType only returns active objects, so Instance stays null until an active
            // window exists; LobbyServer.ResultBuyItem checks for that null.
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(LobbyReadyWindow)) as LobbyReadyWindow;
            }

            return instance;
        }
    }

    /// <summary>
    /// The boosters open unselected, so an earlier choice is dropped.
    /// </summary>
    void Awake()
    {
        MasterData.FromToUserDataInfo.UseBoosterItem.Clear();
        // Slot 0 is drawn before slot 1, so the slot 1 call sets the swap button last; after both
        // calls the button is visible only when both slots hold a weapon.
        SetEquippedWeapon(0);
        SetEquippedWeapon(1);

        OnArmorInfo();
        GrenadeAndHealthInfo();
        BoosterItemInfo();
    }

    /// <summary>
    /// Called after a purchase; weapons and armor are not redrawn here.
    /// </summary>
    public void ItemBuyChecked()
    {
        GrenadeAndHealthInfo();
        BoosterItemInfo();
    }

    void BoosterItemInfo()
    {
        // Items2 children named "1" to "5" are tied to item IDs 700005 to 700009 in that order.
        // Icon and name are set only for IDs found in the data table, and the quantity only for
        // IDs in the user's item list, so an item the user lacks keeps whatever quantity text it
        // had.
        GameObject items_root = LobbyFunctions.FindChildObject(gameObject, "Items2");

        // Set Item Icon and Name
        for (int i = 0; i < Server.DataTable.Item.Length; i++)
        {
            switch (Server.DataTable.Item[i].ItemID)
            {
                case 700005:
                    LobbyFunctions.ChangeUISprite(LobbyFunctions.FindChildObject(items_root, "1"), "item", "700005");
                    LobbyFunctions.ChangeUILabel(LobbyFunctions.FindChildObject(items_root, "1"), "Label", StringData.instace.GetStoreString().BulletLimitName);
                    break;

                case 700006:
                    LobbyFunctions.ChangeUISprite(LobbyFunctions.FindChildObject(items_root, "2"), "item", "700006");
                    LobbyFunctions.ChangeUILabel(LobbyFunctions.FindChildObject(items_root, "2"), "Label", StringData.instace.GetStoreString().ReloadName);
                    break;

                case 700007:
                    LobbyFunctions.ChangeUISprite(LobbyFunctions.FindChildObject(items_root, "3"), "item", "700007");
                    LobbyFunctions.ChangeUILabel(LobbyFunctions.FindChildObject(items_root, "3"), "Label", StringData.instace.GetStoreString().DamageName);
                    break;

                case 700008:
                    LobbyFunctions.ChangeUISprite(LobbyFunctions.FindChildObject(items_root, "4"), "item", "700008");
                    LobbyFunctions.ChangeUILabel(LobbyFunctions.FindChildObject(items_root, "4"), "Label", StringData.instace.GetStoreString().DoubleMoneyName);
                    break;

                case 700009:
                    LobbyFunctions.ChangeUISprite(LobbyFunctions.FindChildObject(items_root, "5"), "item", "700009");
                    LobbyFunctions.ChangeUILabel(LobbyFunctions.FindChildObject(items_root, "5"), "Label", StringData.instace.GetStoreString().CriticalName);
                    break;

                default:
                    break;
            }
        }



        // Set Item Count
        for (int i = 0; i < Server.UserData.ItemList.Length; i++)
        {
            switch (Server.UserData.ItemList[i].ItemID)
            {
                case 700005:
                    LobbyFunctions.ChangeUILabel(LobbyFunctions.FindChildObject(items_root, "1"), "Quantity", Server.UserData.ItemList[i].Count.ToString());
                    break;

                case 700006:
                    LobbyFunctions.ChangeUILabel(LobbyFunctions.FindChildObject(items_root, "2"), "Quantity", Server.UserData.ItemList[i].Count.ToString());
                    break;

                case 700007:
                    LobbyFunctions.ChangeUILabel(LobbyFunctions.FindChildObject(items_root, "3"), "Quantity", Server.UserData.ItemList[i].Count.ToString());
                    break;

                case 700008:
                    LobbyFunctions.ChangeUILabel(LobbyFunctions.FindChildObject(items_root, "4"), "Quantity", Server.UserData.ItemList[i].Count.ToString());
                    break;

                case 700009:
                    LobbyFunctions.ChangeUILabel(LobbyFunctions.FindChildObject(items_root, "5"), "Quantity", Server.UserData.ItemList[i].Count.ToString());
                    break;

                default:
                    break;
            }
        }
    }

    void GrenadeAndHealthInfo()
    {
        // Items1 slot "1" takes item 700003 and slot "2" takes item 700004; the amount shows as
        // "x" plus the count, so a count of 3 gives "x3". An item the user lacks leaves its slot
        // untouched.
        GameObject items_root = LobbyFunctions.FindChildObject(gameObject, "Items1");

        // Set Icon and Amount
        int weaponItemCount = Server.UserData.ItemList.Length;
        for (int i = 0; i < weaponItemCount; i++)
        {
            switch (Server.UserData.ItemList[i].ItemID)
            {
                case 700003:
                    LobbyFunctions.ChangeUISprite(LobbyFunctions.FindChildObject(items_root, "1"), "Icon", "700003");
                    LobbyFunctions.ChangeUILabel(LobbyFunctions.FindChildObject(items_root, "1"), "Amount", "x" + Server.UserData.ItemList[i].Count.ToString());
                    break;

                case 700004:
                    LobbyFunctions.ChangeUISprite(LobbyFunctions.FindChildObject(items_root, "2"), "Icon", "700004");
                    LobbyFunctions.ChangeUILabel(LobbyFunctions.FindChildObject(items_root, "2"), "Amount", "x" + Server.UserData.ItemList[i].Count.ToString());
                    break;

                default:
                    break;
            }
        }
    }

    /// <summary>
    /// A weapon code of 0 means an empty slot, so its data child is hidden along with the swap
    /// button. Slot objects are named EquipWeapon_1 and EquipWeapon_2, one above the zero-based
    /// index.
    /// </summary>
    void SetEquippedWeapon(int slotIndex)
    {
        int weapon_code = MasterData.FromToUserDataInfo.EquippedWeapon[slotIndex];

        if (weapon_code == 0)
        {
            GameObject weaponSlot = LobbyFunctions.FindChildObject(gameObject, "EquipWeapon_" + (slotIndex + 1).ToString());
            LobbyFunctions.SetActiveChildObject(gameObject, "ChangeWeaponOrder", false);
            LobbyFunctions.SetActiveChildObject(weaponSlot, "data", false);
        }
        else
        {
            GameObject weaponSlot = LobbyFunctions.FindChildObject(gameObject, "EquipWeapon_" + (slotIndex + 1).ToString());
            // The swap button shows only while the other slot is filled too.
            LobbyFunctions.SetActiveChildObject(gameObject, "ChangeWeaponOrder", MasterData.FromToUserDataInfo.EquippedWeapon[1 - slotIndex] != 0);
            LobbyFunctions.SetActiveChildObject(weaponSlot, "data", true);

            int weaponCount = Server.UserData.WeaponList.Length;
            string bullet = string.Empty;
            for (int i = 0; i < weaponCount; i++)
            {
                if (Server.UserData.WeaponList[i].ID == MasterData.FromToUserDataInfo.EquippedWeapon[slotIndex])
                {
                    // Shows loaded and total bullets, so 12 and 120 give "12/120"; if the weapon
                    // is not in the user's list, the label is set empty.
                    bullet = Server.UserData.WeaponList[i].Bullet.ToString() + "/" + Server.UserData.WeaponList[i].TotalBullet.ToString();
                    break;
                }
            }
            
            LobbyFunctions.ChangeUILabel(weaponSlot, "NumOfBullets", bullet);
            LobbyFunctions.ChangeUILabel(weaponSlot, "Name", MasterData.GetWeaponSetIDName(weapon_code));
            UISprite weaponImage = LobbyFunctions.ChangeUISprite(weaponSlot, "Image", MasterData.GetWeaponSetIDString(weapon_code));

            weaponImage.MakePixelPerfect();
            weaponImage.transform.localScale = new Vector3(0.4f, 0.4f, 1.0f);

            WeaponLevelStar(ref weaponSlot, ref slotIndex);

        }
    }

    /// <summary>
    /// Swaps the two slots locally and redraws both before the server call; the request passes slot
    /// 1 first and slot 0 second.
    /// </summary>
    public void OnClickChangeWeaponOrder()
    {
        SoundManager.instace.InLobbySound(CDefineManager.SD_LobbyBtn2, true);

        int firstWeapon = MasterData.FromToUserDataInfo.EquippedWeapon[0];
        MasterData.FromToUserDataInfo.EquippedWeapon[0] = MasterData.FromToUserDataInfo.EquippedWeapon[1];
        MasterData.FromToUserDataInfo.EquippedWeapon[1] = firstWeapon;
        SetEquippedWeapon(0);
        SetEquippedWeapon(1);

        ServerExtern.ServerEquip(MasterData.FromToUserDataInfo.EquippedWeapon[1], MasterData.FromToUserDataInfo.EquippedWeapon[0], LobbyServer.ResultWeaponEquip);
    }

    /// <summary>
    /// Returns true when code sits in any equipped slot, which includes 0 whenever a slot is empty.
    /// </summary>
    bool IsEquippedWeapon(int code)
    {
        int count = MasterData.FromToUserDataInfo.EquippedWeapon.Length;
        for (int i = 0; i < count; i++)
        {
            if (MasterData.FromToUserDataInfo.EquippedWeapon[i] == code)
                return true;
        }

        return false;
    }

    /// <summary>
    /// Resets all three stars to off, then lights stars "1" up to LV-1 for the slot's weapon: LV 1
    /// lights none, LV 3 lights two and LV 4 lights all three. A weapon missing from the user's
    /// list keeps every star off. obj must be the slot object that holds a Star child.
    /// </summary>
    void WeaponLevelStar(ref GameObject obj, ref int order)
    {
        GameObject starRoot = LobbyFunctions.FindChildObject(obj, "Star");
        ServerDataWeapon[] serverData = Server.UserData.WeaponList;
        
        int lv = -1;
        
        LobbyFunctions.ChangeUISprite(starRoot, "1", "Star-off");
        LobbyFunctions.ChangeUISprite(starRoot, "2", "Star-off");
        LobbyFunctions.ChangeUISprite(starRoot, "3", "Star-off");
        
        for (int i =0; i < serverData.Length; i++)
        {
            if (serverData[i].ID == MasterData.FromToUserDataInfo.EquippedWeapon[order])
            {
                lv = serverData[i].LV - 1;
                
                for (int j = 0; j < lv; j ++)
                    LobbyFunctions.ChangeUISprite(LobbyFunctions.FindChildObject(obj, "Star"), (j + 1).ToString(), "Star-On");
                
                break;
            }
        }
    }

    public void OnClickChangeWeapon(GameObject obj)
    {
        SoundManager.instace.InLobbySound(CDefineManager.SD_LobbyBtn1, true);

        int order = 0;

        // Any object not named EquipWeapon_1 is treated as the second slot.
        if (obj.name == "EquipWeapon_1")
        {
            order = 0;
        }
        else
        {
            order = 1;
        }

        
        int weaponCount = Server.UserData.WeaponList.Length;  
        // Without an unequipped weapon there is nothing to cycle to, and the search loop below
        // would never end.
        if (!System.Array.Exists(Server.UserData.WeaponList, w => !IsEquippedWeapon(w.ID)))
            return;

        // Walks forward from the saved index, wrapping from the last entry to 0, until it reaches
        // a weapon not equipped in either slot. For example, with four weapons and the one at
        // index 3 equipped, it wraps to 0.
        while (IsEquippedWeapon(Server.UserData.WeaponList[index].ID))
        {
            if (index < weaponCount - 1)
                index++;
            else
                index = 0;
        }

        // Only the clicked slot is replaced; the other slot keeps its weapon.
        MasterData.FromToUserDataInfo.EquippedWeapon[order] = Server.UserData.WeaponList[index].ID;
        TestData.WeaponDataSetting();

        SetEquippedWeapon(order);

        WeaponLevelStar(ref obj, ref order);
    }

    /// <summary>
    /// The last three characters of the BoosterStore sprite name decide the state, with "Off"
    /// meaning unselected. Selecting with a shown quantity of "0" opens the shop instead. Otherwise
    /// selecting lowers the shown count by one, for example from "3" to "2", and deselecting adds
    /// it back. Only the label and sprite change here, and the quantity text must be a plain
    /// integer for int.Parse.
    /// </summary>
    public void OnClickBoosterItem(GameObject target)
    {
        SoundManager.instace.InLobbySound(CDefineManager.SD_LobbyBtn2, true);

        UILabel labelQuantity = LobbyFunctions.FindChildObject(target, "Quantity").GetComponent<UILabel>();
        UISprite spriteStore = LobbyFunctions.FindChildObject(target, "BoosterStore").GetComponent<UISprite>();

        string spriteBase = spriteStore.spriteName.Substring(0, spriteStore.spriteName.Length - 3);
        string spriteSuffix = spriteStore.spriteName.Substring(spriteStore.spriteName.Length - 3);

        if (spriteSuffix == "Off")
        {
            if (labelQuantity.text == "0")
            {
                LobbyManager.Instance.GotoShop("Shop", target.name);
            }
            else
            {
                int quantity = int.Parse(labelQuantity.text);
                labelQuantity.text = (quantity - 1).ToString();

                spriteStore.spriteName = spriteBase + "On";
            }
        }
        else
        {
            int quantity = int.Parse(labelQuantity.text);
            labelQuantity.text = (quantity + 1).ToString();

            spriteStore.spriteName = spriteBase + "-Off";
        }
    }

    public void OnArmorInfo()
    {
        string numOfBullets = string.Empty;

        // This local index hides the weapon-cycling field of the same name. ArmorLV 1 maps to row
        // 0, and the clamp keeps the row between 0 and 99, so a level of 0 or below still reads
        // row 0.
        int index = Server.UserData.User.ArmorLV - 1;
        index = Mathf.Clamp(index, 0, 99);

        LobbyFunctions.ChangeUILabel(LobbyFunctions.FindChildObject(gameObject, "ArmorValue"), "Value", Server.DataTable.Armor[index].ArmorLV.ToString());
        LobbyFunctions.ChangeUILabel(LobbyFunctions.FindChildObject(gameObject, "HP"), "Value", Server.DataTable.Armor[index].ArmorHP.ToString());

        // At level 99 the method returns before reading the next row, so the upgrade costs are not
        // updated.
        if (Server.DataTable.Armor[index].ArmorLV == 99)
        {
            return;
        }

        GameObject target = LobbyFunctions.FindChildObject(gameObject, "UpgradeCost");
        // Armor[ArmorLV] is the row after the current one, since index is ArmorLV-1, so the costs
        // shown are for the next level; for example, ArmorLV 3 shows row 2 above and row 3 costs
        // here.
        LobbyFunctions.ChangeUILabel(LobbyFunctions.FindChildObject(target, "Cash"), "Value", LobbyFunctions.GetNumberWithComma(Server.DataTable.Armor[Server.UserData.User.ArmorLV].ArmorUpgradeCostCash));

        target = LobbyFunctions.FindChildObject(gameObject, "UpgradeCost");
        LobbyFunctions.ChangeUILabel(LobbyFunctions.FindChildObject(target, "Gold"), "Value", LobbyFunctions.GetNumberWithComma(Server.DataTable.Armor[Server.UserData.User.ArmorLV].ArmorUpgradeCostGold));
    }

    public void OnClickArmorUpgrade()
    {
        int index = Server.UserData.User.ArmorLV - 1;
        index = Mathf.Clamp(index, 0, 99);

        if (Server.DataTable.Armor[index].ArmorLV == 99)
        {
            return;
        }
       
        // Cash and gold are saved before the request as a record of the balances before the
        // upgrade; the wait overlay opened here stays up until another call closes it.
        LobbyManager.Instance.WaitFor(true, StringData.instace.GetCStringTableList().StringID[190070]);
        MasterData.FromToUserDataInfo.CashSave = Server.UserData.Currency.Cash;
        MasterData.FromToUserDataInfo.GoldSave = Server.UserData.Currency.Gold;
        ServerExtern.ServerArmorUP(LobbyServer.ResultArmorUpgrade);
        SoundManager.instace.InLobbySound(CDefineManager.SD_LobbyBtn2, true);
    }

    public void OnClickDoStore(GameObject target)
    {
        LobbyManager.Instance.GotoShop("Shop", target.name);
    }
}
