/*
 * Sets up scenario mode in Awake. It applies the test overrides, turns off the main camera, and
 * instantiates the "InGame" prefab with the scenario managers on World. It then builds the intro
 * walk: it places the stage's route points under "preLoad" and loads the player model. It adds the
 * black screen and CCamScenario1st to that model, hands it the point base, activates it, fades in
 * and hides the loading screen. SetRoot runs before activation, so PointBase is already set when
 * CCamScenario1st's Start calls Init.
 */
using UnityEngine;

public class CScenarioMode : MonoBehaviour
{
    public bool TestEnable = false;
    public int GameMode = 1, Stage = 1, StageDay = 1, StageMission = 1, StageLevel = 1;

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
        // Only the first list entry named "InGame" is used. If none has that name, no World
        // managers are added.
        for (int i = 0; i < MasterData.InGameUIList.Length; i++)
        {
            if (MasterData.InGameUIList[i].name == "InGame")
            {
                GameObject inObj = (GameObject)Instantiate(MasterData.InGameUIList[i]);
                inObj.transform.parent = GameObject.Find("Map").transform;
                inObj.name = "InGame";
                inObj.transform.localPosition = Vector3.zero;
                inObj.SetActive(true);

                inObj.transform.FindChild("World").gameObject.AddComponent<CScenarioManager>();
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

        // Runs after the World managers are added, because it depends on CResources.Instance to
        // load the route and the player model.
        Scenario1stInit();
    }
    
    private void Scenario1stInit()
    {
        GameObject obj = GameObject.Find("preLoad");
        // 회전 시작 지점 설정
        Transform pointBase = CResources.Instance.Rooting(MasterData.Stage).transform;
        // Named "ScenarioPointBase" and placed at preLoad's origin. CCamScenario1st reads this
        // object's "PlayerBase" children as local positions.
        pointBase.name = "ScenarioPointBase";
        pointBase.parent = obj.transform;
        pointBase.localPosition = Vector3.zero;

        GameObject inObj = CResources.Instance.GetPlayerModel();
        inObj.name = "ScenarioPlayerView";
        inObj.transform.parent = obj.transform;
        inObj.transform.localPosition = Vector3.zero;

        // The player model must contain Camera/BlackScreen. CCamScenario1st later uses
        // GetComponent on this same object to fetch the CBlackScreen added here.
        CBlackScreen screen = inObj.transform.FindChild("Camera/BlackScreen").gameObject.AddComponent<CBlackScreen>();
        CCamScenario1st cam = inObj.AddComponent<CCamScenario1st>();
        // The point base must be set here, because CCamScenario1st's Start reads it.
        cam.SetRoot(ref pointBase);

        inObj.gameObject.SetActive(true);
        screen.StartCoroutine("FadinSeq1", 0.01f);
        GameLoading.Instance.Disable();
    }
}
