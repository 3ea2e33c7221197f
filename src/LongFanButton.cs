using UnityEngine;

public class LongFanButton : MonoBehaviour
{
    public GameObject objectB;
    // Start is called before the first frame update
    void Start()
    {
        GameObject objectButton = GameObject.Find("LongFanButton");
        ShortFan shortFan = objectButton.GetComponent<ShortFan>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Turns on every LongFan through the shared static flag.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        // 检查触发的碰撞体是否是玩家或泡泡
        if (other.CompareTag("Player") || other.CompareTag("bubble"))
        {
            print("1");
            LongFan.isOn = true;
        }
    }

    /// <summary>
    /// Any collider leaving turns the fans off, whatever its tag, unlike entering.
    /// </summary>
    void OnTriggerExit2D(Collider2D other)
    {
        LongFan.isOn = false;
    }
}
