using UnityEngine;
using Xunit;

/// <summary>The player moves, jumps, grows, reaches the goal, dies, and plays sounds.</summary>
public class PlayerTests : Scene
{
    /// <summary>A level's player standing on the ground, after its first frame.</summary>
    public static PlayerControl BuildPlayer()
    {
        PlayerControl player = Scenes.BuildLevel();
        // Each 0.25 s frame runs FixedUpdate 12 or 13 times, from the cumulative time / 0.02. This
        // first frame also runs every script's Start.
        Engine.RunFrame(0.25f);
        return player;
    }

    static Vector2 Velocity(PlayerControl player) => player.GetComponent<Rigidbody2D>().velocity;

    static string Playing()
    {
        AudioSource source = Object.FindObjectOfType<AudioManager>().audioSource;
        return source.isPlaying ? source.clip.name : null;
    }

    static void Frame(KeyCode key)
    {
        Input.Press(key);
        Engine.RunFrame(0.25f);
        Input.Release(key);
    }

    [Fact]
    public void PlayerIsLaunchedAtSeventyFiveDegreesAndWalksBothWaysUpToMaxSpeed()
    {
        PlayerControl player = BuildPlayer();
        // 2.588 and 9.659 are forceMagnitude 10, set in Scenes.BuildLevel, times cos 75° and sin
        // 75°.
        Assert.Equal(2.588f, Velocity(player).x, 3);
        Assert.Equal(9.659f, Velocity(player).y, 3);
        Animator animator = player.GetComponent<Animator>();

        Frame(KeyCode.D);
        Assert.Equal(6, Velocity(player).x);
        Assert.True(animator.GetBool("move"));
        Assert.False(player.GetComponent<SpriteRenderer>().flipX);

        // From 6, one frame of A expects -2, which is 6 minus moveSpeed 8. The next expects -6
        // rather than -10, the cap of maxSpeed 6.
        Frame(KeyCode.A);
        Assert.Equal(-2, Velocity(player).x);
        Assert.True(player.GetComponent<SpriteRenderer>().flipX);
        Frame(KeyCode.A);
        Assert.Equal(-6, Velocity(player).x);

        Engine.RunFrame(0.25f);
        Assert.False(animator.GetBool("move"));
    }

    [Fact]
    public void PlayerJumpsOnlyFromTheGroundAndOnceUntilGroundedAgain()
    {
        PlayerControl player = BuildPlayer();
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        Animator animator = player.GetComponent<Animator>();
        GameObject ground = GameObject.Find("Ground");
        body.velocity = new Vector2(0, -3);

        Frame(KeyCode.W);
        Assert.Equal(12, body.velocity.y);
        Assert.True(animator.GetBool("up"));

        // With the ground inactive, Physics2D.OverlapCircle skips it, so a second W is expected to
        // leave the 12 from the first jump.
        ground.SetActive(false);
        Frame(KeyCode.W);
        Assert.Equal(12, body.velocity.y);

        body.velocity = new Vector2(0, -1);
        Engine.RunFrame(0.25f);
        Assert.True(animator.GetBool("down"));
        Assert.False(animator.GetBool("up"));

        // The foot keeps its own position at the origin, so ground 0.25 away is expected to lie
        // within its check radius.
        ground.transform.position = new Vector3(0.25f, 0, 0);
        ground.SetActive(true);
        Frame(KeyCode.W);
        Assert.Equal(12, body.velocity.y);
        Assert.True(animator.GetBool("floor"));
        Assert.False(animator.GetBool("down"));
    }

    [Fact]
    public void GroundBeyondTheFootRadiusOrOnAnotherLayerGivesNoJump()
    {
        PlayerControl player = BuildPlayer();
        GameObject ground = GameObject.Find("Ground");
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        body.velocity = new Vector2(0, 0);
        // Ground 0.5 below the foot is expected to be out of reach, while 0.25 counted in the jump
        // test.
        ground.transform.position = new Vector3(0, -0.5f, 0);
        Frame(KeyCode.W);
        body.velocity = new Vector2(0, 0);
        Frame(KeyCode.W);
        ground.transform.position = new Vector3(0, 0, 0);
        // Layer 9 gives 1 << 9 = 512, which shares no bit with the mask 1 << 8 = 256, so
        // OverlapCircle ignores this ground.
        ground.layer = Scenes.GroundLayer + 1;
        Frame(KeyCode.W);
        Assert.Equal(0, body.velocity.y);
    }

    [Fact]
    public void PickupsAndFilledBubblesGrowThePlayerUpToStateThree()
    {
        PlayerControl player = BuildPlayer();
        Vector3 baseScale = player.transform.localScale;
        GameObject pickup = new GameObject("pickup") { tag = "B" };
        Collide(player, pickup);
        Engine.RunFrame(0.25f);
        Assert.Equal(2, player.stateNum);
        Assert.False(pickup);
        // 1.5 is enlargementFactor from Scenes.BuildLevel. At state 3 below, the scale is 1.5 ×
        // 1.5 = 2.25 times the base.
        Assert.Equal(baseScale.x * 1.5f, player.transform.localScale.x);
        Assert.Equal(4, player.maxSpeed);

        GameObject emptyBubble = Bubble(filled: false);
        Collide(player, emptyBubble);
        Assert.Equal(2, player.stateNum);
        Assert.True(emptyBubble);

        Collide(player, Bubble(filled: true));
        Engine.RunFrame(0.25f);
        Assert.Equal(3, player.stateNum);
        Assert.Equal(baseScale.x * 2.25f, player.transform.localScale.x);
        Assert.Equal(17, player.jumpSpeed);

        GameObject last = new GameObject("pickup") { tag = "B" };
        Collide(player, last);
        Assert.Equal(3, player.stateNum);
        Assert.True(last);
    }

    /// <summary>A bubble as the bullet prefab holds it: children 0 (empty), 1 (filled) and 2 (caught).</summary>
    public static GameObject Bubble(bool filled)
    {
        GameObject bubble = new GameObject("bubble") { tag = "bubble" };
        for (int i = 0; i < 3; i++)
        {
            GameObject child = new GameObject("look" + i);
            child.transform.parent = bubble.transform;
            // ^ binds tighter than &&. An empty bubble has only child 0 active (true ^ false). A
            // filled one has only child 1 active (false ^ true, with 1 < 2). Child 2 stays
            // inactive either way.
            child.SetActive(i == 0 ^ filled && i < 2);
        }
        return bubble;
    }

    [Fact]
    public void GoalLoadsTheNextLevelAndPlaysItsSoundBelowStateThree()
    {
        PlayerControl player = BuildPlayer();
        Collider2D goal = Add<Collider2D>("goal", "C");
        player.stateNum = 3;
        Enter(player, goal);
        Engine.RunFrame(0.25f);
        Assert.Equal("Level1", ActiveScene);
        Assert.Null(Playing());

        player.stateNum = 2;
        Enter(player, goal);
        // The sound is checked before RunFrame, because the load asked for at the goal happens
        // only at the end of the next RunFrame.
        Assert.Equal("ccc", Playing());
        Engine.RunFrame(0.25f);
        Assert.Equal("Level2", ActiveScene);
    }

    [Fact]
    public void HazardHidesThePlayerStopsInputAndReloadsAfterDieTime()
    {
        PlayerControl player = BuildPlayer();
        player.transform.position = new Vector3(3, 4, 5);
        Collide(player, new GameObject("spikes") { tag = "stack" });
        Assert.Equal(0, player.GetComponent<SpriteRenderer>().color.a);
        // z is expected to be 0 even though the player stands at z 5.
        Assert.Equal(new Vector3(3, 4, 0), player.fireworksParticle.transform.position);
        Assert.True(player.fireworksParticleSystem.isPlaying);
        Assert.Equal("bbb", Playing());

        float speed = Velocity(player).x;
        Frame(KeyCode.D);
        Assert.Equal(speed, Velocity(player).x);
        // The contact came after one frame, so this frame reaches 0.75 s after it, below dieTime
        // 1, and the player still exists. The next frame reaches 1.25 s and the reload, which
        // destroys every object not kept.
        Engine.RunFrame(0.5f);
        Assert.True(player);
        Engine.RunFrame(0.5f);
        Assert.False(player);
        Assert.Equal("Level1", ActiveScene);
    }

    [Fact]
    public void RReloadsTheLevelAndEscapeLoadsTheFirstScene()
    {
        PlayerControl player = BuildPlayer();
        Frame(KeyCode.R);
        Assert.False(player);
        Assert.Equal("Level1", ActiveScene);

        BuildPlayer();
        // Escape is expected to load build index 0, which Scenes.BuildOrder names 01-Menu.
        Frame(KeyCode.Escape);
        Assert.Equal("01-Menu", ActiveScene);
    }

    [Fact]
    public void AudioManagerPlaysTheClipOfThatNameOnly()
    {
        BuildPlayer();
        AudioManager audio = Object.FindObjectOfType<AudioManager>();
        // No clip has this name, so PlaySoundByName changes nothing and Playing gives null.
        audio.PlaySoundByName("none");
        Assert.Null(Playing());
        audio.PlaySoundByName("ccc");
        Assert.Equal("ccc", Playing());
    }
}
