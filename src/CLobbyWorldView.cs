/*
 * Lobby world map view reached through Instance, which finds the scene's object lazily with
 * FindObjectOfType. Awake assigns MapCamera and CamTouch from the child "Camera" before Setting
 * runs, because the base class's click and unlock code uses them. Setting also turns on the gift
 * coins already flagged ready. Each frame, Update cross-fades the big, small and money panels by
 * the camera's orthographic size.
 */
using UnityEngine;


public class CLobbyWorldView : CLobbyWorldMapViewBase
{
	private	GameObject				Money;
    private GameObject              Cash;
	private	static CLobbyWorldView	instance			= null;
	public	static CLobbyWorldView	Instance
	{
		get
		{
			// The result is cached once found. While none exists, the lookup repeats on each
			// access and returns null.
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(CLobbyWorldView)) as CLobbyWorldView;
			}
			return instance;
		}
	}

	void Awake()
	{
		MapCamera = transform.FindChild("Camera").GetComponent<Camera>();
		CamTouch  = MapCamera.GetComponent<CLobbyCameraTouch>();
		Setting();
	}

	void Start()
	{
	}
	//=========================================================
	//  Setting
	//=========================================================
	protected override void Setting()
	{
		base.Setting();
		Money = LobbyFunctions.FindChildObject(this.gameObject, "Money");
        Cash = LobbyFunctions.FindChildObject(this.gameObject, "Cash");
		GiftCoinMake();
	}
	
	//=========================================================
	//  맵을 보고 있는 상태면서 미션중 클리어 -> 오픈 
	//=========================================================
	public override void StageLockOpen(int stage)
	{
		base.StageLockOpen(stage);
	}

	void Update()
	{
		// At size 2 or more, big icons and money fade in and small icons fade out at 5 per second,
		// so a full fade takes 0.2 s. Between 1 and 2 this reverses, and below 1 the alphas hold.
		if (MapCamera.orthographicSize >= 2f)
		{
			CurrentView.alphaBig += 5f * Time.deltaTime;
			CurrentView.alphaBig = Mathf.Clamp(CurrentView.alphaBig, 0f, 1f);

			CurrentView.alphaMoney += 5f * Time.deltaTime;
			CurrentView.alphaMoney = Mathf.Clamp(CurrentView.alphaMoney, 0f, 1f);

			CurrentView.alphaSmall -= 5f * Time.deltaTime;
			CurrentView.alphaSmall = Mathf.Clamp(CurrentView.alphaSmall, 0f, 1f);
		}
		else if (MapCamera.orthographicSize >= 1f)
		{
			CurrentView.alphaBig -= 5f * Time.deltaTime;
			CurrentView.alphaBig = Mathf.Clamp(CurrentView.alphaBig, 0f, 1f);

			CurrentView.alphaSmall += 5f * Time.deltaTime;
			CurrentView.alphaSmall = Mathf.Clamp(CurrentView.alphaSmall, 0f, 1f);

			CurrentView.alphaMoney -= 5f * Time.deltaTime;
			CurrentView.alphaMoney = Mathf.Clamp(CurrentView.alphaMoney, 0f, 1f);
		}
		// Applied every frame, even when neither branch ran.
		CurrentView.small.alpha = CurrentView.alphaSmall;
		CurrentView.big.alpha = CurrentView.alphaBig;
		CurrentView.money.alpha = CurrentView.alphaMoney;
	}
	//=========================================================
	//  자신의 맵 바로 찾기
	//=========================================================
	public void MyMissionSearch()
	{
		// MyMission must first be set by a big-icon click.
		CamTouch.SetCam(MyMission.transform.localPosition, MyMission.transform.position, true);
	}
    //=========================================================
    //  Gift Coin 만들기
    //=========================================================
    public void GiftCoinMake()
    {
        // Flag i maps to child i of GameMoney. A false flag leaves that child as it is.
        int GiftCheckSize = CoolTimeManager.Instance.GiftCoinCompleteCheck.Length;
        GameObject goGameMoney = LobbyFunctions.FindChildObject(gameObject, "GameMoney");

        for(int i=0; i<GiftCheckSize; ++i)
        {
            if(CoolTimeManager.Instance.GiftCoinCompleteCheck[i])
            {
                goGameMoney.transform.GetChild(i).gameObject.SetActive(true);
            }
        }
    }
}
