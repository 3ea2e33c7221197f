/*
 * When a bubble-tagged body collides here, its second child is shown, its first child is hidden,
 * and this object is destroyed.
 */
using UnityEngine;

public class water : MonoBehaviour
{
    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "bubble")
        {
            other.transform.GetChild(1).gameObject.SetActive(true);
            other.transform.GetChild(0).gameObject.SetActive(false);
            Destroy(gameObject);
        }
    }
}
