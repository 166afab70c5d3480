/*
 * Sets up raid mode in Awake. It first applies the test overrides, then turns off the main camera.
 * It then finds the first prefab named "InGame" in MasterData.InGameUIList, instantiates it under
 * "Map", activates it and adds the raid managers to its World child. If no entry has that name,
 * nothing is instantiated.
 */
using UnityEngine;

public class CRaidMode : MonoBehaviour
{
    public bool TestEnable = false;
    /// <summary>
    /// These defaults reach MasterData only when TestEnable is set.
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
                // Instantiates a copy of the list entry, so the prefab in the list itself stays
                // untouched.
                GameObject inObj = (GameObject)Instantiate(MasterData.InGameUIList[i]);
                inObj.transform.parent = GameObject.Find("Map").transform;
                inObj.name = "InGame";
                inObj.transform.localPosition = Vector3.zero;
                inObj.SetActive(true);

                // The World child is looked up again for each AddComponent call. Every manager
                // ends up on the same World object.
                inObj.transform.FindChild("World").gameObject.AddComponent<CRaidManager>();
                inObj.transform.FindChild("World").gameObject.AddComponent<CResources>();
                inObj.transform.FindChild("World").gameObject.AddComponent<CZombieManager>();
                inObj.transform.FindChild("World").gameObject.AddComponent<CUIController>();
                inObj.transform.FindChild("World").gameObject.AddComponent<CScreenController>();
                inObj.transform.FindChild("World").gameObject.AddComponent<CRootRespawnManager>();
                inObj.transform.FindChild("World").gameObject.AddComponent<CBulletManager>();
                inObj.transform.FindChild("World").gameObject.AddComponent<CEffectManager>();
                // Only the first match is used.
                break;
            }
        }
    }
}
