using UnityEngine;
public class LongFan : MonoBehaviour
{
    public GameObject objectBTransform;
    private Transform objectB;
    public float minDistanceThreshold = 1.0f;
    public float forceMagnitude = 10f;
    private Rigidbody2D rb;
    /// <summary>
    /// Static, so one button switches every LongFan together. Each instance clears it in Start.
    /// </summary>
    public static bool asd;
    public float angle;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();

        asd = false;
        objectBTransform = GameObject.Find("LongFan");
        objectB = objectBTransform.transform;
    }

    // FixedUpdate runs once per physics step, so the push does not grow with the frame rate
    void FixedUpdate()
    {
        if (asd)
        {
            Vector2 a = objectB.position;
            float angleA = angle * Mathf.Deg2Rad;
            Vector2 directionA = new Vector2(Mathf.Cos(angleA), Mathf.Sin(angleA));
            Vector2 PosA = (Vector2)transform.position - a;
            Vector2 normalB = new Vector2(-directionA.y, directionA.x);
            // The dot with the normal is the sideways distance from the fan's axis. For angle 90
            // the push is straight up and only the x offset counts. Objects behind the fan pass as
            // well.
            if (Mathf.Abs(Vector2.Dot(PosA, normalB.normalized)) < minDistanceThreshold)
            {
                rb.AddForce(directionA * forceMagnitude, ForceMode2D.Impulse);
            }
        }
    }
}
