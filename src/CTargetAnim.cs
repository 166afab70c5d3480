/*
 * Draws a four-armed crosshair that turns red while the player camera points at a monster and
 * spreads open as the gun fires. Start caches the arm containers T, B, L and R, the sprites inside
 * them and their starting local positions, then starts a per-frame coroutine that raycasts along
 * the camera's forward axis and recolours all four sprites. Range places the containers at the
 * current gun's Range from the centre and puts the inner sprites back at their cached offsets.
 * ShotTartetWiden and ShotTartetRevert then push the inner sprites outward or pull them back per
 * call, scaled by frame time. Range and DoEnable need Start to have run; the widen and revert
 * methods return early until it has.
 */
using UnityEngine;
using System.Collections;

public class CTargetAnim : MonoBehaviour {

	float Length;
	float Offset;

    Vector3 LocPos;

    Transform MyTransform;
    CGameManagerBase GameMgr;

    Transform TopTransform;
    Transform BottomTransform;
    Transform LeftTransform;
    Transform RightTransform;

    float Weight;
    float Revert;

    Vector3 TrTopBase;
    Vector3 TrBottomBase;
    Vector3 TrLeftBase;
    Vector3 TrRightBase;

    Vector3 TrTop;
    Vector3 TrBottom;
    Vector3 TrLeft;
    Vector3 TrRight;

    tk2dSprite TopSprite;
    tk2dSprite BottomSprite;
    tk2dSprite LeftSprite;
    tk2dSprite RightSprite;

    Color TopColor;
    Color BottomColor;
    Color LeftColor;
    Color RightColor;

    Color ColorType;

    float CurRange;
    float CurRate;

    Camera PlayerCam;
    int Layermask;

    RaycastHit Hit;
    int Layer;

	void Start () 
    {
        LocPos = transform.localPosition;

        MyTransform = this.transform;
        GameMgr = GameObject.Find("World").GetComponent<CGameManagerBase>();
        PlayerCam = GameMgr.AttachBase.PlayerCamera.GetComponent<Camera>();

        TopTransform = MyTransform.FindChild("T/top");
        BottomTransform = MyTransform.FindChild("B/bottom");
        LeftTransform = MyTransform.FindChild("L/left");
        RightTransform = MyTransform.FindChild("R/right");

        TopSprite = MyTransform.FindChild("T/top").GetComponent<tk2dSprite>();
        BottomSprite = MyTransform.FindChild("B/bottom").GetComponent<tk2dSprite>();
        LeftSprite = MyTransform.FindChild("L/left").GetComponent<tk2dSprite>();
        RightSprite = MyTransform.FindChild("R/right").GetComponent<tk2dSprite>();

        // Container positions are kept so Range can replace only the coordinate along each arm's
        // axis and keep the other two.
        TrTopBase = MyTransform.FindChild("T").localPosition;
        TrBottomBase = MyTransform.FindChild("B").localPosition;
        TrLeftBase = MyTransform.FindChild("L").localPosition;
        TrRightBase = MyTransform.FindChild("R").localPosition;

        // Offsets of the sprites inside their containers, used by Range to undo any widening.
        TrTop = TopTransform.localPosition;
        TrBottom = BottomTransform.localPosition;
        TrLeft = LeftTransform.localPosition;
        TrRight = RightTransform.localPosition;
        
        Length = 20f;

        ColorType = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        BottomColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        LeftColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        RightColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        // Every layer bit is set except the ZombieDeath layer, so the aim ray passes through dead
        // zombies and reports whatever lies behind them.
        Layermask = ~((1 << LayerMask.NameToLayer("ZombieDeath")));


       // The coroutine runs once per frame for as long as this component is active.
       StartCoroutine("TargetPoint");
    }

    IEnumerator TargetPoint()
    {
        Vector3 direction = PlayerCam.transform.TransformDirection(0.0f, 0.0f, 1.0f);
        Vector3 pos = PlayerCam.transform.position;
        while (true)
        {

            // Recomputed on each pass so the ray follows the camera as it moves and turns.
            direction = PlayerCam.transform.TransformDirection(0.0f, 0.0f, 1.0f);
            pos = PlayerCam.transform.position;
            if (Physics.Raycast(pos, direction, out Hit, 10000f, Layermask))
            {
                Layer = Hit.collider.gameObject.layer;
                // Only the MONSTER layer turns the sprites red; alpha stays at the 1 set in Start.
                if (Layer == (int)(E_COMMONLAYER.MONSTER))
                {
                    ColorType.r = 1.0f;
                    ColorType.g = 0.0f;
                    ColorType.b = 0.0f;

                    TopSprite.color = ColorType;
                    BottomSprite.color = ColorType;
                    LeftSprite.color = ColorType;
                    RightSprite.color = ColorType;
                }
                else
                {
                    ColorType.r = 1.0f;
                    ColorType.g = 1.0f;
                    ColorType.b = 1.0f;

                    TopSprite.color = ColorType;
                    BottomSprite.color = ColorType;
                    LeftSprite.color = ColorType;
                    RightSprite.color = ColorType;
                }
            }
            else
            {
                ColorType.r = 1.0f;
                ColorType.g = 1.0f;
                ColorType.b = 1.0f;

                TopSprite.color = ColorType;
                BottomSprite.color = ColorType;
                LeftSprite.color = ColorType;
                RightSprite.color = ColorType;
            }
            yield return null;
        }
    }

    /// <summary>
    /// Shows or hides every direct child, then lays the arms out again for the gun that is
    /// currently equipped.
    /// </summary>
    public void DoEnable(bool enable)
    {
        for (int i = 0; i < this.transform.childCount; ++i)
            this.transform.GetChild(i).gameObject.SetActive(enable);

        Range();
    }


    /// <summary>
    /// With a gun Range of 30, T sits at y=30, B at y=-30, L at x=-30 and R at x=30, each keeping
    /// its other base coordinates.
    /// </summary>
    public void Range()
    {
        MyTransform.FindChild("T").localPosition = 
            new Vector3(TrTopBase.x,  GameMgr.GunData().Range, TrTopBase.z);

        MyTransform.FindChild("B").localPosition = 
            new Vector3(TrBottomBase.x, -GameMgr.GunData().Range, TrBottomBase.z);
        
        MyTransform.FindChild("L").localPosition =
            new Vector3(-GameMgr.GunData().Range, TrLeftBase.y, TrLeftBase.z);

        MyTransform.FindChild("R").localPosition =
            new Vector3(GameMgr.GunData().Range, TrRightBase.y, TrRightBase.z);
        
        TopTransform.localPosition = TrTop;
        BottomTransform.localPosition = TrBottom;
        LeftTransform.localPosition = TrLeft;
        RightTransform.localPosition = TrRight;
    }

	/// <summary>
	/// Runs once per call, so it must be called every frame for as long as the spread should grow.
	/// With Weight 0.5 and Power 2 the speed is 100 units per second, so at a deltaTime of 0.02
	/// each sprite moves 2 units. The sprite's offset inside its container is capped at Range, so
	/// an arm can end up as far as twice Range from the centre. When the cap is reached the
	/// position is replaced outright, which also sets the other two coordinates to zero.
	/// </summary>
	public void ShotTartetWiden(float duration)
	{
        if (GameMgr == null)
            return;
        Weight = GameMgr.GunData().Weight * GameMgr.GunData().Power * 100;
        Length = GameMgr.GunData().Range;

        TopTransform.localPosition += Vector3.up * Weight * Time.deltaTime;
        if (TopTransform.localPosition.y >= Length)
            TopTransform.localPosition = new Vector3(0,Length,0);

        BottomTransform.localPosition += Vector3.down * Weight * Time.deltaTime;
        if (BottomTransform.localPosition.y <= -Length)
            BottomTransform.localPosition = new Vector3(0,-Length,0);

        LeftTransform.localPosition += Vector3.left * Weight * Time.deltaTime;
        if (LeftTransform.localPosition.x <= -Length)
            LeftTransform.localPosition = new Vector3(-Length,0,0);

        RightTransform.localPosition += Vector3.right * Weight * Time.deltaTime;
        if (RightTransform.localPosition.x >= Length)
            RightTransform.localPosition = new Vector3(Length, 0, 0);
	}

	/// <summary>
	/// Pulls the sprites back at gun Level × 15 units per second; for example, Level 2 gives 30.
	/// Each sprite stops at its container's origin, Vector3.zero, rather than at the offset it had
	/// in Start.
	/// </summary>
	public void ShotTartetRevert(float duration)
	{
        if (GameMgr == null)
            return;
        Revert = GameMgr.GunData().Level * 15f;

        TopTransform.localPosition -= Vector3.up * Revert * Time.deltaTime;
        if (TopTransform.localPosition.y <= 0)
            TopTransform.localPosition = Vector3.zero;

        // Subtracting the down vector moves the bottom sprite upward, toward zero; the left sprite
        // mirrors this on x.
        BottomTransform.localPosition -= Vector3.down * Revert * Time.deltaTime;
        if (BottomTransform.localPosition.y >= 0)
            BottomTransform.localPosition = Vector3.zero;

        LeftTransform.localPosition -= Vector3.left * Revert * Time.deltaTime;
        if (LeftTransform.localPosition.x >= 0)
            LeftTransform.localPosition = Vector3.zero;

        RightTransform.localPosition -= Vector3.right * Revert * Time.deltaTime;
        if (RightTransform.localPosition.x <= 0)
			RightTransform.localPosition = Vector3.zero;
	}

}
