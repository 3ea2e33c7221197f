/*
 * Exercises the level objects by placing them by hand, faking keys, mouse buttons and mouse
 * position through Input, and stepping frames of fixed length. The tests then check positions,
 * velocities, visibility and whether objects still exist. The shooting tests follow one order of
 * calls: BuildPlayer, set stateNum, point with MouseAt, Arm with Space, then ChargeAndRelease.
 * Contacts reach the handlers directly through the Scene helpers, so no physics step is needed for
 * them. BuildFan lays out one body near a fan's axis and one beside it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Shooting, aim, bubbles, water, hairballs, fans, triggers and signs.</summary>
public class WorldTests : Scene
{
    /// <summary>The level's camera has size 5 at the origin: one world unit is 108 pixels from the screen's centre.</summary>
    static void MouseAt(float worldX, float worldY) => Input.mousePosition = new Vector3(960 + 108 * worldX, 540 + 108 * worldY, 0);

    /// <summary>
    /// Holds Space for one half-second frame; in a charging state this creates Aim(Clone).
    /// </summary>
    static void Arm()
    {
        Input.Press(KeyCode.Space);
        Engine.RunFrame(0.5f);
        Input.Release(KeyCode.Space);
    }

    /// <summary>The mouse is held for the given frames of half a second, then released.</summary>
    static void ChargeAndRelease(int frames)
    {
        // The charge lasts frames × 0.5 s, so 2 frames give 1 s and 6 give 3 s. The release is
        // picked up in one extra frame.
        Input.PressMouse(0);
        for (int i = 0; i < frames; i++) Engine.RunFrame(0.5f);
        Input.ReleaseMouse(0);
        Engine.RunFrame(0.5f);
    }

    [Fact]
    public void ReleasingTheChargedShotFiresABubbleTowardsTheMouse()
    {
        PlayerControl player = PlayerTests.BuildPlayer();
        player.stateNum = 2;
        // MouseAt(0, 3) puts the mouse at pixel (960, 864), three units straight above the origin.
        MouseAt(0, 3);
        Arm();
        Assert.NotNull(GameObject.Find("Aim(Clone)"));
        ChargeAndRelease(2);

        // With stateNum 2 and a 1 s charge, the bubble appears at (0, 2) and moves straight up at
        // 30. The aim is removed, and stateNum drops back to 1.
        GameObject bullet = GameObject.Find("bubble(Clone)");
        Assert.Equal(new Vector3(0, 2, 0), bullet.transform.position);
        Assert.Equal(new Vector2(0, 30), bullet.GetComponent<Rigidbody2D>().velocity);
        Assert.Null(GameObject.Find("Aim(Clone)"));
        Assert.Equal(1, player.stateNum);

        // Arming again places a new aim at the origin.
        player.stateNum = 2;
        Arm();
        Assert.Equal(new Vector3(0, 0, 0), GameObject.Find("Aim(Clone)").transform.position);
    }

    [Fact]
    public void ChargeIsCappedAndStateOneFiresNothing()
    {
        PlayerControl player = PlayerTests.BuildPlayer();
        // At stateNum 3, a 3 s charge with the mouse to the right gives an x velocity of 40, the
        // capped value this test expects.
        player.stateNum = 3;
        MouseAt(1, 0);
        Arm();
        ChargeAndRelease(6);
        Assert.Equal(new Vector2(40, 0), GameObject.Find("bubble(Clone)").GetComponent<Rigidbody2D>().velocity);

        // The first bubble is removed so that the null check below can only see a new one.
        Object.Destroy(GameObject.Find("bubble(Clone)"));
        // In state 1, neither an aim nor a bubble is created, and stateNum stays 1.
        player.stateNum = 1;
        Arm();
        ChargeAndRelease(2);
        Assert.Null(GameObject.Find("Aim(Clone)"));
        Assert.Null(GameObject.Find("bubble(Clone)"));
        Assert.Equal(1, player.stateNum);
    }

    [Fact]
    public void AimTurnsToTheMouseAndOrbitsThePlayer()
    {
        // The level object at (1, 1) is the point the aim turns about; the orbit distance is
        // measured from it.
        Scenes.BuildLevel().transform.position = new Vector3(1, 1, 0);
        FollowMouse aim = Add<FollowMouse>("aim");
        aim.orbitRadius = 2;
        MouseAt(1, 4);
        Engine.RunFrame(0.5f);
        // The third argument is the number of decimals compared. A mouse straight above gives
        // angle 0. A mouse to the right gives 270 rather than -90, because Unity reports Euler
        // angles from 0 to 360.
        Assert.Equal(0, aim.transform.rotation.eulerAngles.z, 3);
        MouseAt(4, 1);
        Engine.RunFrame(0.5f);
        Assert.Equal(270, aim.transform.rotation.eulerAngles.z, 3);
        Assert.Equal(2, ((Vector2)(aim.transform.position - new Vector3(1, 1, 0))).magnitude, 3);
        Assert.Equal(2, aim.transform.position.y, 3);
    }

    [Fact]
    public void BubbleIsRemovedWhenItsTimeRunsOut()
    {
        // With activeTime 1, the bubble still exists after two half-second frames, exactly 1 s.
        // After the third frame, at 1.5 s, it is gone.
        bubble bubble = Add<bubble>("bubble", "bubble");
        bubble.activeTime = 1;
        Engine.RunFrame(0.5f);
        Engine.RunFrame(0.5f);
        Assert.True(bubble);
        Engine.RunFrame(0.5f);
        Assert.False(bubble);
    }

    [Fact]
    public void WaterFillsABubbleAndIsUsedUp()
    {
        water water = Add<water>("water");
        // Touching the player leaves the water in place; only a bubble uses it up.
        Collide(water, new GameObject("box") { tag = "Player" });
        Assert.True(water);

        // The empty bubble turns on its second child and hides its first, and the water is
        // destroyed.
        GameObject bubble = PlayerTests.Bubble(filled: false);
        Collide(water, bubble);
        Assert.True(bubble.transform.GetChild(1).gameObject.activeSelf);
        Assert.False(bubble.transform.GetChild(0).gameObject.activeSelf);
        Assert.False(water);
    }

    [Fact]
    public void HairballPacesBackAndForthAndIsCaughtByABubble()
    {
        maoqiu hairball = Add<maoqiu>("hairball");
        (hairball.speed, hairball.moveTime) = (2, 1);
        // Speed 2 over a half-second frame moves the hairball one unit, so x is 1 after the first
        // frame. By 1.5 s it has turned back past its start to -1.
        Engine.RunFrame(0.5f);
        Assert.Equal(1, hairball.transform.position.x);
        Engine.RunFrame(0.5f);
        Engine.RunFrame(0.5f);
        Assert.Equal(-1, hairball.transform.position.x);

        // Like the water, the hairball ignores the player and is taken by an empty bubble, which
        // shows its third child instead.
        Collide(hairball, new GameObject("box") { tag = "Player" });
        Assert.True(hairball);
        GameObject bubble = PlayerTests.Bubble(filled: false);
        Collide(hairball, bubble);
        Assert.True(bubble.transform.GetChild(2).gameObject.activeSelf);
        Assert.False(bubble.transform.GetChild(0).gameObject.activeSelf);
        Assert.False(hairball);
    }

    /// <summary>A fan's axis object, a body on the axis and one beside it, and the button.</summary>
    static (Rigidbody2D near, Rigidbody2D far, T button) BuildFan<T, TFan>(string axis, string buttonName, System.Action<TFan> aimUp)
        where T : Component, new() where TFan : Component, new()
    {
        // The axis object sits at (0, 1), and the bodies at (0.5, 4) and (1.5, 4), so only the
        // first is near the axis. aimUp sets each fan's direction before the setup frame.
        new GameObject(axis).transform.position = new Vector3(0, 1, 0);
        T button = Add<T>(buttonName);
        Rigidbody2D[] bodies = new Rigidbody2D[2];
        for (int i = 0; i < 2; i++)
        {
            bodies[i] = Add<Rigidbody2D>("box");
            bodies[i].transform.position = new Vector3(0.5f + i, 4, 0);
            aimUp(bodies[i].gameObject.AddComponent<TFan>());
        }
        Engine.RunFrame(0.5f);
        return (bodies[0], bodies[1], button);
    }

    [Fact]
    public void ShortFanPushesAlongItsAxisOnceItsButtonIsEntered()
    {
        (Rigidbody2D near, Rigidbody2D far, ShortFanButton button) =
            BuildFan<ShortFanButton, ShortFan>("ShortFan", "ShortFanButton", fan => fan.angle = 90);
        // A rock tagged stack does not start the short fan, but the Player tag does.
        Assert.Equal(0, near.velocity.y);
        Enter(button, Add<Collider2D>("rock", "stack"));
        Engine.RunFrame(0.5f);
        Assert.Equal(0, near.velocity.y);

        Enter(button, Add<Collider2D>("Player", "Player"));
        Engine.RunFrame(0.5f);
        // After the 0.5 s frame and five 0.1 s frames, the near body moves up at 500, while the
        // far one is not pushed.
        for (int i = 0; i < 5; i++) Engine.RunFrame(0.1f);
        Assert.Equal(500, near.velocity.y, 3);
        Assert.Equal(0, far.velocity.y);
    }

    [Fact]
    public void LongFanPushesWhileSomethingIsOnItsButton()
    {
        (Rigidbody2D near, Rigidbody2D far, LongFanButton button) = 
            BuildFan<LongFanButton, LongFan>("LongFan", "LongFanButton", fan => fan.angle = 90);
        // The long fan ignores a stack rock but starts for a bubble.
        Enter(button, Add<Collider2D>("rock", "stack"));
        Engine.RunFrame(0.5f);
        Assert.Equal(0, near.velocity.y);

        Collider2D bubble = Add<Collider2D>("bubble", "bubble");
        Enter(button, bubble);
        Engine.RunFrame(0.5f);
        Assert.Equal(250, near.velocity.y, 3);
        Assert.Equal(0, far.velocity.y);
        // After the bubble leaves, the velocity stays at 250 through another frame, so no further
        // push is added.
        Exit(button, bubble);
        Engine.RunFrame(0.5f);
        Assert.Equal(250, near.velocity.y, 3);
    }

    [Fact]
    public void ShortDestroyHidesForGoodAndLongDestroyWhileInside()
    {
        // A stack rock hides neither object. The player hides both, and leaving brings back only
        // LongDestroy's object.
        ShortDestroy once = Add<ShortDestroy>("short");
        LongDestroy whileInside = Add<LongDestroy>("long");
        once.objectB = new GameObject("wall");
        whileInside.objectB = new GameObject("door");
        Collider2D rock = Add<Collider2D>("rock", "stack"), player = Add<Collider2D>("Player", "Player");
        Enter(once, rock);
        Enter(whileInside, rock);
        Assert.True(once.objectB.activeSelf && whileInside.objectB.activeSelf);

        Enter(once, player);
        Enter(whileInside, player);
        Assert.False(once.objectB.activeSelf || whileInside.objectB.activeSelf);
        Exit(once, player);
        Exit(whileInside, player);
        Assert.False(once.objectB.activeSelf);
        Assert.True(whileInside.objectB.activeSelf);
    }

    [Fact]
    public void DeleteRemovesItselfOnTheTargetTagOrOnAnything()
    {
        // onAnything has no targetTag set and is destroyed by the rock as well. onPlayer survives
        // the rock and goes only on contact with the Player tag.
        Delete onPlayer = Add<Delete>("crate"), onAnything = Add<Delete>("crate");
        onPlayer.targetTag = "Player";
        GameObject rock = new GameObject("rock") { tag = "stack" };
        Collide(onPlayer, rock);
        Assert.True(onPlayer);
        Collide(onPlayer, new GameObject("Player") { tag = "Player" });
        Assert.False(onPlayer);
        Collide(onAnything, rock);
        Assert.False(onAnything);
    }

    [Fact]
    public void PlayerTouchShowsTheHiddenObject()
    {
        // aaa starts hidden and is shown only by a collision with an object tagged Player.
        NewBehaviourScript touch = Add<NewBehaviourScript>("switch");
        touch.aaa = new GameObject("bridge");
        touch.aaa.SetActive(false);
        Collide(touch, new GameObject("rock") { tag = "stack" });
        Assert.False(touch.aaa.activeSelf);
        Collide(touch, new GameObject("Player") { tag = "Player" });
        Assert.True(touch.aaa.activeSelf);
    }

    [Fact]
    public void SignFadesInThenShowsItsTextAndFadesOut()
    {
        TextRevealTrigger sign = Add<TextRevealTrigger>("sign");
        sign.displayText = Add<Text>("text");
        (sign.revealSpeed, sign.signText) = (2, "Mind the fans");
        // With revealSpeed 2 and quarter-second frames, alpha moves 2 × 0.25 = 0.5 per step;
        // before entry it stays 0.
        Engine.RunFrame(0.25f);
        Assert.Equal(0, sign.displayText.color.a);
        Collider2D player = Add<Collider2D>("Player", "Player");

        // The first step happens on entry itself, giving 0.5 before any frame, and the next frame
        // brings alpha to 1.
        Enter(sign, player);
        Assert.Equal(0.5f, sign.displayText.color.a);
        Engine.RunFrame(0.25f);
        Assert.Equal(1, sign.displayText.color.a);
        // The text is still empty at full alpha and is filled in one frame later.
        Assert.Equal("", sign.displayText.text);
        Engine.RunFrame(0.25f);
        Assert.Equal("Mind the fans", sign.displayText.text);

        // Leaving fades out at the same rate: 0.5 at once, then 0 after one frame.
        Exit(sign, player);
        Assert.Equal(0.5f, sign.displayText.color.a);
        Engine.RunFrame(0.25f);
        Assert.Equal(0, sign.displayText.color.a);

        // Entering and leaving straight away still ends at alpha 0 after two frames.
        Enter(sign, player);
        Exit(sign, player);
        Engine.RunFrame(0.25f);
        Engine.RunFrame(0.25f);
        Assert.Equal(0, sign.displayText.color.a);
    }
}
