/*
 * Orbits an orthographic camera around a target in response to drags and zooms it by pinching. Yaw
 * and pitch are kept in x and y. Each LateUpdate rebuilds the rotation from them, places the
 * camera distance units behind the target and heightKoef above it, and then gives the target the
 * same yaw with its pitch zeroed. CameraMove relies on that target orientation when it pans.
 */
using UnityEngine;

public class CameraOrbit : MonoBehaviour
{
    Camera curCam;
    public Transform target;
    public float distance = 10.0f;
    public float xSpeed = 250.0f;
    public float ySpeed = 120.0f;

    public float yMinLimit = -5f;
    public float yMaxLimit = 80f;

    public float heightKoef = 2f;

	public float curSize  = 15;
	
	public float minDist = 10;
	public float maxDist = 50f;
	
    private float x;
    private float y;

    Transform transform;

    Vector3 angles;

    Quaternion rotation;
    Vector3 position;

    public void Awake()
    {
        curCam = GetComponent<Camera>();
        transform = GetComponent<Transform>();

        x = angles.y;
        // Pitch starts heightKoef times 8 degrees above angles.x, which is 16 degrees more with
        // the default of 2.
        y = angles.x + heightKoef * 8;

        // Make the rigid body not change rotation
        if (GetComponent<Rigidbody>())
            GetComponent<Rigidbody>().freezeRotation = true;
    }

    private void Start()
    {
        y = ClampAngle(y, yMinLimit, yMaxLimit);

        rotation = Quaternion.Euler(y, x, 0);
        // Rotating (0, 0, -distance) sets the camera back along its view direction from the
        // target, 10 units by default, and it is then lifted by heightKoef.
        position = rotation * new Vector3(0.0f, 0.0f, -distance) + target.position + Vector3.up * heightKoef;

        curCam.orthographicSize = curSize;
        transform.rotation = rotation;
        transform.position = position;

        target.rotation = rotation;

        _tempV3Rot = target.localEulerAngles;
        _tempV3Rot.x = 0.0f;
        target.localEulerAngles = _tempV3Rot;
    }

    bool isFirstTap;
    float xAxis;
    float yAxis;

    Touch touchZero;
    Touch touchOne;

    Vector2 touchZeroPrevPos;
    Vector2 touchOnePrevPos;

    float prevTouchDeltaMag;
    float touchDeltaMag;
    float deltaMagnitudeDiff;

    Vector3 _tempV3Rot;

    void LateUpdate()
    {
        if (target)
        {
            rotation = transform.rotation;
            position = transform.position;

            if (Input.GetMouseButton(0))
            {
                // The first frame of a press only clears this flag, so the view starts turning one
                // frame after the press begins; releasing sets the flag again.
                if (isFirstTap)
                {
                    isFirstTap = false;
                }
                else if (Input.touchCount < 2)
                {                    
                        xAxis = Mathf.Clamp( CnControls.CnInputManager.GetAxis("HorizontalTouch"), -1, 1);
                        yAxis = Mathf.Clamp(CnControls.CnInputManager.GetAxis("VerticalTouch"), -1, 1);                   

                    // The 0.02 factor turns the clamped axis into degrees per frame, at most 250 x
                    // 0.02 = 5 degrees of yaw and 120 x 0.02 = 2.4 degrees of pitch.
                    x += xAxis * xSpeed * 0.02f;
                    y -= yAxis * ySpeed * 0.02f;

                    y = ClampAngle(y, yMinLimit, yMaxLimit);
                }
                else if (Input.touchCount == 2)
                {
                    touchZero = Input.GetTouch(0);
                    touchOne = Input.GetTouch(1);

                    touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
                    touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

                    prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
                    touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

                    // Fingers moving together give a positive difference, which raises curSize and
                    // zooms out; going from 200 to 180 pixels apart adds 10.
                    deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;

                    curSize += deltaMagnitudeDiff*0.5f;
                }

            }
            else
            {
                isFirstTap = true;
            }

            // The size is clamped every frame, with or without input, so it stays between minDist
            // and maxDist (10 and 50 by default).
            curSize = Mathf.Clamp(curSize, minDist, maxDist);
            rotation = Quaternion.Euler(y, x, 0);
            position = rotation * new Vector3(0.0f, 0.0f, -distance) + target.position + Vector3.up * heightKoef;

            curCam.orthographicSize = curSize;
            transform.rotation = rotation;
            transform.position = position;

            target.rotation = rotation;

            _tempV3Rot = target.localEulerAngles;
            _tempV3Rot.x = 0.0f;
            target.localEulerAngles = _tempV3Rot;
        }
    }

    private static float ClampAngle(float angle, float min, float max)
    {
        // The angle is wrapped by one turn before clamping, so 370 becomes 10, which lies inside
        // the default range of -5 to 80.
        if (angle < -360f)
            angle += 360f;
        if (angle > 360f)
            angle -= 360f;
        return Mathf.Clamp(angle, min, max);
    }
}
