using UnityEngine;
public class FollowMouse : MonoBehaviour
{
    public float rotationSpeed = 30f;
    public float orbitRadius = 5f;
    public GameObject GameObjectAnchor;
    private Transform anchor;
    private float orbitAngle;
    /// <summary>
    /// The anchor is looked up by name, so a scene without an active object named Player throws
    /// here.
    /// </summary>
    void Start()
    {
        GameObjectAnchor = GameObject.Find("Player");
        anchor = GameObjectAnchor.transform;
    }

    /// <summary>
    /// Turns the object so its local up axis faces the mouse. Atan2 measures from +x, so with the
    /// 90 degree offset a mouse straight above the anchor gives rotation 0. Camera.main needs a
    /// camera tagged MainCamera.
    /// </summary>
    void Update()
    {
        if (GameObjectAnchor == null)
        {
            return;
        }
        // Get the mouse position in Unity's world space
        Vector3 mousePosition = Input.mousePosition;

        // Convert screen position to world position
        Vector3 worldPosition = Camera.main.ScreenToWorldPoint(mousePosition);

        // Calculate the direction from your object to the mouse position
        Vector3 direction = worldPosition - anchor.position;

        // Ensure the rotation is only based on the x-axis and y-axis (2D rotation)
        direction.z = 0;
        // Calculate the angle in degrees
        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;

        // Apply the rotation to the object
        transform.rotation = Quaternion.Euler(0, 0, angle - 90);
        // Calculate the new position
        orbitAngle += rotationSpeed * Time.deltaTime;
        if (orbitAngle >= 360.0f)
        {
            orbitAngle -= 360.0f;
        }
        else if (orbitAngle < 0.0f)
        {
            orbitAngle += 360.0f;
        }
        transform.position = anchor.position + new Vector3(Mathf.Cos(orbitAngle * Mathf.Deg2Rad), Mathf.Sin(orbitAngle * Mathf.Deg2Rad), 0) * orbitRadius;
    }
}
