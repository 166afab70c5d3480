/*
 * Turns drag input into a target rotation for the player's weapon transform and eases the weapon
 * toward that rotation each frame. Init must run first. It caches the World managers and the
 * weapon transform, adds a CJoystick covering the left half of the screen, subscribes to its drag
 * events and sets Enable; until then, Update returns at once. The joystick's OnDragging callback
 * updates Yaw and Pitch, while in the Windows editor EditorController reads mouse movement itself.
 * Only Android and the Windows editor are handled in Update.
 */
using UnityEngine;
using System;

public class CScreenController : MonoBehaviour
{
    #region 변수 정의.

    private Transform MyTransform;
    private Camera Cam;

    protected Vector3 ScreenSize;
    protected Vector3 BeginTouch;
    protected Vector3 TouchPos;
    protected Vector3 EndBeginTouch;
    protected Vector3 MovePos;
    protected Vector3 OffsetPos;
    CGameManagerBase Mgr;
    CBulletManager BulletMgr;
    Quaternion toRotation;
    bool Enable;
    float Pitch;
    float Yaw;
    float Left;
    float Right;
    float Up;
    float Down;

    CJoystick CamjoyStick;

    public float RecoilSpeed;

    /// <summary>
    /// Static, so every instance shares it. Init sets it to DragSensitivity + 0.5, so a sensitivity
    /// of 0.5 gives 1.0.
    /// </summary>
    public static float JoystickSpeed;
    private Transform TargetController;
    private Quaternion originalRotation;
    private Vector3 localEulerAngles;
    #endregion

    /// <summary>
    /// Sets the aim limits used by ClampAngle. Left and Up are the lower bounds; Right and Down are
    /// the upper ones.
    /// </summary>
    public void SetRect(float left, float right, float up, float down)
    {
        Left = left; Right = right; Up = up; Down = down;
    }

    public void Init()
    {
        // Uses integer division; for example, a width of 1081 gives 540.
        ScreenSize.x = Screen.width / 2;
        ScreenSize.y = Screen.height;
        MyTransform = transform;
        Mgr = GameObject.Find("World").GetComponent<CGameManagerBase>();
        BulletMgr = GameObject.Find("World").GetComponent<CBulletManager>();
        Enable = true;
        CamjoyStick = gameObject.AddComponent<CJoystick>();
        CamjoyStick.RectSize.xMin = 0;
        CamjoyStick.RectSize.xMax = Screen.width / 2;       
        Mgr = GameObject.Find("World").GetComponent<CGameManagerBase>();
        TargetController = GameObject.Find("attachPlayer/player/PlayerWeapon").transform;
        toRotation = TargetController.localRotation;
        CamjoyStick.onDraggingB += OnDraggingBegin;
        CamjoyStick.onDraggingE += OnDragging;
        RecoilSpeed = 15f;
        JoystickSpeed = ClientData.DragSensitivity + 0.5f;            
    }

    void Update()
    {
        if (!Enable)
        {
            return;
        }
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                AndroidController();
                break;            
            case RuntimePlatform.WindowsEditor:
                EditorController();
                break;
        }       
    }

    /// <summary>
    /// Checks the first bound as a ceiling and the second as a floor. Yaw passes Left and then
    /// Right, so with Left 30 and Right -30, 45 becomes 30 and -45 becomes -30.
    /// </summary>
    float ClampAngle(float angle, float right_down, float left_up)
    {
        if (angle >= right_down)
            return right_down;
        if (angle <= left_up)
            return left_up;
        return angle;
    }

    protected virtual void EditorController()
    {
        // Seeds both positions on the first frame, so the first offset is zero.
        if (BeginTouch == Vector3.zero)
        {
            BeginTouch = Input.mousePosition;
            EndBeginTouch = Input.mousePosition;
        }
        if (TargetController != null)
        {
            TargetController.localRotation = Quaternion.Slerp(TargetController.localRotation, toRotation, Time.deltaTime * RecoilSpeed);
        }
        BeginTouch = Input.mousePosition;
        OffsetPos = EndBeginTouch - BeginTouch;
        // Normalizing keeps only the drag direction, so each frame turns by 2.5 times 10 times
        // smoothDeltaTime however far the mouse moved.
        MovePos = Vector3.Normalize(OffsetPos) * 2.5f;
        Yaw += MovePos.x * 10 * Time.smoothDeltaTime;
        Yaw = ClampAngle(Yaw, Left, Right);
        Pitch -= MovePos.y * 10 * Time.smoothDeltaTime;
        Pitch = ClampAngle(Pitch, Up, Down);
        // The angles are negated here, while OnDragging uses them unnegated.
        toRotation = Quaternion.Euler(-Pitch, -Yaw, 0);
        EndBeginTouch = BeginTouch;
    }

    protected void AndroidController()
    {
        if (TargetController != null)
        {
            // Slerp by deltaTime times RecoilSpeed closes a fraction of the remaining gap each
            // frame; at 15 and 60 fps that is about a quarter.
            TargetController.localRotation = Quaternion.Slerp(TargetController.localRotation, toRotation, Time.deltaTime * RecoilSpeed);
        }
    }

    private void OnDraggingBegin()
    {
    }

    private void OnDragging(CJoystick.ConData data)
    {
        OffsetPos = data.prePosition - (data.position - data.deltaPosition);

        // RecoilSpeed is public; this sets it back to 15 when prePosition differs from position
        // minus deltaPosition by more than 10 units.
        if (OffsetPos.magnitude > 10)
        {
            RecoilSpeed = 15f;
        }

        // For example, JoystickSpeed 1, deltaPosition.x 4 and smoothDeltaTime 0.02 add 1.2 degrees
        // to Yaw.
        Yaw += data.deltaPosition.x * (15 * JoystickSpeed) * Time.smoothDeltaTime;
        Yaw = ClampAngle(Yaw, Left, Right);
        Pitch -= data.deltaPosition.y * (15 * JoystickSpeed) * Time.smoothDeltaTime;
        Pitch = ClampAngle(Pitch, Up, Down);
        toRotation = Quaternion.Euler(Pitch, Yaw, 0);
    }
}
