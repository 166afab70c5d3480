/*
 * Switches the lobby store between its cash, item and booster panels: a tab click shows one panel,
 * hides the other two and sets each tab's UIToggle to match. The tab list comes from the inspector
 * or, when it holds fewer than three entries, from the children of the Tab object.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class LobbyStoreWindow : MonoBehaviour
{
    //# LOBBY STORE WINDOW
    public List<GameObject> tabList;
    GameObject currentSelectedObject = null;
    GameObject currentSelectedTab = null;

    void Awake()
    {
        // Children are appended after any entries already assigned, so a list holding one or two
        // tabs ends up with those entries plus every child.
        if (tabList.Count < 3)
        {
            GameObject tabRoot = LobbyFunctions.FindChildObject(gameObject, "Tab");

            for (int i = 0; i < tabRoot.transform.childCount; i++)
            {
                tabList.Add(tabRoot.transform.GetChild(i).gameObject);
            }
        }
    }

    public void SetWindow()
    {
    }

    void ActivePanel(GameObject tab_object)
    {
        currentSelectedTab = tab_object;

        // A tab name other than the three below leaves the panels as they were but still becomes
        // the selected tab.
        switch (tab_object.name)
        {
            case "CashTab":
                LobbyFunctions.SetActiveChildObject(gameObject, "CashPanel", true);
                LobbyFunctions.SetActiveChildObject(gameObject, "ItemPanel", false);
                LobbyFunctions.SetActiveChildObject(gameObject, "BoosterPanel", false);
                break;

            case "ItemTab":
                LobbyFunctions.SetActiveChildObject(gameObject, "CashPanel", false);
                LobbyFunctions.SetActiveChildObject(gameObject, "ItemPanel", true);
                LobbyFunctions.SetActiveChildObject(gameObject, "BoosterPanel", false);
                break;

            case "BoosterTab":
                LobbyFunctions.SetActiveChildObject(gameObject, "CashPanel", false);
                LobbyFunctions.SetActiveChildObject(gameObject, "ItemPanel", false);
                LobbyFunctions.SetActiveChildObject(gameObject, "BoosterPanel", true);
                break;
        }

        SetSelectedTab();
    }

    // Shows the tab of the open panel as the selected one: its toggle on, every other tab's off.
    void SetSelectedTab()
    {
        for (int i = 0; i < tabList.Count; i++)
        {
            // Every tab object must carry a UIToggle, or GetComponent returns null here.
            tabList[i].GetComponent<UIToggle>().value = (tabList[i] == currentSelectedTab);
        }
    }

    public void DoClickSound()
    {
        SoundManager.instace.InLobbySound(CDefineManager.SD_LobbyButton1, true);
    }

    public void OnClickTabBtn(GameObject obj)
    {
        ActivePanel(obj);
    }
}
