/*
 * Sets up sniper mode in Awake. It applies the test overrides and turns off the main camera. It
 * instantiates the first "InGame" prefab from MasterData.InGameUIList under "Map" and adds the
 * sniper managers to its World child. It then hides the loading screen. As in the other modes, a
 * list with no "InGame" entry leaves the scene without World managers, but the loading screen is
 * still hidden.
 */
using UnityEngine;

public class CSniperMode : MonoBehaviour
{
    public bool TestEnable = false;
    /// <summary>
    /// The default GameMode of 4 is written to MasterData only when TestEnable is set.
    /// </summary>
    public int GameMode = 4, Stage = 1, StageDay = 1, StageMission = 1, StageLevel = 1;

    private void Awake()
    {
        if (TestEnable == true)
        {
            MasterData.GameMode = GameMode;
            MasterData.Stage = Stage;
            MasterData.StageDay = StageDay;
            MasterData.MapRegenID = StageMission;
            MasterData.ClassLevel = StageLevel;
        }
        else
        {
        }
        GameObject.Find("Main Camera").SetActive(false);
        for (int i = 0; i < MasterData.InGameUIList.Length; i++)
        {
            if (MasterData.InGameUIList[i].name == "InGame")
            {
                GameObject inObj = (GameObject)Instantiate(MasterData.InGameUIList[i]);
                inObj.transform.parent = GameObject.Find("Map").transform;
                inObj.name = "InGame";
                inObj.transform.localPosition = Vector3.zero;
                inObj.SetActive(true);

                // CSniperManager takes the slot that the mode-specific manager holds in the other
                // modes; the other seven components match.
                inObj.transform.FindChild("World").gameObject.AddComponent<CSniperManager>();
                inObj.transform.FindChild("World").gameObject.AddComponent<CResources>();
                inObj.transform.FindChild("World").gameObject.AddComponent<CZombieManager>();
                inObj.transform.FindChild("World").gameObject.AddComponent<CUIController>();
                inObj.transform.FindChild("World").gameObject.AddComponent<CScreenController>();
                inObj.transform.FindChild("World").gameObject.AddComponent<CRootRespawnManager>();
                inObj.transform.FindChild("World").gameObject.AddComponent<CBulletManager>();
                inObj.transform.FindChild("World").gameObject.AddComponent<CEffectManager>();
                break;
            }
        }
        // Hidden only after the world and its managers exist.
        GameLoading.Instance.Disable();
        
    }
}
