/*
 * Hides objectB when a collider tagged Player or bubble enters this trigger, and shows it again
 * when such a collider leaves.
 */
using UnityEngine;

public class LongDestroy : MonoBehaviour
{
    public GameObject objectB;
    private bool isObjectBVisible = true;
    private void OnTriggerEnter2D(Collider2D other)
    {
        // 检查触发的碰撞体是否是玩家或泡泡
        if (other.CompareTag("Player") || other.CompareTag("bubble"))
        {
            isObjectBVisible = false;
            UpdateObjectBVisibility();
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        // 检查触发的碰撞体是否是玩家或泡泡
        if (other.CompareTag("Player") || other.CompareTag("bubble"))
        {
            isObjectBVisible = true;
            UpdateObjectBVisibility();
        }
    }

    /// <summary>
    /// The null check lets the trigger run with no objectB set, in which case the flag still
    /// changes but nothing is toggled.
    /// </summary>
    private void UpdateObjectBVisibility()
    {
        // 检查objectB是否存在
        if (objectB != null)
        {
            // 设置objectB的可见性
            objectB.SetActive(isObjectBVisible);
        }
    }
}
