/*
 * Turns the Player's transform about z toward a target angle. In touch mode, OnTouchDown sets the
 * target from the touched screen point, and Update turns toward it while the touch is held. In
 * two-joystick mode, Update works out a new target each frame from the joystick delta, measured
 * relative to the current facing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(Player))]
public class WormUserInputController : MonoBehaviour
{
    private const string s_horizontal = "Horizontal";
    private const string s_vertical = "Vertical";
    [SerializeField]
    public float lookAtDelta = 90.0f;
    public float speedAngle = 1.0f;
    public float speed = 1.0f;

    public bool isTwoJoystick;
    public Joystick joystick;
    public Vector2 position;

    private Camera m_camera;
    private float horizontal;
    private float vertical;
    private Vector3 angles = new Vector3();
    float z = 0.0f;
    private bool isTouchDownState = false;

    private void Awake()
    {
        m_camera = Camera.main;
    }


    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if(isTouchDownState)
        {
            angles = this.transform.eulerAngles;
            // MoveTowardsAngle takes the shorter way around 360. With speedAngle 180 at 60 fps,
            // 350 moves toward 10 by 3 degrees a frame through 360.
            angles.z = Mathf.MoveTowardsAngle(angles.z, z, Time.deltaTime * speedAngle);
            this.transform.eulerAngles = angles;
        }

        if(isTwoJoystick && joystick.isMovingJoystick)
        {
            Vector3 pos = this.transform.position;

            // The aim point is one unit ahead along transform.up, shifted by the joystick delta.
            // Facing up with delta (1,0), the offset is (1,1), so atan2 gives 45° and z becomes
            // 135 when lookAtDelta is 90.
            Ray ray = new Ray(this.transform.position, this.transform.up);
            Vector3 currentTouchPositionInWorld = ray.GetPoint(1.0f);
            currentTouchPositionInWorld.x = currentTouchPositionInWorld.x + joystick.delta.x;
            currentTouchPositionInWorld.y = currentTouchPositionInWorld.y + (joystick.delta.y);

            float rotateZ = Mathf.Atan2(currentTouchPositionInWorld.y - pos.y, currentTouchPositionInWorld.x - pos.x) ;
            z = Mathf.Rad2Deg * rotateZ + lookAtDelta;
            angles = this.transform.eulerAngles;
            angles.z = Mathf.MoveTowardsAngle(angles.z, z, Time.deltaTime * speedAngle);
            this.transform.eulerAngles = angles;
        }
    }

    public void OnTouchDown(BaseEventData baseEventData)
    {
        if (!isTwoJoystick)
        {
            Vector3 currentPos = this.transform.position;
            Vector3 cameraPos = m_camera.transform.position;
            Vector2 touchPos = ((PointerEventData)baseEventData).position;
            // The depth passed is the camera-to-object y difference, which ScreenToWorldPoint uses
            // as the distance from the camera.
            Vector3 realWorldPoint = m_camera.ScreenToWorldPoint(new Vector3(touchPos.x, touchPos.y, cameraPos.y - currentPos.y));
            float rotateZ = Mathf.Atan2(realWorldPoint.y - currentPos.y, realWorldPoint.x - currentPos.x);
            z = Mathf.Rad2Deg * rotateZ + lookAtDelta;
            // The target is fixed at touch-down and does not follow a moving finger. Update keeps
            // turning toward it until OnTouchUp.
            isTouchDownState = true;
        }
    }

    public void OnTouchUp(BaseEventData baseEventData)
    {
        // In two-joystick mode touch events change nothing, because the joystick drives rotation.
        if (!isTwoJoystick)
        {
            isTouchDownState = false;
        }
    }
}
