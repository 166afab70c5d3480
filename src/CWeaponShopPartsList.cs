/*
 * Shows which parts a weapon's next upgrade needs and how many of each the player holds. Start
 * collects each ItemList child's icon, label and slot event into ItemInfoList, and wires slot
 * clicks to open the shop. ItemParts stops and covers every slot when the weapon is maxed.
 * Otherwise it reads the table row for the weapon's current level and fills one slot per part.
 * IsUpradeCheck compares held counts, from PartsCount, with each part's required count.
 */
using System.Collections.Generic;
using UnityEngine;


public class CWeaponShopPartsList : MonoBehaviour
{
    /// <summary>
    /// Handles for one slot under ItemList. They are stored in ItemInfoList by slot position, and
    /// part i writes into slot i.
    /// </summary>
    public struct ItemInfoData
    {
        public GameObject Obj;
        public UISprite Icon;
        public UILabel Value;

        public CWeaponShopSlotEvent SlotEvent;
    }


    private GameObject                   ItemList;
    private List<ItemInfoData>               ItemInfoList = new List<ItemInfoData>();
    /// <summary>
    /// Parts of the row IsUpradeCheck matched last. If a later ID matches no row, the previous row
    /// is kept.
    /// </summary>
    private ServerTableWeapon.data[]     partsData;
    

    void Start() 
    {
        ItemList = LobbyFunctions.FindChildObject(gameObject, "ItemList");
        Setting();
    }

    private void Setting()
    {
        int childCount = ItemList.transform.childCount;

        for (int n = 0; n < childCount;  n++)
        {
            // Every field is assigned before the struct is added, as C# requires before a struct
            // local is used.
            ItemInfoData Data;

            Data.Obj       = ItemList.transform.GetChild(n).gameObject;
            Data.Icon      = ItemList.transform.GetChild(n).FindChild("Icon").GetComponent<UISprite>();
            Data.Value     = ItemList.transform.GetChild(n).FindChild("Value").GetComponent<UILabel>();
		    Data.SlotEvent = ItemList.transform.GetChild(n).FindChild("PartsItemStore").GetComponent<CWeaponShopSlotEvent>();
            // Clicking a slot opens the "Shop" view with the slot's GameObject name.
            Data.SlotEvent.onClickSlot += OnClickDoStore;

            ItemInfoList.Add(Data);
        }
    }

    private void OnClickDoStore(GameObject target)
    {
        LobbyManager.Instance.GotoShop("Shop",target.name);
    }
    //=========================================================================
    //  파츠 갯수
    //=========================================================================
    public int PartsCount(int partsID)
    {
        // Returns the count of the first held item with that ID, or 0 when none is held.
        int Length = Server.UserData.ItemList.Length;

        for (int n = 0; n < Length; n++)
        {
            if (partsID == Server.UserData.ItemList[n].ItemID)
            {
                return Server.UserData.ItemList[n].Count;
            }
        }
        return 0;
    }
    //=========================================================================
    //  파츠 보유 갯수 Empty 해제
    //=========================================================================
    private void Empty(int index)
    {
        ItemInfoList[index].Obj.transform.FindChild("empty").gameObject.SetActive(false);
    }
    //=========================================================================
    //  파츠 Sprite 설정
    //=========================================================================
    private void SetSprite(int index, int partsID)
    {
        // Part ID 0 marks an unused slot: its empty cover is shown and the icon is left as it was.
        if (partsID == 0)
        {
            ItemInfoList[index].Obj.transform.FindChild("empty").gameObject.SetActive(true);
            return;
        }
        // Sprites are named by part ID. After MakePixelPerfect, the icon is scaled to a fifth.
        ItemInfoList[index].Icon.spriteName  = partsID.ToString();
        ItemInfoList[index].Icon.MakePixelPerfect();
        ItemInfoList[index].Icon.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
    }
    //=========================================================================
    //  파츠 보유 갯수 셋팅
    //=========================================================================
    private void SetValue(int index, int partsID, int maxCount)
    {
        // For example, holding 3 of 5 needed shows "3/5".
        ItemInfoList[index].Value.text = PartsCount(partsID).ToString() + "/" + maxCount.ToString();
    }
    //=========================================================================
    //  최대 업그레이드 상태 인지 확인
    //=========================================================================
    private bool IsMaxUprade(int weaponID)
    {
        int Length = Server.UserData.WeaponList.Length;
        int Count  = 0;

        for (int n = 0; n < Length; n++)
        {
            if (weaponID == Server.UserData.WeaponList[n].ID)
            {
                // Level becomes upgrade steps taken, clamped to 0-3. LV 4 or higher counts as
                // maxed, and every slot gets its empty cover.
                Count = Server.UserData.WeaponList[n].LV - 1; 
                Count = Mathf.Clamp(Count, 0, 3);

                if (Count >= 3)
                {
                    for (int i = 0; i < ItemInfoList.Count; i++)
                    {
                        ItemInfoList[i].Obj.transform.FindChild("empty").gameObject.SetActive(true);
                    }
                    return true;
                }
            }
        }
        return false;
    }
    //=========================================================================
    //  무기 업그레이드 가능 체크
    //=========================================================================
    public bool IsUpradeCheck(int weaponID)
    {
        int TableLength = Server.DataTable.Weapon.Length;

        for (int n = 0; n < TableLength; n++)
        {
            if (Server.DataTable.Weapon[n].WeaponID == weaponID)
            {
                partsData = Server.DataTable.Weapon[n].Parts;
                break;
            }
        }
        bool checkValue = true;
        // Every required part is compared with the count held, 0 for a part never owned.
        for (int i = 0; i < partsData.Length; i++)
        {
            // A 0 ID ends the part list.
            if (partsData[i].UpgradeItemID == 0)
                break;
            if (PartsCount(partsData[i].UpgradeItemID) < partsData[i].UpgradeItemCount)
            {
                checkValue = false;
                break;
            }
        }
        return checkValue;
    }
    //=========================================================================
    //  파츠 정보 셋팅
    //=========================================================================
    public void ItemParts(int weaponID)
    {
        int TableLength = Server.DataTable.Weapon.Length;
        int Length;

        if (IsMaxUprade(weaponID))
            return;

        Length = Server.UserData.WeaponList.Length;

        for (int n = 0; n < Length; n++)
        {
            if (Server.UserData.WeaponList[n].ID == weaponID)
            {
                // Level rows sit at consecutive IDs, so a weapon at LV 3 reads the row at weaponID
                // + 2. A weapon not owned reads its base row.
                weaponID += Server.UserData.WeaponList[n].LV - 1;
                break;
            }
        }
        for (int n = 0;  n < TableLength;  n ++)
        {
            if (Server.DataTable.Weapon[n].WeaponID == weaponID)
            {
               Length = Server.DataTable.Weapon[n].Parts.Length;

               for (int i = 0; i < Length; i++)
               {
                   int partID = Server.DataTable.Weapon[n].Parts[i].UpgradeItemID; //무기 테이블 Server 부품 정보
                   int maxCount = Server.DataTable.Weapon[n].Parts[i].UpgradeItemCount;
                   // Empty clears the cover first, then SetSprite restores it for part ID 0. Part
                   // i fills slot i, so a row may have no more parts than there are slots.
                   Empty(i);
                   SetSprite(i,partID);
                   SetValue(i,partID,maxCount);
               }
               break;
            }
        }
    }
}
