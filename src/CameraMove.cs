/*
 * Pans the orbit target across the ground from the movement axes and keeps it inside a box around
 * its starting point. With the default limits x stays between 40 below and 10 above the start, and
 * z between 10 below and 20 above.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour
{
    public float speed = 15;
    public Transform target;
    public float maxHRMove = 10;
    public float maxHLMove = 40;
    public float maxVUMove = 20;
    public float maxVDMove = 10;

    Transform transform;
    Vector3 startPosition;
    float h;
    float v;

    Vector3 tempPosition;

    private void Awake()
    {
        transform = GetComponent<Transform>();
        // The box is measured from this position, which is taken once in Awake and not updated
        // afterwards.
        startPosition = target.position;
    }

    void Update()
    {
        h = CnControls.CnInputManager.GetAxis("Horizontal");
        v = CnControls.CnInputManager.GetAxis("Vertical");

        // Movement follows the target's own axes, which CameraOrbit keeps at the camera's yaw, so
        // panning is relative to the view. With h at 1, speed 15 and a 0.02 s frame, the target
        // moves 0.3 units.
        target.position += target.right * h * Time.deltaTime * speed;
        target.position += target.forward * v * Time.deltaTime * speed;

        // Each axis is clamped on a copy, and the copy is written back once.
        tempPosition = target.position;

        if (target.position.x > startPosition.x + maxHRMove)
        {
            tempPosition.x = startPosition.x + maxHRMove;
        }

        if (target.position.x < startPosition.x - maxHLMove)
        {
            tempPosition.x = startPosition.x - maxHLMove;
        }

        if (target.position.z > startPosition.z + maxVUMove)
        {
            tempPosition.z = startPosition.z + maxVUMove;
        }

        if (target.position.z < startPosition.z - maxVDMove)
        {
            tempPosition.z = startPosition.z - maxVDMove;
        }

        target.position = tempPosition;
    }
}
