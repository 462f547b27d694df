/*
 * In Auto mode the camera eases its viewport toward AUTO_VIEWPORT, spins m_Center, and moves its
 * own position back and forth between fixed height and depth bounds. In Manual mode it only eases
 * the viewport back to MANUAL_VIEWPORT. Every frame ends by aiming at m_Center, and Escape quits.
 * SwicthButton flips the mode and toggles SlideToRotate and Zoom together. Start disables both, so
 * they are on in Manual only when the state starts as Auto.
 */
using UnityEngine;

public class ShowRoomCamera : MonoBehaviour
{

    public Transform m_Center;
    public Transform m_StopWayPoint;
    public enum ECameraState
    {
        Auto = 0,
        Manual
    };
    public ECameraState m_CameraState;
    public enum EMoveDirection
    {
        MoveUp = 0,
        MoveDown
    };
    public enum EZoom
    {
        ZoomIn = 0,
        ZoomOut
    };
    public EMoveDirection m_CameraMove;
    public EZoom m_CameraZoom;
    /// <summary>
    /// Passed to Rotate as degrees per frame without Time.deltaTime, so the spin rate follows the
    /// frame rate.
    /// </summary>
    public float m_fRotateSpeed = 0.005f;
    public float m_fMoveSpeed = 0.005f;

    public float m_fSlideSpeed = 25;

    /// <summary>
    /// These are the target rects the viewport eases toward in each mode, in normalized screen
    /// units.
    /// </summary>
    public Rect AUTO_VIEWPORT = new Rect(0, 0, 2, 1);
    public Rect MANUAL_VIEWPORT = new Rect(0, 0, 1, 1);

    Vector2 moveDistance = new Vector2();
    void Start() {
        transform.GetComponent<SlideToRotate>().enabled = false;
        transform.GetComponent<Zoom>().enabled = false;
        Input.multiTouchEnabled = true;
    }

    void Update()
    {
        if (m_CameraState == ECameraState.Auto)
        {
            CameraAuto();
        }


        if (m_CameraState == ECameraState.Manual)
        {
            CameraManual();
        }
        transform.LookAt(m_Center);
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }

    
    }
   
    void CameraAuto()
    {
        // viewport
        if (transform.camera.rect != AUTO_VIEWPORT)
        {
            // A factor of 0.1 closes 10% of the remaining gap each frame, so width 1 toward 2 goes
            // 1.1, 1.19 and so on. The != check keeps this running until the float values match.
            Rect viewport = transform.camera.rect;
            viewport.width = Mathf.Lerp(transform.camera.rect.width, AUTO_VIEWPORT.width, 0.1f);
            viewport.height = Mathf.Lerp(transform.camera.rect.height, AUTO_VIEWPORT.height, 0.1f);
            transform.camera.rect = viewport;
        }

        m_Center.Rotate(m_Center.up, m_fRotateSpeed);
        switch (m_CameraMove)
        {
            case EMoveDirection.MoveUp:
                // The camera moves 0.08 units per second. Flipping direction above 2.5 and below
                // 0.5 makes the height swing between those bounds, overshooting by at most one
                // frame's step.
                gameObject.transform.position += Vector3.up * 0.08f * Time.deltaTime;
                if (gameObject.transform.position.y > 2.5f)
                {
                    m_CameraMove = EMoveDirection.MoveDown;
                }
                break;
            case EMoveDirection.MoveDown:
                gameObject.transform.position -= Vector3.up * 0.08f * Time.deltaTime;
                if (gameObject.transform.position.y < 0.5f)
                {
                    m_CameraMove = EMoveDirection.MoveUp;
                }
                break;
        }
        switch (m_CameraZoom)
        {
            case EZoom.ZoomOut:
                // The world z swings between roughly -6 and -5: ZoomOut moves toward -z until z
                // drops below -6, then ZoomIn moves back until z passes -5.
                gameObject.transform.position -= Vector3.forward * 0.08f * Time.deltaTime;
                if (gameObject.transform.position.z < -6f)
                {
                    m_CameraZoom = EZoom.ZoomIn;
                }
                break;
            case EZoom.ZoomIn:
                gameObject.transform.position += Vector3.forward * 0.08f * Time.deltaTime;
                if (gameObject.transform.position.z > -5f)
                {
                    m_CameraZoom = EZoom.ZoomOut;
                }
                break;
        }
    }

    void CameraManual()
    {
        if (transform.camera.rect != MANUAL_VIEWPORT)
        {
            Rect viewport = transform.camera.rect;
            viewport.width = Mathf.Lerp(transform.camera.rect.width, MANUAL_VIEWPORT.width, 0.1f);
            viewport.height = Mathf.Lerp(transform.camera.rect.height, MANUAL_VIEWPORT.height, 0.1f);
            transform.camera.rect = viewport;
        }
    }

    public void SwicthButton()
    {
        transform.GetComponent<SlideToRotate>().enabled = !transform.GetComponent<SlideToRotate>().enabled;
        transform.GetComponent<Zoom>().enabled = !transform.GetComponent<Zoom>().enabled;
        if (m_CameraState == ECameraState.Auto)
        {
            m_CameraState = ECameraState.Manual;
        }
        else
        {
            m_CameraState = ECameraState.Auto;
        }

    }
}
