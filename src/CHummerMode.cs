/*
 * Builds the hummer-mode scene in Awake. It works like the helicopter setup, with these
 * differences: it calls RootMake and turns off the main camera. It also loads the hummer route
 * base under "preLoad" and starts the hummer model's DoMove sequence. The black screen goes under
 * the model's own attach/Camera. Because DoMove starts before the model is moved under
 * "attachPlayer", the sequence begins on this frame.
 */
using UnityEngine;

public class CHummerMode : MonoBehaviour
{
    public bool TestEnable = false;
    public int Mode = 3, Stage = 1, StageDay = 1, StageMission = 1, StageLevel = 1;

    private void Awake()
    {
        GameLoading.Instance.Disable();
        if (TestEnable == true)
        {
            MasterData.GameMode = Mode;
            MasterData.Stage = Stage;
            MasterData.StageDay = StageDay;
            MasterData.MapRegenID = StageMission;
            MasterData.ClassLevel = StageLevel;
        }

        GameObject inObj = (GameObject)Instantiate(CResources.Instance.InGameWorld());
        inObj.transform.parent = GameObject.Find("Map").transform;
        inObj.name = "InGame";
        inObj.transform.localPosition = Vector3.zero;

        GameObject world = inObj.transform.FindChild("World").gameObject;
        world.AddComponent<CHummerManager>();
        world.AddComponent<CResources>();
        world.AddComponent<CRootRespawnManager>();
        world.AddComponent<CZombieManager>();
        world.AddComponent<CUIController>();
        world.AddComponent<CScreenController>();
        world.AddComponent<CBulletManager>();

        // RootMake runs only after the World managers, including CRootRespawnManager, have been
        // added.
        CRootRespawnManager.Instance.RootMake();

        // The black screen is fetched before the main camera is turned off. It is only attached
        // later, once the hummer model exists.
        GameObject BlackScreen = CResources.Instance.GetBlackScreen();
        // The hummer model's own camera takes over from here.
        GameObject.Find("Main Camera").SetActive(false);

        inObj = CResources.Instance.GetHummerRootBase();
        inObj.name = "HummerRootBase";
        inObj.transform.parent = GameObject.Find("preLoad").transform;
        inObj.transform.localPosition = Vector3.zero;

        inObj = CResources.Instance.GetHummerModel();
        inObj.name = "HummerModel";
        CHummerSequence anim = inObj.AddComponent<CHummerSequence>();
        anim.StartCoroutine("DoMove");

        BlackScreen.name = "BlackScreen";
        BlackScreen.transform.parent = inObj.transform.Find("attach/Camera").transform;
        BlackScreen.transform.localPosition = Vector3.zero;
        BlackScreen.transform.localRotation = Quaternion.identity;
        CBlackScreen black = BlackScreen.AddComponent<CBlackScreen>();
        // Fades with a 0.1 argument; the scenario mode uses 0.01.
        black.StartCoroutine("FadinSeq1", 0.1f);
        inObj.transform.parent = GameObject.Find("attachPlayer").transform;
    }
}
