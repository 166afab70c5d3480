/*
 * Handles collecting a gift coin on the world map, with this object's name as the gift ID.
 * GetGiftMoney saves the current gold and cash, then hides the coin and its collider. It starts
 * Create, which spawns five "prefMoney" copies under MenuUIRoot 0.1 s apart, each given a
 * CWorldMapIsMoney aimed at this transform. After its fifth spawn, Create deactivates this object.
 * Half a second after the start, the gift request goes to the server with LobbyServer.ResultGift
 * as the callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;


public class CWorldMapCreateMoney : MonoBehaviour
{
    #region Const

    /// <summary>
    /// Coins spawned per pickup.
    /// </summary>
    private const int MONEY_COUNT = 5;

    #endregion

    #region Method
    //=========================================================
    //  USD
    //=========================================================
    private void USDType()
    {
        Object Obj = null;

        for (int n = 0; n < MasterData.UILobbyList.Length; n++)
        {
            if (MasterData.UILobbyList[n].name == "prefMoney")
            {
                Obj = MasterData.UILobbyList[n];
                break;
            }
        }

        GameObject Money = (GameObject)Instantiate(Obj);
        Money.AddComponent<CWorldMapIsMoney>();
        // Setting parent keeps world scale, so local scale is reset to 1 afterwards.
        Money.transform.parent = GameObject.Find("MenuUIRoot").transform;
        Money.transform.localPosition = Vector3.zero;
        Money.transform.localScale = new Vector3(1f, 1f, 1f);
        Money.GetComponent<CWorldMapIsMoney>().SetTarget(transform, "Money");
    }
    //=========================================================
    //  Cash
    //=========================================================
    private void CashType()
    {
        Object Obj = null;

        for (int n = 0; n < MasterData.UILobbyList.Length; n++)
        {
            if (MasterData.UILobbyList[n].name == "prefMoney")
            {
                Obj = MasterData.UILobbyList[n];
                break;
            }
        }

        GameObject Money = (GameObject)Instantiate(Obj);
        Money.AddComponent<CWorldMapIsMoney>();
        Money.transform.parent = GameObject.Find("MenuUIRoot").transform;
        // Only the sprite name and the target name differ from USDType.
        Money.GetComponent<UISprite>().spriteName = "icon_Gold";
        Money.transform.localPosition = Vector3.zero;
        Money.transform.localScale = new Vector3(1f, 1f, 1f);
        Money.GetComponent<CWorldMapIsMoney>().SetTarget(transform, "Cash");
    }
    //=========================================================
    //  택스 생성
    //=========================================================
    private IEnumerator Create(string name)
    {
        int count = 0;

        // Spawns five coins 0.1 s apart, then deactivates this pickup.
        while (count < MONEY_COUNT)
        {
            if (name == "Money") USDType();
            else if (name == "Cash") CashType();

            yield return new WaitForSeconds(0.1f);
            count++;
        }
        gameObject.SetActive(false);
    }
    //=========================================================
    //  재화 획득
    //=========================================================
    public void GetGiftMoney()
    {
        // The pickup's own name is the gift ID. Names that match no case do nothing.
        StartCoroutine(DoServerGiftWait(transform.name));
    }
    //=========================================================
    //  재화 획득전 전 상태 값 저장
    //=========================================================
    private IEnumerator DoServerGiftWait(string id)
    {
        // Saved before the request, so they keep the amounts from before this gift.
        MasterData.FromToUserDataInfo.GoldSave = Server.UserData.Currency.Gold;
        MasterData.FromToUserDataInfo.CashSave = Server.UserData.Currency.Cash;

        switch (id)
        {
            case "710000":
                // Hiding the sprite and collider stops further taps while the coins play and the
                // request goes out half a second later.
                GetComponent<UISprite>().enabled = false;
                GetComponent<BoxCollider>().enabled = false;
                StartCoroutine(Create("Money"));
                yield return new WaitForSeconds(0.5f);
                ServerExtern.ServerGiftDayCoin(710000, LobbyServer.ResultGift);
                break;
            case "710001":
                GetComponent<UISprite>().enabled = false;
                GetComponent<BoxCollider>().enabled = false;
                StartCoroutine(Create("Money"));
                yield return new WaitForSeconds(0.5f);
                ServerExtern.ServerGiftDayCoin(710001, LobbyServer.ResultGift);
                break;
            case "710002":
                GetComponent<UISprite>().enabled = false;
                GetComponent<BoxCollider>().enabled = false;
                StartCoroutine(Create("Money"));
                yield return new WaitForSeconds(0.5f);
                ServerExtern.ServerGiftDayCoin(710002, LobbyServer.ResultGift);
                break;
            case "710003":
                GetComponent<UISprite>().enabled = false;
                GetComponent<BoxCollider>().enabled = false;
                StartCoroutine(Create("Money"));
                yield return new WaitForSeconds(0.5f);
                ServerExtern.ServerGiftDayCoin(710003, LobbyServer.ResultGift);
                break;
            case "710004":
                GetComponent<UISprite>().enabled = false;
                GetComponent<BoxCollider>().enabled = false;
                StartCoroutine(Create("Cash"));
                yield return new WaitForSeconds(0.5f);
                ServerExtern.ServerGiftDayCoin(710004, LobbyServer.ResultGift);
                break;
            default:
                break;
        }

        yield return null;
    }
    #endregion
}
