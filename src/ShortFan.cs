/*
 * While the static isOn flag is set, each physics step pushes this body along a line through the
 * object named ShortFan if the body is close enough to that line. The flag is shared by every
 * instance and is set by ShortFanButton. Only the sideways distance is checked, so bodies behind
 * the fan are pushed too.
 */
using UnityEngine;

public class ShortFan : MonoBehaviour
{
    public float minDistanceThreshold = 1f;
    public float forceMagnitude = 10f;
    public GameObject objectBTransform;
    private Transform fan;
    private Rigidbody2D rb;
    public static bool isOn;

    public float angle;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        isOn = false;

        
        objectBTransform = GameObject.Find("ShortFan");

        fan = objectBTransform.transform;

    }

    void FixedUpdate()
    {

        if (isOn)
        {
            Vector2 fanPosition = fan.position;

            float angleInRad = angle * Mathf.Deg2Rad;
            Vector2 lineDirection = new Vector2(Mathf.Cos(angleInRad), Mathf.Sin(angleInRad));

            Vector2 toPoint = (Vector2)transform.position - fanPosition;

            // With angle 90, the line points (0,1) and this normal is (-1,0). A body offset (0.5,
            // 3) from the fan is then 0.5 away and is pushed upward.
            Vector2 perpendicular = new Vector2(-lineDirection.y, lineDirection.x);

            // Pushes only while the object lies within minDistanceThreshold of the fan line. The
            // impulse is added every physics step, whatever the frame rate.
            if (Mathf.Abs(Vector2.Dot(toPoint, perpendicular.normalized)) < minDistanceThreshold)
            {
                rb.AddForce(lineDirection * forceMagnitude, ForceMode2D.Impulse);
            }
        }
    }
}
