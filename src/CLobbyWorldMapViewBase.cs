/*
 * Drives the lobby world map, where each big icon stands for a group of eight missions. Each group
 * has a small icon whose "stage" children are those missions. A big-icon click opens the group's
 * small icon through OnEventSmallIconClick. That method unlocks the stages reached per
 * Server.UserData.User.MissionMain and picks the next stage through OnEventStageIconClick, which
 * reports it to LobbyManager. StageLockOpen unlocks newly reached icons after a mission. Setting
 * must run first to fix CurrentWorld, and a subclass must assign MapCamera and CamTouch before any
 * click or unlock.
 */
using System.Collections;
using UnityEngine;


public class CLobbyWorldMapViewBase : MonoBehaviour
{
	public GameObject[]				WorldList;
	public GameObject 				IconBase;
	/// <summary>
	/// Big-icon index reached at the last unlock. BigLockOpen compares it with lastStage / 8 to
	/// tell whether a new group has opened.
	/// </summary>
	public int						LastBigIndex;
	protected Camera				MapCamera;
	protected CLobbyCameraTouch		CamTouch;

	/// <summary>
	/// Panels of the current world and the alpha each should show. Setting fills them, and
	/// CLobbyWorldView.Update fades and applies the alphas.
	/// </summary>
	public class CView
	{
		public UIPanel				light			= null;
        public UIPanel              small			= null;
        public UIPanel              big				= null;
		public UIPanel				money 			= null;
		public float				alphaSmall;
		public float				alphaBig;
		public float				alphaMoney;
	};

	protected CView					CurrentView = new CView();
	protected GameObject			CurrentWorld;
	/// <summary>
	/// Small icon whose stage list is open, or null when none is open. A second click on it closes
	/// the list.
	/// </summary>
	protected GameObject			SmallTarget;
    protected GameObject            RaidTarget;
    protected GameObject			ChallengeTarget;
	/// <summary>
	/// Big icon chosen last. Closing a list sends the camera back to it.
	/// </summary>
	protected GameObject			MyMission;
    public    string                BigIconValue;
    public    string                SmallIconValue;
    /// <summary>
    /// Selection marker of the stage picked last. It is hidden when another stage is picked.
    /// </summary>
    private   GameObject            CurSelection;

    /// <summary>
    /// Depth-first search that checks target itself before its children, in child order. It returns
    /// the first transform with exactly that name, or null when none matches.
    /// </summary>
    public Transform TSearch(Transform target, string name)
    {
        if (target.name == name)
        {
            return target;
        }
        else
        {
            for (int i = 0; i < target.childCount; i++)
            {
                Transform found = TSearch(target.GetChild(i), name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
	//=========================================================
	//  미션 보상에 의해서 잠겼던 메세지 완료
	//=========================================================
	private IEnumerator BigLockOpen(int lastStage)
	{
		// Missions come in groups of eight, so stage 17 gives big index 2 and stage 8 gives 1.
		int BigViewIndex = lastStage / 8;
		GameObject IconUnLock = null;
		bool NextEnable = false;

		// A changed index means a new group opened, so the camera returns to MyMission and the
		// group-end small icons unlock. MainSmallLockOpen runs before LastBigIndex is updated, so
		// it covers groups 0 through the old index.
		if (LastBigIndex != BigViewIndex)
		{
			CamTouch.SetCam(MyMission.transform.localPosition, MyMission.transform.position, false);
			MainSmallLockOpen();
			NextEnable = true;
			yield return new WaitForSeconds(0.5f);
		}
		Transform Info = CurrentWorld.transform.Find("Big/Actor");
		// Every big icon below the new index loses its lock and its selection marker. For example,
		// index 2 clears children 0 and 1.
		for (int n = 0; n < Info.childCount; n++)
		{
			if (n < BigViewIndex)
			{
				IconUnLock = Info.GetChild(n).gameObject;
				IconUnLock.transform.Find("lock").gameObject.SetActive(false);
				IconUnLock.transform.Find("selection").gameObject.SetActive(false);
			}
		}
		if (NextEnable)
		{
			yield return new WaitForSeconds(0.5f);
			// Small groups are found by name (the group number as text), while big icons are taken
			// by child position. Index 2 opens small group "3" and its prefSicon_8 icon.
			IconUnLock = CurrentWorld.transform.Find("Small/Actor/" + (BigViewIndex + 1)).gameObject;
			OnEventSmallIconClick(IconUnLock.transform.FindChild("prefSicon_8").gameObject);
			CamTouch.SetCam(IconUnLock.transform.localPosition, IconUnLock.transform.position, true);
		}

		LastBigIndex = BigViewIndex;

        // The newly reached big icon is unlocked and shown as selected, but only for indices 0 to
        // 9.
        if (BigViewIndex < 10)
        {
            CurrentWorld.transform.Find("Big/Actor").GetChild(BigViewIndex).Find("lock").gameObject.SetActive(false);
            CurrentWorld.transform.Find("Big/Actor").GetChild(BigViewIndex).Find("selection").gameObject.SetActive(true);
            CurrentWorld.transform.Find("Big/Actor").GetChild(BigViewIndex).Find("selection").gameObject.SetActive(true);
        }

		yield return null;
	}
	//=========================================================
	//  미션 보상에 의해서 잠겼던 메세지 완료
	//=========================================================
	private void SmallLockOpen(int lastStage)
	{
		// Does nothing when no stage list is open.
		if (SmallTarget == null)
			return;

		Transform MissionViewInfo = SmallTarget.transform.Find("stage");
		int LastMission = Server.UserData.User.MissionMain;
		// The parent's name is the group number, so group "2" covers missions up to 16. A
		// non-numeric name makes int.Parse throw.
		int MissionCount = int.Parse(((SmallTarget.transform.parent).name)) * 8;

		int MissionsLeft = MissionCount - LastMission;

		// A fully passed group unlocks all its stages, and a group more than eight missions ahead
		// stays locked. For example, MissionMain 13 in group 2 leaves 3, so stages 0-4 unlock and
		// stage 5 is unlocked and bounced in as current.
		if (LastMission >= MissionCount)
		{
			for (int n = 0; n < MissionViewInfo.childCount; n++)
			{
				MissionViewInfo.GetChild(n).GetChild(0).Find("lock").gameObject.SetActive(false);
			}
		}
		else
		{
			if (MissionsLeft <= 8)
			{
				int MissionCountValue = 8 - MissionsLeft;

				for (int n = 0; n < MissionCountValue; n++)
				{
					MissionViewInfo.GetChild(n).GetChild(0).Find("lock").gameObject.SetActive(false);
					MissionViewInfo.GetChild(n).GetChild(0).Find("selection").gameObject.SetActive(false);
				}

				MissionViewInfo.GetChild(MissionCountValue).GetChild(0).Find("lock").gameObject.SetActive(false);
                SmallIconSelection(MissionViewInfo.GetChild(MissionCountValue).GetChild(0).Find("selection").gameObject);

				if (MissionCountValue == 8)
				{
					int NextGroupIndex = int.Parse(SmallTarget.transform.parent.name) + 1;
					GameObject Target = CurrentWorld.transform.Find("Small/Actor").GetChild(NextGroupIndex).GetChild(0).gameObject;
					StartCoroutine(IOpenTime(Target,lastStage));
				}
			}
		}
	}
    //=========================================================
    //  스몰 슬롯 셀렉션 이펙트
    //=========================================================
    private void SmallIconSelection(GameObject target)
    {
        // Scale is zeroed before activation so the marker stays unseen through the tween's 0.1 s
        // delay. It then bounces to full size over 0.45 s. A new TweenScale is added on each call.
        target.transform.localScale = new Vector3(0, 0, 0);

        TweenScale tween = target.AddComponent<TweenScale>();
        tween.ResetToBeginning();
        tween.from = new Vector3(0, 0, 0);
        tween.to = new Vector3(1, 1, 1);
        tween.method = UITweener.Method.BounceIn;
        tween.duration = 0.45f;
        tween.delay = 0.1f;

        target.SetActive(true);
    }
    //=========================================================
    //  아이콘 개방 시간
    //=========================================================
    private IEnumerator IOpenTime(GameObject target, int lastStage)
    {
        // Leaves the stage selection a second, then unlocks big icons, then half a second later
        // opens the next group's icon.
        yield return new WaitForSeconds(1f);
        StartCoroutine(BigLockOpen(lastStage));
        yield return new WaitForSeconds(0.5f);
        OnEventSmallIconClick(target);
    }
    //=========================================================
    //  도전 모드 스몰 슬롯 클릭
    //=========================================================
    public void OnEventChallengeSmallIconClick(GameObject target)
    {
        // A click on the already open challenge icon sends the camera to MyMission and clears all
        // lobby windows instead of changing the selection.
        if (ChallengeTarget == target)
        {
            CamTouch.SetCam(MyMission.transform.localPosition, MyMission.transform.position, false);
            LobbyManager.Instance.WindowAllClear();
            return;
        }
        else if(ChallengeTarget != null)
        {
            ChallengeTarget.transform.Find("challenge").gameObject.SetActive(false);
        }

        ChallengeTarget = target;
        Transform Info = target.transform.Find("challenge");
        Info.gameObject.SetActive(true);
    }
    //=========================================================
    //  서바이버 모드 스몰 슬롯 클릭
    //=========================================================
    public void OnEventRaidSmallIconClick(GameObject target)
    {
        // The icon's name is the raid stage number passed to LobbyManager. The camera then moves
        // onto this icon.
        int num = int.Parse(target.name);
        LobbyManager.Instance.SetSelectStage("Raid", num);
        Transform targetTransform = target.transform;
        CamTouch.TargetMove(ref targetTransform);
    }
    //=========================================================
    //  스테이지 스몰 슬롯 클릭
    //=========================================================
    public void OnEventStageIconClick(GameObject target)
    {
        // Locked stages ignore clicks and leave the current selection as it is.
        if (LobbyFunctions.FindChildObject(target, "lock").activeSelf)
            return;

        int index = int.Parse(target.name);
        LobbyManager.Instance.SetSelectStage("Stage", index);
        
        if (CurSelection != null)
        {
            CurSelection.SetActive(false);
        }

        GameObject Selection = LobbyFunctions.FindChildObject(target, "selection");
        Selection.SetActive(true);
		// The chosen marker is tinted opaque red and the previous one was hidden above, so only
		// one marker shows.
		Selection.GetComponent<UISprite>().color = new Color( 1f, 0f, 0f, 1f );
        CurSelection = Selection;
    }
	//=========================================================
	//  미션 완료 후 스몰 락 오픈 
	//=========================================================
	public void MainSmallLockOpen()
	{
            GameObject SmallView = null;
            GameObject LocView = null;

            // Searches this object's own hierarchy, not CurrentWorld, for Small and then Actor.
            SmallView = LobbyFunctions.FindChildObject(this.gameObject, "Small");
            SmallView = LobbyFunctions.FindChildObject(SmallView, "Actor");

            // Walks groups 0 through LastBigIndex, skipping indices past the child count, and
            // unlocks each group's prefSicon_8 icon.
            for (int n = 0; n < (LastBigIndex + 1); n++)
            {
                if (n < SmallView.transform.childCount)
                {
                    LocView = LobbyFunctions.FindChildObject(SmallView.transform.GetChild(n).gameObject, "prefSicon_8");
                    LobbyFunctions.FindChildObject(LocView, "lock").SetActive(false);
                }

            }
            SmallView = null;
            LocView = null;
	}
    //=========================================================
    //  스몰 슬롯 클릭
    //=========================================================
    public void OnEventSmallIconClick(GameObject target)
    {
        // Clicking the open small icon again closes it. The selection is hidden, windows are
        // cleared, the stage list is hidden, the camera goes back to MyMission and SmallTarget
        // becomes null.
        if (SmallTarget == target)
        {
			if(CurSelection != null)
				CurSelection.SetActive(false);
			
            LobbyManager.Instance.WindowAllClear();
            SmallTarget.transform.Find("stage").gameObject.SetActive(false);
            CamTouch.SetCam(MyMission.transform.localPosition, MyMission.transform.position, false);
            SmallTarget = null;

            return;
        }
        else if (SmallTarget != null)
        {
            SmallTarget.transform.Find("stage").gameObject.SetActive(false);
        }


        SmallTarget = target;
        Transform Info = target.transform.Find("stage");
        Info.gameObject.SetActive(true);

        // Uses the same unlock rule as SmallLockOpen. For example, MissionMain 13 in group "2"
        // gives MissionCountValue 5: stages 0-4 are cleared, stage 5 opens and "6" is stored as
        // the one-based SmallIconValue.
        int LastMission  = Server.UserData.User.MissionMain;
        int MissionCount = int.Parse(((target.transform.parent).name)) * 8;
        int MissionsLeft = MissionCount - LastMission;
        int MissionCountValue = 0;

        if ( LastMission >= MissionCount )
        {
            for (int n = 0; n < Info.childCount; n++)
            {
                Info.GetChild(n).GetChild(0).Find("lock").gameObject.SetActive(false);
            }
        }
        else
        {
            if ( MissionsLeft <= 8 )
            {
                MissionCountValue = 8 - MissionsLeft;

                for (int n = 0; n < MissionCountValue; n++)
                {
                    Info.GetChild(n).GetChild(0).Find("lock").gameObject.SetActive(false);
                    Info.GetChild(n).GetChild(0).Find("selection").gameObject.SetActive(false);
                }
              
                // Unlocks the lock of the small icon that owns this stage list.
                LobbyFunctions.FindChildObject(((Info.parent).gameObject), "lock").SetActive(false);

                SmallIconValue = (MissionCountValue + 1).ToString();


                Info.GetChild(MissionCountValue).GetChild(0).Find("lock").gameObject.SetActive(false);
                SmallIconSelection(Info.GetChild(MissionCountValue).GetChild(0).Find("selection").gameObject);
                // Selects the current stage as if it were clicked, which reports it to
                // LobbyManager.
                OnEventStageIconClick(Info.GetChild(MissionCountValue).gameObject);
            }
        }

        // Set on every path, including groups that are fully passed or still locked.
        BigIconValue = (target.transform.parent).name;
    }
    //=========================================================
    //  큰 슬롯 클릭
    //=========================================================
    public void OnEventBigIconClick(GameObject target)
    {
        // The parent's name picks the mode: "Actor" for the mission map, "Raid" for raid icons. A
        // click under any other parent is ignored.
        if ((target.transform.parent).name == "Actor")
        {
            MyMission     = target;
            BigIconValue  = target.name;
            // Opens the small icon with the same group number, then moves the camera onto the big
            // icon.
            OnEventSmallIconClick(CurrentWorld.transform.Find("Small/Actor/" + (target.name) + "/prefSicon_8").gameObject);
             CamTouch.SetCam(target.transform.localPosition, target.transform.position, true);
        }
        else if ((target.transform.parent).name == "Raid")
        {
            MyMission     = target;
            BigIconValue  = target.name;
            OnEventRaidSmallIconClick(target);
        }
    }
    //=========================================================
    //  맵 개방
    //=========================================================
	public virtual void StageLockOpen(int stage)
	{
		// The coroutine runs to its first wait before SmallLockOpen runs. When no new group
		// opened, the big icons are already unlocked by then.
		StartCoroutine(BigLockOpen(stage));
        SmallLockOpen(stage);
	}

	protected virtual void Setting()
	{
		// Only the first world is used. The small panel starts hidden and the big and money panels
		// start shown.
		CurrentWorld		= WorldList[0];
        CurrentView.small	= CurrentWorld.transform.FindChild("Small").GetComponent<UIPanel>();
		CurrentView.big		= CurrentWorld.transform.FindChild("Big").GetComponent<UIPanel>();
		CurrentView.light	= CurrentWorld.transform.FindChild("LightMap").GetComponent<UIPanel>();
		CurrentView.money 	= transform.Find("main/GameMoney").GetComponent<UIPanel>();
		CurrentView.alphaSmall = 0f;
		CurrentView.alphaBig = 1f;
		CurrentView.alphaMoney = 1f;
	}
}
