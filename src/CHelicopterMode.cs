/*
 * Builds the helicopter-mode scene in Awake. When TestEnable is on, the inspector values are first
 * written into MasterData. Next it instantiates the in-game world under "Map" and adds the
 * managers to its World child. Then it attaches a black screen to the main camera and fades it,
 * loads the helicopter background and moves the main camera under that background's Camera01 node.
 * Finally it adds CHelicopterLoop to "attachPlayer" and places the helicopter model, hidden, under
 * the player.
 */
using UnityEngine;

public class CHelicopterMode : MonoBehaviour
{
    public bool TestEnable = false;
    public int Mode = 2, Stage = 1, StageDay = 1, StageMission = 1, StageLevel = 1;

    private void Awake()
    {
        GameLoading.Instance.Disable();
        // StageMission is written into MapRegenID, which the scenario code later uses to pick
        // start points.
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
        world.AddComponent<CHelicopterManager>();
        world.AddComponent<CResources>();
        world.AddComponent<CRootRespawnManager>();
        world.AddComponent<CZombieManager>();
        world.AddComponent<CUIController>();
        world.AddComponent<CScreenController>();
        world.AddComponent<CBulletManager>();

        GameObject BlackScreen = CResources.Instance.GetBlackScreen();
        Transform camPos = GameObject.Find("Main Camera").transform;
        // The black screen is reset to the camera's local origin, rotation and unit scale, so it
        // sits exactly in front of the camera.
        BlackScreen.transform.parent = camPos;
        BlackScreen.transform.localPosition = Vector3.zero;
        BlackScreen.transform.localRotation = Quaternion.identity;
        BlackScreen.transform.localScale = new Vector3(1, 1, 1);
        CBlackScreen black = BlackScreen.AddComponent<CBlackScreen>();
        black.StartCoroutine("FadinOutSeq1");

        inObj = CResources.Instance.GetBG_SM_S6_HELICOPTER();
        inObj.transform.position = Vector3.zero;
        // The main camera becomes a child of the background's Camera01 node, so from here on it
        // follows that node.
        camPos.parent = inObj.transform.FindChild("Camera01");
        CDestroyAfter des = inObj.AddComponent<CDestroyAfter>();
        // The background object gets a CDestroyAfter with a destroyAfter value of 10.
        des.destroyAfter = 10.0f;

        inObj = GameObject.Find("attachPlayer");
        inObj.transform.localPosition = new Vector3(-70.0f, 0.0f, 50.0f);
        CHelicopterLoop helicopter = inObj.AddComponent<CHelicopterLoop>();

        inObj = CResources.Instance.GetHelModel();
        inObj.name = "HelicopterModel";
        inObj.transform.parent = GameObject.Find("attachPlayer/player").transform;
        inObj.transform.localPosition = new Vector3(0, -5.0f, 0);
        inObj.transform.eulerAngles = new Vector3(0, -45.0f, 0);
        // The model stays inactive until other code turns it on.
        inObj.SetActive(false);

        // Runs a full collection after the heavy instantiation work.
        System.GC.Collect();
    }
}
