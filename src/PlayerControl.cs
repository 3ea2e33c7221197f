/*
 * Controls the player character. Each frame, Update applies A/D movement and W jumps, sets scale
 * and speeds from stateNum, sets the jump animator bools, counts down the death timer and checks
 * the restart keys. Hitting a B-tagged object, or a bubble whose second child is active, raises
 * stateNum toward 3. A stack-tagged hit hides the sprite, plays a sound and particles and starts a
 * timer that reloads the scene. A C-tagged trigger loads the next build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerControl : MonoBehaviour
{
    [Header("移动")]
    public float moveSpeed;
    public float maxSpeed;
    private Rigidbody2D rb;
    [Header("跳跃")]
    public float jumpSpeed;
    private bool canJump;
    private bool isGround;
    public Transform foot;
    public LayerMask Ground;
    [Header("状态")]
    public int stateNum = 0;
    private Vector3 baseScale;
    public float enlargementFactor;
    [Header("动画")]
    private Animator playerAnimator;
    [Header("开始")]
    public float forceMagnitude;
    [Header("死亡")]
    private float currentTime;
    public float dieTime;
    private bool die = false;
    [Header("爆炸")]
    public ParticleSystem fireworksParticleSystem;
    public GameObject fireworksParticle;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        canJump = true;
        // stateNum is reset to 1 whatever value it held. StateChange handles only 1, 2 and 3, so
        // any other value would leave scale and speeds unchanged.
        stateNum = 1;
        playerAnimator = GetComponent<Animator>();
        baseScale = transform.localScale;
        currentTime = 0.0f;
        die = false;
        // Must come after rb is fetched, since StartJumpForce pushes through it.
        StartJumpForce();
    }


    // Update is called once per frame
    void Update()
    {

        MoveAndJump();
        StateChange();
        JumpAnimation();
        DieTime();
        RestartKeys();
    }
    private void MoveAndJump()
    {
        PlayerMove();
        PlayerJump();
    }



    private void PlayerMove()
    {
        if (Input.GetKey(KeyCode.D) && !die)
        {
            // Adds moveSpeed on every frame the key is held, not scaled by deltaTime. The clamps
            // below cap the result; in state 1 one frame from rest gives 8, which is clamped to 6.
            rb.velocity += new Vector2(moveSpeed, 0);
            GetComponent<SpriteRenderer>().flipX = false;
            playerAnimator.SetBool("move", true);
        }
        if (Input.GetKey(KeyCode.A) && !die)
        {
            rb.velocity -= new Vector2(moveSpeed, 0);
            GetComponent<SpriteRenderer>().flipX = true;
            playerAnimator.SetBool("move", true);
        }
        if (rb.velocity.x >= maxSpeed)
        {
            rb.velocity = new Vector2(maxSpeed, rb.velocity.y);
        }
        if (rb.velocity.x <= -maxSpeed)
        {
            rb.velocity = new Vector2(-maxSpeed, rb.velocity.y);
        }
        // Only key state clears move, so the walk animation stops when both keys are up even if
        // the body still slides.
        if (!Input.GetKey(KeyCode.D) && !Input.GetKey(KeyCode.A))
        {
            playerAnimator.SetBool("move", false);
        }
    }

    private void PlayerJump()
    {
        // Probes a 0.3-unit circle at foot against the Ground layers. Only touching ground sets
        // canJump again, and a jump clears it, so there is one jump per landing.
        isGround = Physics2D.OverlapCircle(foot.position, 0.3f, Ground);
        if (isGround)
        {
            canJump = true;
        }
        if (Input.GetKeyDown(KeyCode.W) && canJump && !die)
        {
            // Zeroing the fall speed first makes a jump from a falling state give exactly
            // jumpSpeed upward.
            if (rb.velocity.y < 0.0f)
            {
                rb.velocity = new Vector2(rb.velocity.x, 0);
            }
            rb.velocity += new Vector2(0, jumpSpeed);
            playerAnimator.SetBool("floor", false);
            playerAnimator.SetBool("up", true);
            canJump = false;
        }
    }

    private void JumpAnimation()
    {
        if (rb.velocity.y < -0.1f && !isGround)
        {
            playerAnimator.SetBool("down", true);
            playerAnimator.SetBool("up", false);
        }
        if (isGround)
        {
            playerAnimator.SetBool("floor", true);
            playerAnimator.SetBool("down", false);
        }
        // Near-zero vertical speed clears both up and down, which also happens at the top of a
        // jump.
        if(rb.velocity.y<0.03f && rb.velocity.y>-0.03f)
        {
            playerAnimator.SetBool("down", false);
            playerAnimator.SetBool("up", false);
        }
    }


    /// <summary>
    /// Runs every frame, so the three speed fields are overwritten from stateNum and any other edit
    /// lasts one frame. Each state multiplies scale by enlargementFactor once more; a factor of 1.5
    /// gives 1, 1.5 and 2.25.
    /// </summary>
    private void StateChange()
    {
        if (stateNum == 1)
        {
            transform.localScale = baseScale;
            moveSpeed = 8.0f;
            maxSpeed = 6.0f;
            jumpSpeed = 12.0f;
        }
        if (stateNum == 2)
        {
            transform.localScale = baseScale * enlargementFactor;
            moveSpeed = 6.0f;
            maxSpeed = 4.0f;
            jumpSpeed = 14.0f;
        }
        if (stateNum == 3)
        {
            transform.localScale = baseScale * enlargementFactor * enlargementFactor;
            moveSpeed = 4.0f;
            maxSpeed = 3.0f;
            jumpSpeed = 17.0f;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "C" && stateNum < 3)
        {

            // LoadScene completes on the next frame, so the sound call below still runs.
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex+1);
            FindObjectOfType<AudioManager>().PlaySoundByName("ccc");
        }
    }
    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "B" && stateNum < 3)
        {
            stateNum += 1;
            Destroy(other.gameObject);
        }
        // GetChild(1) throws if the bubble has fewer than two children.
        if (other.gameObject.tag == "bubble" && stateNum < 3 && other.transform.GetChild(1).gameObject.activeSelf)
        {
            stateNum += 1;
            Destroy(other.gameObject);
        }
        if (other.gameObject.tag == "stack")
        {
            Vector2 position = transform.position;
            fireworksParticle.transform.position = position;
            SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
            Color currentColor = spriteRenderer.color;
            currentColor.a = 0.0f;
            spriteRenderer.color = currentColor;
            

            FindObjectOfType<AudioManager>().PlaySoundByName("bbb");

            // 启动粒子系统
            if (!fireworksParticleSystem.isPlaying)
            {
                fireworksParticleSystem.Play();
            }
            // die blocks movement and jumping while DieTime counts currentTime down.
            currentTime = dieTime;
            die = true;

        }
    }
    private void DieTime()
    {
        if (currentTime > 0.0f)
        {
            currentTime -= Time.deltaTime;
        }
        // Reloads on the first frame the timer drops below zero; at exactly 0, as after Start,
        // nothing happens.
        if (currentTime < 0.0f)
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
    }




    private void StartJumpForce()
    {
        // The impulse has length forceMagnitude at 75 degrees; for 10 it is about (2.59, 9.66).
        float angle = 75.0f;
        float angleInRadians = Mathf.Deg2Rad * angle;
        float x = forceMagnitude * Mathf.Cos(angleInRadians);
        float y = forceMagnitude * Mathf.Sin(angleInRadians);
        Vector2 jumpImpulse = new Vector2(x, y);
        rb.AddForce(jumpImpulse, ForceMode2D.Impulse);
    }

    private void RestartKeys()
    {
        if (Input.GetKeyDown(KeyCode.R))
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene(0);
        }
    }
}
