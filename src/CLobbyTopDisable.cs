/*
 * Highlights parts of the lobby's top bar (level, cash, gold, stamina) by changing their NGUI
 * depths while toggling two overlay boxes on and off. Awake caches the widgets and their starting
 * depths. Each Set*Order call toggles the boxes through DoStats and then raises or restores chosen
 * depths. The two cancel-button methods use the shop button's visibility to decide whether to
 * apply or remove a highlight, and they swap the shop and back buttons. DoStats flips the boxes
 * rather than setting them, so enable and disable calls must alternate to keep the boxes in step.
 */
using UnityEngine;

public class CLobbyTopDisable : MonoBehaviour {

	public GameObject TopAnchor;

	private GameObject ShopBtn;
	private GameObject BackBtn;
	
	private UISprite TopDisableBox;
	private UISprite BottomDisableBox;
	
	private UISprite  LevelGaugeSprite;
	private UILabel   LevelText;
	
	private UILabel   CashLabel;
	private UISprite  CashImage;
	
	private UILabel   GoldLabel;
	private UISprite  GoldImage;
	
	private UILabel   StaminaLabel;
	private UISprite  StaminaImage;
	
	private int LevelDepth;
	private int LevelTextDepth;
	private int CashDepth;
	private int GoldDepth;
	private int StaminaDepth;

	private static CLobbyTopDisable _inst=null;

	/// <summary>
	/// Finds the first CLobbyTopDisable in the scene on first use and caches it; it returns null if
	/// none exists.
	/// </summary>
	public static CLobbyTopDisable instace{
		get {
			if(_inst==null)	{
				_inst = FindObjectOfType(typeof(CLobbyTopDisable)) as CLobbyTopDisable;
			}
			return _inst;
		}	
	}
	
	void Awake ()
	{
		TopDisableBox    = transform.Find("top").GetComponent<UISprite>();
		BottomDisableBox = transform.Find("bottom").GetComponent<UISprite>();
		ShopBtn = TopAnchor.transform.Find("Shop").gameObject;
		BackBtn = TopAnchor.transform.Find("BackBtn").gameObject;
		
		LevelGaugeSprite = TopAnchor.transform.Find("Profile/LevelProgress/gauge").GetComponent<UISprite>();
		 LevelText = TopAnchor.transform.Find("Profile/LevelProgress/Value").GetComponent<UILabel>();
		
		CashLabel  = TopAnchor.transform.Find("Cash/Value").GetComponent<UILabel>();
		CashImage  = TopAnchor.transform.Find("Cash/Cash").GetComponent<UISprite>();
		
		GoldLabel  = TopAnchor.transform.Find("Gold/Value").GetComponent<UILabel>();
		GoldImage  = TopAnchor.transform.Find("Gold/Gold").GetComponent<UISprite>();

		StaminaLabel  = TopAnchor.transform.Find("Stamina/Value").GetComponent<UILabel>();
		StaminaImage  = TopAnchor.transform.Find("Stamina/Stamina").GetComponent<UISprite>();

		// Only the labels' depths are saved; the currency images are restored to a fixed depth of
		// 1 instead.
		LevelDepth     = LevelGaugeSprite.depth;
		LevelTextDepth = LevelText.depth;
		CashDepth      = CashLabel.depth;
		GoldDepth      = GoldLabel.depth;
		StaminaDepth   = StaminaLabel.depth;
	}
		
	/// <summary>
	/// With disable true, restores every saved depth, puts the currency images back at 1 and hides
	/// both boxes; with the default false, it only inverts each box's active state.
	/// </summary>
	public void DoStats(bool disable = false)
	{
		if(disable)
		{
			LevelText.depth          = LevelTextDepth; 
			LevelGaugeSprite.depth   = LevelDepth;
			
			CashLabel.depth   = CashDepth;
			GoldLabel.depth   = GoldDepth;
			StaminaLabel.depth = StaminaDepth;
			
			CashImage.depth = 1;
			GoldImage.depth = 1;
			StaminaImage.depth = 1;

			TopDisableBox.gameObject.SetActive(false);
			BottomDisableBox.gameObject.SetActive(false);
		}
		else 
		{
			TopDisableBox.gameObject.SetActive(!TopDisableBox.gameObject.activeSelf);
			BottomDisableBox.gameObject.SetActive(!BottomDisableBox.gameObject.activeSelf);
		}
	}
	
	public void SetLevelOrder( bool enable  )
	{
		if(enable)
		{
			DoStats();
			// The text goes to 11, one above the gauge at 10; in the other methods, images go to
			// 6, under their labels at 10.
			LevelText.depth          = 11; 
			LevelGaugeSprite.depth   = 10;
		}
		else 
		{
			DoStats();
			LevelText.depth          = LevelTextDepth; 
			LevelGaugeSprite.depth   = LevelDepth;
		}
	}
	
	public void SetCashOrder( bool enable  )
	{
		if(enable)
		{
			DoStats();
			CashLabel.depth  = 10;
			CashImage.depth  = 6;
		}
		else 
		{
			DoStats();
			CashLabel.depth  = CashDepth;
			CashImage.depth  = 1;
		}
	}
	
	public void SetMoneyOrder( bool enable  )
	{
		if(enable)
		{
			DoStats();
			CashLabel.depth  = 10;
			CashImage.depth  = 6;
			GoldLabel.depth  = 10;
			GoldImage.depth  = 6;
		}
		else 
		{
			DoStats();
			CashLabel.depth  = CashDepth;
			GoldLabel.depth  = GoldDepth;
			CashImage.depth  = 1;
			GoldImage.depth  = 1;
		}
	}

	public void SetStaminaOrder( bool enable){
		if(enable)
		{
			DoStats();
			CashLabel.depth    = 10;
			StaminaLabel.depth = 10;
			CashImage.depth    = 6;
			StaminaImage.depth = 6;
		}
		else 
		{
			DoStats();
			CashLabel.depth    = CashDepth;
			StaminaLabel.depth = StaminaDepth;
			CashImage.depth    = 1;
			StaminaImage.depth = 1;
		}
	}
	
	public void SetCashAndMoneyCancelBtn(string currency)
	{
		// Shop button visible means apply the highlight and show the back button; hidden means
		// remove it. Strings other than "Cash" or "Money" still swap the buttons but leave depths
		// and boxes unchanged.
		if(ShopBtn.activeSelf)
		{
			if(currency == "Cash")
				SetCashOrder( true );	
			else if(currency == "Money")
				SetMoneyOrder(true);
			ShopBtn.SetActive(false);	
			BackBtn.SetActive(true);
		}
		else 
		{
			if(currency == "Cash")
				SetCashOrder( false );	
			else if(currency == "Money")
				SetMoneyOrder(false);
			ShopBtn.SetActive(true);		
			BackBtn.SetActive(false);
		}
	}
	
	public void SetShopCancelBtn()
	{
		if(ShopBtn.activeSelf)
		{
			// Same toggle as SetCashAndMoneyCancelBtn, but always with the cash and gold pair.
			SetMoneyOrder(true);
			ShopBtn.SetActive(false);	
			BackBtn.SetActive(true);
		}
		else 
		{
			SetMoneyOrder(false);
			ShopBtn.SetActive(true);		
			BackBtn.SetActive(false);
		}
	}
}
