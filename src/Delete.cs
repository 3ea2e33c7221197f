/*
 * Destroys its own GameObject on any 2D collision while targetTag is empty, and otherwise only on
 * collisions with an object carrying that tag.
 */
using UnityEngine;

public class Delete : MonoBehaviour
{
    public string targetTag = "";
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // 如果目标值为空，或者碰撞对象为目标对象，则执行摧毁操作
        if (string.IsNullOrEmpty(targetTag) || collision.gameObject.CompareTag(targetTag))
        {
            Destroy(gameObject);
        }
    }
}
