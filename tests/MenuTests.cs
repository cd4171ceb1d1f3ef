/*
 * Drives the top menu and stage select through a simulated host: each test loads a scene, fakes
 * contacts, taps or key presses, advances frames with Engine.Frame, then checks the loaded level,
 * drawn GUI and service state. The SceneTest constructor resets screen, time, input and service
 * flags before each test. StageSelect must come before OpenOverlay, since its first frame signs in
 * and only a later ball contact plus frame draws the overlay.
 */
using GooglePlayGames;
using GooglePlayGames.OurUtils;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void BallTouchingPlayLoadsStageSelect()
    {
        Application.LoadLevel("top_menu");
        var play = Host.Object("Play");
        play.AddComponent<Play>();
        // The Play object receives the collision with the ball, and that alone switches the scene.
        Host.Contact("OnCollisionEnter", Host.Ball<Mine_movemanager>(), play);
        Assert.Equal("stage_select", Application.loadedLevelName);
    }

    [Fact]
    public void StageSelectHidesTheBannerSignsInAndShowsTheResult()
    {
        AdMobManager.instance.show();
        var selector = StageSelect();
        // After StageSelect's first frame the banner is hidden and sign-in has run, but no label
        // appears until the overlay opens.
        Assert.False(AdMobManager.instance.shown);
        Assert.True(PlayGamesPlatform.Instance.authenticated);
        Assert.DoesNotContain(GUI.drawn, d => d.kind == "Label");
        OpenOverlay(selector);
        Assert.True(Drew("Label", "Sign in successfully. google play game Service."));
        // A time scale of 0 shows that opening the overlay pauses the game.
        Assert.Equal(0, Time.timeScale);

        // With no device account the next sign-in fails; its text ends with a space, which Drew's
        // exact match needs.
        PlayGamesPlatform.deviceHasAccount = false;
        OpenOverlay(StageSelect());
        Assert.True(Drew("Label", "Sign in failed... google play game Service. "));
    }

    [Fact]
    public void EachLevelButtonOfEachLayoutLoadsItsLevel()
    {
        // Each tap loads a level, so every button gets a fresh stage select.
        foreach (var height in new[] { 1080, 720, 480 })
            for (var level = 1; level <= 10; level++)
            {
                Screen.height = height;
                OpenOverlay(StageSelect());
                Host.Tap("level " + level);
                Assert.Equal("Level_" + level, Application.loadedLevelName);
            }
    }

    [Fact]
    public void LayoutFollowsScreenHeightAndOnlyTheSmallerOnesHaveHint()
    {
        (int height, float panel, bool hint)[] layouts = { (1080, 1600, false), (1079, 1066, true), (720, 1066, true), (719, 800, true) };
        foreach (var layout in layouts)
        {
            Screen.height = layout.height;
            OpenOverlay(StageSelect());
            Assert.Equal(layout.panel, PanelWidth);
            Assert.Equal(layout.hint, Drew("Button", "hint"));
        }
    }

    [Fact]
    public void RankingAchievementsAndHintOpenTheirScreens()
    {
        var selector = StageSelect();
        OpenOverlay(selector);
        Host.Tap("online Ranking");
        Assert.StartsWith("Leaderboards", ServiceScreen.last);
        Host.Tap("achievements");
        Assert.StartsWith("Achievements", ServiceScreen.last);
        Host.Tap("hint");
        Assert.EndsWith("/hint/", Application.openedURL);
        // The three buttons open screens or a URL without leaving stage_select.
        Assert.Equal("stage_select", Application.loadedLevelName);
    }

    [Fact]
    public void EscapeQuitsWithTheOverlayClosedAndGoesToTopMenuWithItOpen()
    {
        var selector = StageSelect();
        Input.heldKeys.Add("escape");
        Engine.Frame();
        Assert.True(Application.quitCalled);
        Assert.Equal("stage_select", Application.loadedLevelName);

        // Clearing the key and quit flag keeps the first half's state from passing the second
        // half's checks.
        Input.heldKeys.Clear();
        Application.quitCalled = false;
        OpenOverlay(selector);
        Input.heldKeys.Add("escape");
        Engine.Frame();
        Assert.Equal("top_menu", Application.loadedLevelName);
        Assert.False(Application.quitCalled);
    }
}
