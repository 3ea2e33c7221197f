/*
 * Deactivates objectB when a collider tagged Player or bubble enters this trigger; an unassigned
 * objectB is skipped.
 */
using UnityEngine;

public class ShortDestroy : MonoBehaviour
{
    public GameObject objectB;

    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.CompareTag("Player") || other.CompareTag("bubble"))
        {

            if (objectB != null)
            {
                objectB.SetActive(false);
            }
        }
    }
}
