/*
 * Any Player- or bubble-tagged collider entering this trigger sets the static ShortFan.isOn,
 * switching on every fan; nothing here turns it off.
 */
using UnityEngine;

public class ShortFanButton : MonoBehaviour
{
    public GameObject objectB;
    void Start()
    {

    }

    void OnTriggerEnter2D(Collider2D other) => TriggerEntered(other);

    internal static void TriggerEntered(Collider2D other)
    {

        if (other.CompareTag("Player") || other.CompareTag("bubble"))
        {
            ShortFan.isOn = true;
        }
    }
}
