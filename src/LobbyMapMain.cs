/*
 * Controls the lobby map's main view: it highlights either the campaign entry or the three
 * challenge acts, and scrolls the map so a chosen stage sits at the centre. SelectStage looks up
 * MapUIRoot/main, disables its UIScrollView, computes the target offset, and starts both the
 * ZoomValue coroutine on the LobbyMapView component and the Move coroutine here. Move eases the
 * content toward the target each frame and re-enables scrolling on arrival. A static instance is
 * found lazily so other code can reach this component without a reference.
 */
using UnityEngine;
using System.Collections;

public class LobbyMapMain : MonoBehaviour
{
    #region private Fields

    GameObject Main;
    Vector3 StagePos;

    UIPanel MainPanel;
    #endregion
    #region public Fields

	#endregion

	#region private Methods

	#endregion
    #region public Methods

    /// <summary>
    /// Filled by the first successful FindObjectOfType; while it is null, every read of Instance
    /// searches the scene again.
    /// </summary>
    static LobbyMapMain instance = null;

    public static LobbyMapMain Instance
    {
        get
        {
            if (instance == null)
                instance = FindObjectOfType(typeof(LobbyMapMain)) as LobbyMapMain;
            return instance;
        }
    }

    //배경색 초기화 함수
    public void CampaignTarget()
    {
        // Shows the Target marker and a yellow (1, 1, 0) label on Campaign/1, and hides the
        // markers and whitens the labels of the three challenge acts; ChallengeTarget does the
        // exact reverse.
        GameObject.Find("MapUIRoot/main/BigMap/Campaign/1").transform.FindChild("Target").gameObject.SetActive(true);
        GameObject.Find("MapUIRoot/main/BigMap/Campaign/1").transform.FindChild("Label").GetComponent<UILabel>().color = new Color(1f, 1f, 0f);
        GameObject.Find("MapUIRoot/main/BigMap/Challenge_Act1").transform.FindChild("Target").gameObject.SetActive(false);
        GameObject.Find("MapUIRoot/main/BigMap/Challenge_Act1").transform.FindChild("Label").GetComponent<UILabel>().color = new Color(1f, 1f, 1f);
        GameObject.Find("MapUIRoot/main/BigMap/Challenge_Act2").transform.FindChild("Target").gameObject.SetActive(false);
        GameObject.Find("MapUIRoot/main/BigMap/Challenge_Act2").transform.FindChild("Label").GetComponent<UILabel>().color = new Color(1f, 1f, 1f);
        GameObject.Find("MapUIRoot/main/BigMap/Challenge_Act3").transform.FindChild("Target").gameObject.SetActive(false);
        GameObject.Find("MapUIRoot/main/BigMap/Challenge_Act3").transform.FindChild("Label").GetComponent<UILabel>().color = new Color(1f, 1f, 1f);
    }

    public void ChallengeTarget()
    {
        GameObject.Find("MapUIRoot/main/BigMap/Campaign/1").transform.FindChild("Target").gameObject.SetActive(false);
        GameObject.Find("MapUIRoot/main/BigMap/Campaign/1").transform.FindChild("Label").GetComponent<UILabel>().color = new Color(1f, 1f, 1f);
        GameObject.Find("MapUIRoot/main/BigMap/Challenge_Act1").transform.FindChild("Target").gameObject.SetActive(true);
        GameObject.Find("MapUIRoot/main/BigMap/Challenge_Act1").transform.FindChild("Label").GetComponent<UILabel>().color = new Color(1f, 1f, 0f);
        GameObject.Find("MapUIRoot/main/BigMap/Challenge_Act2").transform.FindChild("Target").gameObject.SetActive(true);
        GameObject.Find("MapUIRoot/main/BigMap/Challenge_Act2").transform.FindChild("Label").GetComponent<UILabel>().color = new Color(1f, 1f, 0f);
        GameObject.Find("MapUIRoot/main/BigMap/Challenge_Act3").transform.FindChild("Target").gameObject.SetActive(true);
        GameObject.Find("MapUIRoot/main/BigMap/Challenge_Act3").transform.FindChild("Label").GetComponent<UILabel>().color = new Color(1f, 1f, 0f);
    }
    ///Stage월드 이동 코루틴 함수  

	#endregion

	#region Jobs, Update
    IEnumerator Move()
    {
        while (true)
        {
            // Lerp with factor deltaTime * 5 covers a fixed share of the remaining distance each
            // frame, about 8% at 60 fps, so the motion slows as it nears the target.
            Main.transform.localPosition = Vector3.Lerp(Main.transform.localPosition,
                StagePos,
                Time.deltaTime * 5f);

            // Offsetting the clip by the negated content position keeps the panel's visible region
            // in place on screen while the content moves.
            MainPanel.clipOffset = -Main.transform.localPosition;

            float dist = (StagePos - Main.transform.localPosition).magnitude;
            // A Lerp like this never reaches the target exactly, so the loop ends within 5 units
            // and hands control back to the scroll view that SelectStage disabled.
            if (dist < 5f)
            {
                Main.GetComponent<UIScrollView>().enabled = true;
                break;
            }

            yield return null;
        }
    }

    //선택한 스테이지위치값
    public void SelectStage(int stageNumber)
    {
        Main = GameObject.Find("MapUIRoot/main");
        MainPanel = Main.GetComponent<UIPanel>();
        // The scroll view is disabled first so dragging does not move the content while Move
        // drives it.
        Main.GetComponent<UIScrollView>().enabled = false;
        Transform stageList = GameObject.Find("MapUIRoot/main/SmallMap/Campaign/stage").transform;

        // stageNumber is used directly as a zero-based child index; negating the stage's local
        // position moves the content so the stage sits at the origin, e.g. a stage at (300, -120,
        // 0) gives a target of (-300, 120, 0).
        StagePos = stageList.GetChild(stageNumber).localPosition * -1f;

        // Started by name on the LobbyMapView component of this same GameObject, so both
        // components must be on one object.
        GetComponent<LobbyMapView>().StartCoroutine("ZoomValue");

        StartCoroutine("Move");
    }

	#endregion
    #region Public ETC

    #endregion

}
