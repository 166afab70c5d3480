/*
 * Runs the lobby map camera view: each frame it cross-fades the BigMap and SmallMap panels by the
 * camera's orthographic size, and SelectStage hands a stage position to the CLobbyCameraTouch on
 * that camera. The camera and panels are looked up once in Start.
 */
using UnityEngine;

public class LobbyMapView : MonoBehaviour
{
	#region private Fields
    UIPanel SmallMapPanel;
    UIPanel BigMapPanel;

    Camera MapCam;

    #endregion
    #region public Fields
    public GameObject[] WorldList;
    #endregion

	#region private Methods

	#endregion
    #region public Methods

    static LobbyMapView instance = null;

    public static LobbyMapView Instance
    {
        get
        {
            if (instance == null)
                instance = FindObjectOfType(typeof(LobbyMapView)) as LobbyMapView;
            return instance;
        }
    }

    void Start()
    {
        MapCam = transform.parent.FindChild("Camera").GetComponent<Camera>();
        SmallMapPanel = GameObject.Find("MapUIRoot/main/SmallMap").GetComponent<UIPanel>();
        BigMapPanel = GameObject.Find("MapUIRoot/main/BigMap").GetComponent<UIPanel>();
    }

    void Update()
    {
        BigMap();
    }

    public void BigMap()
    {
        // Above an orthographic size of 3.1 the big map fades in and the small map fades out, each
        // at 2 alpha units per second, so a full fade takes half a second; at 3.1 or below the
        // direction reverses.
        if (MapCam.orthographicSize > 3.1f)
        {
            BigMapPanel.alpha += Time.deltaTime * 2f;
            SmallMapPanel.alpha -= Time.deltaTime * 2f;
        }
        else
        {
            BigMapPanel.alpha -= Time.deltaTime * 2f;
            SmallMapPanel.alpha += Time.deltaTime * 2f;
        }
    }

    public void SelectStage(int stageNumber)
    {

        Transform stageList = GameObject.Find("MapUIRoot/main/SmallMap/Campaign/stage").transform;

        MapCam.GetComponent<CLobbyCameraTouch>().ZoomInOutFactor = 2f;
        // Here stageNumber is one-based, unlike in LobbyMapMain.SelectStage; the second argument
        // is the world position of child index 30, so the stage list needs at least 31 children.
        MapCam.GetComponent<CLobbyCameraTouch>().SetCam(stageList.GetChild(stageNumber - 1).localPosition, stageList.GetChild(30).position, true);
    }

	#endregion
    #region Public ETC

    #endregion

}
