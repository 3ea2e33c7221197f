/*
 * Lets the player charge a shot and fire a bullet toward the mouse, spending one unit of
 * PlayerControl.stateNum per shot. Each frame Update runs ChargeAndFire, then FireDirection.
 * Pressing Space while stateNum is above 1 and no aim marker exists spawns the marker and arms
 * firing. While firing is armed and the left button is held, the aim point follows the mouse and
 * hold time builds up. On release the bullet fires and firing disarms, and FireDirection removes
 * the marker in that same frame.
 */
using UnityEngine;

public class Shoot : MonoBehaviour
{
    private bool canFire = false;

    public GameObject bulletPrefab;
    public Transform firePoint;
    private Vector3 mouseWorldPosition;
    public float baseBulletSpeed = 20f;
    public float speedIncreasePerSecond = 10f;
    private float timePressed = 0;
    private PlayerControl playerControl;
    public float maxTimePressed;
    public GameObject spawnPrefab;
    public Vector2 spawnOffset;
    private GameObject spawnedPrefabInstance;
    private void Start()
    {
        if (transform.parent != null)
        {
            playerControl = transform.parent.GetComponent<PlayerControl>();
        }
        else
        {
            // If the Shoot GameObject has no parent, try to find the PlayerControl component in the scene
            playerControl = FindObjectOfType<PlayerControl>();
        }

        // Firing stays disabled until Space arms it in FireDirection.
        canFire = false;

    }

    void Update()
    {
        ChargeAndFire();
        FireDirection();
    }

    private void ChargeAndFire()
    {
        if(canFire)
        {
            if (Input.GetMouseButton(0))
            {
                Vector3 mousePos = Input.mousePosition;
                mousePos.z = Camera.main.transform.position.z - Camera.main.orthographicSize;
                mouseWorldPosition = Camera.main.ScreenToWorldPoint(mousePos);
                mouseWorldPosition.z = 0;
                timePressed += Time.deltaTime;
            }
            else if (timePressed > 0 && playerControl.stateNum > 1)
            {
                // Hold time keeps growing while the button is held and is capped only here. For
                // example, with base 20, rate 10 and max 1.5, a 2 s hold fires at 20 + 1.5 × 10 =
                // 35.
                if (timePressed >= maxTimePressed)
                {
                    timePressed = maxTimePressed;
                }
                FireBullet(baseBulletSpeed + timePressed * speedIncreasePerSecond);
                canFire = false;
                timePressed = 0;
                playerControl.stateNum--;
            }
        }
    }


    

    private void FireBullet(float speed)
    {
        // If the aim point equals the fire point, normalized gives a zero vector, so the bullet
        // spawns beside the shooter and does not move.
        Vector2 fireDirection = ((Vector2)mouseWorldPosition - (Vector2)firePoint.position).normalized;


        // The bullet spawns 2 units along the aim so it starts clear of the player.
        spawnOffset = (Vector2)transform.position + 2 * fireDirection;

        GameObject bullet = Instantiate(bulletPrefab, spawnOffset, Quaternion.identity);

        Rigidbody2D bulletRb = bullet.GetComponent<Rigidbody2D>();

        // A prefab without a Rigidbody2D is still spawned but is never given a velocity.
        if (bulletRb != null)
        {
            bulletRb.velocity = fireDirection * speed;
        }
    }

    private void FireDirection()
    {
        if (Input.GetKeyDown(KeyCode.Space) && spawnedPrefabInstance == null&& playerControl.stateNum > 1)
        {
            spawnedPrefabInstance = Instantiate(spawnPrefab, transform.position, Quaternion.identity);
            canFire = true;
        }

         if (Input.GetMouseButtonUp(0) && spawnedPrefabInstance != null)
        {
            Destroy(spawnedPrefabInstance);
            spawnedPrefabInstance = null;
        }
    }
}
