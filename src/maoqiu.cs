/*
 * Moves the object back and forth along world x, reversing speed every moveTime seconds. On
 * hitting a bubble it turns the bubble's child 2 on and child 0 off, then destroys itself.
 */
using UnityEngine;

public class maoqiu : MonoBehaviour
{
    public float speed;
    public float moveTime;
    private float currentTime;
    // Start is called before the first frame update
    void Start()
    {
        currentTime = moveTime;
    }

    // Update is called once per frame
    void Update()
    {
        if (currentTime > 0.0f)
        {
            currentTime -= Time.deltaTime;
        }
        // When moveTime is 0 or less this is true every frame, so speed flips each frame.
        if (currentTime <= 0.0f)
        {
            speed = -speed;
            currentTime = moveTime;
        }
        transform.Translate(new Vector3(speed * Time.deltaTime, 0, 0), Space.World);

    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "bubble")
        {
            other.transform.GetChild(2).gameObject.SetActive(true);
            other.transform.GetChild(0).gameObject.SetActive(false);
            Destroy(gameObject);
        }
    }
}
