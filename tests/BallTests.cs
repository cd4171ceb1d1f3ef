/*
 * Checks the ball scripts Mine_movemanager and Mine_movemanager_BOSSver: each test builds levels
 * through SceneTest's helpers, drives them with held keys, tilt, taps, contacts or frames, and
 * asserts on velocity, position, texts, drawn GUI, time scale, volume, the banner or the loaded
 * level. Host.Contact runs the contact handlers at once with no frame, while a pair added to
 * Engine.touching is only reported inside a frame's physics steps.
 */
using UnityEngine;
using Xunit;

public class BallTests : SceneTest
{
    [Fact]
    public void ArrowKeysAndTiltPushAndATapOrSpaceOnTheFloorJumps()
    {
        var ball = Level<Mine_movemanager>();
        Input.heldKeys.Add("right");
        Host.Frames(2);
        Assert.True(Velocity(ball).x > 0);

        // A fresh level, so the velocity from the held key does not carry into the tilt check.
        ball = Level<Mine_movemanager>();
        Input.heldKeys.Clear();
        Input.acceleration = new Vector3(0.5f, 0, 0);
        Engine.Frame();
        Assert.True(Velocity(ball).x > 0);

        // The floor pair is reported by each physics step before that frame's Update, and the tap
        // lasts only the first of the two frames because Frame clears it at its end.
        var floor = Host.Object("Floor", "Floor");
        Engine.touching.Add((ball, floor));
        Input.tap = new Vector3(1, 1, 0);
        Host.Frames(2);
        Assert.True(Velocity(ball).y > 0);
        Assert.True(ball.GetComponent<AudioSource>().isPlaying);

        ball = Level<Mine_movemanager>();
        Input.heldKeys.Add("space");
        // The contact runs the ball's handler at once with space held, so the jump shows without a
        // frame.
        Host.Contact("OnCollisionStay", ball, floor);
        Assert.True(Velocity(ball).y > 0);
        Input.heldKeys.Clear();
        Input.acceleration = Vector3.zero;

        // A tap as the ball lands at 10 down, with frames half or twice as long as a physics step: it
        // jumps once, and one jump stops the fall.
        foreach (var frameLength in new[] { 0.01f, 0.04f })
            foreach (var start in new System.Func<GameObject>[] { () => Level<Mine_movemanager>(), () => Level<Mine_movemanager_BOSSver>() })
            {
                // Each pass restores the default length, equal to one physics step, since the pass
                // before left 0.01 or 0.04.
                Engine.frameLength = Time.fixedDeltaTime;
                ball = start();
                Engine.touching.Add((ball, Host.Object("Floor", "Floor")));
                // At 0.01 only every second frame holds a physics step, so the tap's frame may
                // report no contact; at 0.04 one frame holds two steps and two contact reports,
                // and a y of 0 fails if both jump.
                Engine.frameLength = frameLength;
                ball.GetComponent<Rigidbody>().velocity = new Vector3(0, -10, 0);
                Input.tap = new Vector3(1, 1, 0);
                Host.Frames(4);
                Assert.Equal(0, Velocity(ball).y, 3);
            }
    }

    [Fact]
    public void JumpsOnlyFromFloorBlockAndSavePointAndTheBossBallNotFromSavePoint()
    {
        Input.heldKeys.Add("space");
        foreach (var tag in new[] { "Floor", "Block", "Save_point", "Wall" })
        {
            var ball = Level<Mine_movemanager>();
            Host.Contact("OnCollisionStay", ball, Host.Object("Ground", tag));
            // Passes when y > 0 matches exactly whether the tag allows a jump: Wall never does,
            // and for the boss-stage ball Save_point doesn't either.
            Assert.Equal(tag != "Wall", Velocity(ball).y > 0);

            ball = Level<Mine_movemanager_BOSSver>();
            Host.Contact("OnCollisionStay", ball, Host.Object("Ground", tag));
            Assert.Equal(tag == "Floor" || tag == "Block", Velocity(ball).y > 0);
        }
    }

    [Fact]
    public void SpeedIsCappedAtMaxVelAndThePadsMoveTheBall()
    {
        var ball = Level<Mine_movemanager>();
        // A velocity of (30, 40) has length 50, five times the 10 the frame must bring it down to.
        ball.GetComponent<Rigidbody>().velocity = new Vector3(30, 40, 0);
        Engine.Frame();
        Assert.Equal(10, Velocity(ball).magnitude, 3);

        ball = Level<Mine_movemanager>();
        // The back pad moves x by -0.2 inside the contact itself, with no frame run.
        Host.Contact("OnCollisionStay", ball, Host.Object("Pad", "back"));
        Assert.Equal(-0.2f, ball.transform.localPosition.x, 3);
        Host.Contact("OnCollisionStay", ball, Host.Object("Pad", "High_JUMP"));
        Engine.Frame();
        Assert.Equal(10, Velocity(ball).y, 3);
    }

    [Fact]
    public void GameOverReturnsToTheFirstCheckpointOrReloadsWithoutOne()
    {
        var ball = Level<Mine_movemanager>();
        ball.transform.localPosition = new Vector3(3, 1, 0);
        Host.Contact("OnCollisionStay", ball, Host.Object("Check", "Save_point"));
        Assert.Equal("Save", TextOf("Save_text"));
        // Checkpoints are touched at x 3 and then x 8, yet the ball must come back to 3, the first
        // one.
        ball.transform.localPosition = new Vector3(8, 1, 0);
        Host.Contact("OnCollisionStay", ball, Host.Object("Check", "Save_point"));
        ball.transform.localPosition = new Vector3(9, 1, 0);
        Host.Contact("OnCollisionStay", ball, Host.Object("Spike", "Enemy"));
        // The ball stays at 9 for 70 frames and is back by frame 80; at 0.02 a frame that is 1.4
        // and 1.6 seconds.
        Host.Frames(70);
        Assert.Equal(9, ball.transform.localPosition.x);
        Host.Frames(10);
        Assert.Equal(new Vector3(3, 1, 0), ball.transform.localPosition);

        ball = Level<Mine_movemanager>();
        Host.Contact("OnCollisionStay", ball, Host.Object("Spike", "Enemy"));
        Host.Frames(80);
        Assert.True(Reloaded("Level_1"));
    }

    [Fact]
    public void EscapePausesAndEachPauseButtonDoesItsPart()
    {
        var ball = Level<Mine_movemanager>();
        Input.heldKeys.Add("escape");
        Host.Frames(2);
        Input.heldKeys.Clear();
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0.3f, AudioListener.volume);
        // With timeScale 0, deltaTime is 0, so no frame holds a physics step and FixedUpdate never
        // runs; holding right must leave x at 0.
        Input.heldKeys.Add("right");
        Engine.Frame();
        Assert.Equal(0, Velocity(ball).x);
        Input.heldKeys.Clear();
        // The floor pair is kept while the first pause button is tapped; y of 0 after the extra
        // frame shows that tap made no jump.
        Engine.touching.Add((ball, Host.Object("Floor", "Floor")));
        Host.Tap(0);
        Engine.Frame();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal(0, Velocity(ball).y);

        // Pause buttons by draw order: 1 opens top_menu, 2 reloads Level_5, 3 quits and leaves
        // Level_5 loaded.
        foreach (var (button, level) in new[] { (1, "top_menu"), (2, "Level_5"), (3, "Level_5") })
        {
            Level<Mine_movemanager>("Level_5");
            Input.heldKeys.Add("escape");
            Engine.Frame();
            Input.heldKeys.Clear();
            Host.Tap(button);
            Assert.Equal(level, Application.loadedLevelName);
            Assert.Equal(button == 2, Reloaded("Level_5"));
            Assert.Equal(button == 3, Application.quitCalled);
        }
    }

    [Fact]
    public void EscapeOpensNoPauseInTopMenuOrAfterTheGoal()
    {
        Level<Mine_movemanager>("top_menu");
        Input.heldKeys.Add("escape");
        Engine.Frame();
        Assert.Empty(GUI.drawn);

        Input.heldKeys.Clear();
        var ball = Level<Mine_movemanager>();
        Host.Contact("OnCollisionStay", ball, Host.Object("Goal", "Goal"));
        Input.heldKeys.Add("escape");
        Engine.Frame();
        Assert.Empty(GUI.drawn);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void BossStageReloadsOnTheBossMovesTheBallInCreditsAndMarksThePause()
    {
        var ball = Level<Mine_movemanager_BOSSver>("Level_6");
        var bossText = Host.Text("Enemy_BOSS_text", "0");
        var boss = Host.Object("Boss", "Enemy_BOSS");
        Input.heldKeys.Add("escape");
        // On the boss stage the pause sets Enemy_BOSS_text to 1 and the volume to 0 rather than
        // 0.3.
        Host.Frames(2);
        Input.heldKeys.Clear();
        Assert.Equal("1", bossText.text);
        Assert.Equal(0, AudioListener.volume);
        // Entering the boss while paused leaves the ball in the scene; after resuming, which puts
        // the text back to 0, the same entry reloads Level_6.
        Host.Contact("OnTriggerEnter", ball, boss);
        Assert.Same(ball, GameObject.Find("Mine"));
        Host.Tap(0);
        Assert.Equal("0", bossText.text);
        Host.Contact("OnTriggerEnter", ball, boss);
        Assert.True(Reloaded("Level_6"));

        ball = Level<Mine_movemanager_BOSSver>("Level_6");
        bossText = Host.Text("Enemy_BOSS_text", "0");
        var credits = Host.Object("Credits", "Credits");
        // Touching Credits moves the ball 0.08 along x; with the boss text at 1 a second contact
        // moves it no further.
        Host.Contact("OnCollisionStay", ball, credits);
        Assert.Equal(0.08f, ball.transform.localPosition.x, 3);
        bossText.text = "1";
        Host.Contact("OnCollisionStay", ball, credits);
        Assert.Equal(0.08f, ball.transform.localPosition.x, 3);
    }

    [Fact]
    public void CoinAddsAHundredOnceAndTheBallPlaysItsCoinClip()
    {
        var ball = Level<Mine_movemanager>();
        var clip = ball.GetComponent<Mine_movemanager>().audioClip = new AudioClip();
        var coin = Host.Object("Coin", "Point");
        coin.AddComponent<Point>();
        Host.Contact("OnTriggerEnter", ball, coin);
        Assert.Equal("100", TextOf("Point_text"));
        // Find returns only active objects still in the scene, so null means the coin was hidden
        // or removed; its second entry below must add nothing.
        Assert.Null(GameObject.Find("Coin"));
        Assert.Equal(new[] { clip }, ball.GetComponent<AudioSource>().playedClips);
        Host.Contact("OnTriggerEnter", ball, coin);
        Assert.Equal("100", TextOf("Point_text"));
    }

    [Fact]
    public void CoinsSpinOnlyWhileTimeRuns()
    {
        Level<Mine_movemanager>();
        var coin = Host.Object("Coin", "Point");
        coin.AddComponent<Point>();
        // From (0, 0, 0) one frame turns the coin to 1 on each axis, and with timeScale 0 the next
        // frame must leave it there.
        Engine.Frame();
        Assert.Equal(new Vector3(1, 1, 1), coin.transform.eulerAngles);
        Time.timeScale = 0;
        Engine.Frame();
        Assert.Equal(new Vector3(1, 1, 1), coin.transform.eulerAngles);
    }

    [Fact]
    public void HazardReloadsTheLevelOnContactOrEntry()
    {
        foreach (var message in new[] { "OnCollisionEnter", "OnTriggerEnter" })
        {
            var ball = Level<Mine_movemanager>("Level_3");
            var hazard = Host.Object("Saw");
            hazard.AddComponent<Killer>();
            // Contact passes a Collision for OnCollisionEnter and the other's Collider for
            // OnTriggerEnter; either must reload Level_3.
            Host.Contact(message, ball, hazard);
            Assert.True(Reloaded("Level_3"));
        }
    }

    [Fact]
    public void ALevelBallShowsAndRefreshesTheBanner()
    {
        foreach (var start in new System.Action[] { () => Level<Mine_movemanager>(), () => Level<Mine_movemanager_BOSSver>() })
        {
            // Hiding first and reading the count lets the asserts prove that starting the level
            // showed the banner and refreshed it once.
            AdMobManager.instance.hide();
            var refreshed = AdMobManager.instance.refreshCount;
            start();
            Assert.True(AdMobManager.instance.shown);
            Assert.Equal(refreshed + 1, AdMobManager.instance.refreshCount);
        }
    }

    [Fact]
    public void ContactsWithOtherTagsChangeNothing()
    {
        var selector = StageSelect();
        Host.Contact("OnCollisionStay", Host.Object("Rock", "Rock"), selector);
        Engine.Frame();
        Assert.Empty(GUI.drawn);

        var ball = Level<Mine_movemanager>("Level_2");
        foreach (var script in new[] { typeof(Play), typeof(Killer), typeof(Point), typeof(Goal_LV2) })
        {
            // Each script sits on an Untagged object that gets all three messages from a Rock;
            // then the ball touches a Rock, and level, points, save text, position and drawn GUI
            // must stay as built.
            var other = Host.Object(script.Name, "Untagged");
            other.AddComponent<AudioSource>();
            other.AddComponent(script);
            foreach (var message in new[] { "OnCollisionEnter", "OnCollisionStay", "OnTriggerEnter" })
                Host.Contact(message, other, Host.Object("Rock", "Rock"));
        }
        Host.Contact("OnCollisionStay", ball, Host.Object("Rock", "Rock"));
        Engine.Frame();
        Assert.Same(ball, GameObject.Find("Mine"));
        Assert.Equal("Level_2", Application.loadedLevelName);
        Assert.Equal("0", TextOf("Point_text"));
        Assert.Equal("", TextOf("Save_text"));
        Assert.Equal(new Vector3(0, 0, 0), ball.transform.localPosition);
        Assert.Empty(GUI.drawn);
    }
}
