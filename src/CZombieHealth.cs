/*
 * A floating health bar that tracks a zombie's head and faces the player position captured at
 * start. SetHealth resizes the bar to a percentage of its original width, shows it, and hides it
 * again two seconds after the last hit.
 */
using UnityEngine;

public class CZombieHealth : MonoBehaviour
{

    #region Member variable.
    protected Transform HeadFrom;
    protected Transform hpTexture;
    protected Transform MyTransform;
    protected Vector3 PlayerPos;
    protected Vector3 RelativePos;

    private tk2dSlicedSprite HpSprite;
    private tk2dSprite HpBGSprite;
    private Vector2 Dimensions;
    private int Gauge;
    private Quaternion Rotation;
    private bool bEnable;
    private Vector3 OffsetPos;
    #endregion

    public float YPosOffset;

    private void Awake()
    {
    }

    private void Start()
    {
        // The null check lets SetAttach call Start before Unity does, while still running the
        // lookups only once.
        if (MyTransform == null)
        {
            MyTransform = transform;
            HpSprite = transform.FindChild("hp").GetComponent<tk2dSlicedSprite>();
            HpBGSprite = transform.FindChild("bg").GetComponent<tk2dSprite>();
            Dimensions = HpSprite.dimensions;
            PlayerPos = GameObject.Find("player").transform.position;
        }
    }


    public void SetAttach(Transform tr, Transform head)
    {
        Start();

        HeadFrom = head;

        MyTransform.localPosition = new Vector3(0, 0, 0);
        MyTransform.localRotation = Quaternion.identity;
        MyTransform.localScale = new Vector3(1, 1, 1);
        HpSprite.GetComponent<Renderer>().enabled = false;
        HpBGSprite.GetComponent<Renderer>().enabled = false;
    }


    private void TimeDisable()
    {
        HpSprite.GetComponent<Renderer>().enabled = false;
        HpBGSprite.GetComponent<Renderer>().enabled = false;
    }


    public void Init()
    {
        HpSprite.dimensions = Dimensions;
    }

    public void SetHealth(float percent)
    {
        // Width scales linearly and is truncated, so an original width of 200 at 37.5 percent
        // gives 75. A result of zero or less hides the bar at once.
        Gauge = (int)((Dimensions.x / 100) * percent);

        if (Gauge <= 0)
        {
            HpSprite.dimensions = new Vector2(0f, Dimensions.y);
            TimeDisable();
            return;
        }

        HpSprite.dimensions = new Vector2(Gauge, Dimensions.y);
        HpSprite.GetComponent<Renderer>().enabled = true;
        HpBGSprite.GetComponent<Renderer>().enabled = true;

        // CancelInvoke clears every pending invoke on this component, so each hit restarts the
        // two-second hide timer.
        CancelInvoke();
        Invoke("TimeDisable", 2f);
    }

    private void FixedUpdate()
    {
        if (HeadFrom != null)
        {
            OffsetPos = HeadFrom.position;

        }
        else
            MyTransform.position += new Vector3(0f, 1f, 0f);

        RelativePos = PlayerPos - MyTransform.position;
        Rotation = Quaternion.LookRotation(RelativePos);
        // When a head is being followed, the bar sits YPosOffset below the head's position.
        OffsetPos.y -= YPosOffset;
        MyTransform.position = OffsetPos;
        MyTransform.rotation = Rotation;
    }

}
