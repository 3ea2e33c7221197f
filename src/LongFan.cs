using UnityEngine;
public class LongFan : MonoBehaviour
{
    public GameObject objectBTransform;
    private Transform fan;
    public float minDistanceThreshold = 1.0f;
    public float forceMagnitude = 10f;
    private Rigidbody2D rb;
    /// <summary>
    /// Static, so one button switches every LongFan together. Each instance clears it in Start.
    /// </summary>
    public static bool isOn;
    public float angle;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();

        isOn = false;
        objectBTransform = GameObject.Find("LongFan");
        fan = objectBTransform.transform;
    }

    // FixedUpdate runs once per physics step, so the push does not grow with the frame rate
    void FixedUpdate()
    {
        if (isOn)
        {
            Vector2 fanPosition = fan.position;
            float angleInRad = angle * Mathf.Deg2Rad;
            Vector2 lineDirection = new Vector2(Mathf.Cos(angleInRad), Mathf.Sin(angleInRad));
            Vector2 toPoint = (Vector2)transform.position - fanPosition;
            Vector2 perpendicular = new Vector2(-lineDirection.y, lineDirection.x);
            // The dot with the normal is the sideways distance from the fan's axis. For angle 90
            // the push is straight up and only the x offset counts. Objects behind the fan pass as
            // well.
            if (Mathf.Abs(Vector2.Dot(toPoint, perpendicular.normalized)) < minDistanceThreshold)
            {
                rb.AddForce(lineDirection * forceMagnitude, ForceMode2D.Impulse);
            }
        }
    }
}
