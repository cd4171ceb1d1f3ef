/*
 * Checks the goal scripts: ReachGoal builds a level with 300 points, sends the goal contact and
 * runs one frame, expecting the panel showing the points with time stopped. The tests then tap its
 * buttons by place and check the level loaded, the panel's label and width, and what
 * PlayGamesPlatform kept.
 */
using System;
using System.Linq;
using GooglePlayGames;
using GooglePlayGames.OurUtils;
using UnityEngine;
using Xunit;

public class GoalTests : SceneTest
{
    /// <summary>A level whose ball, with 300 points, touches the goal; then one frame draws the panel.</summary>
    static TextMesh ReachGoal(Type goalScript, string level)
    {
        var ball = Level<Mine_movemanager>(level);
        GameObject.Find("Point_text").GetComponent<TextMesh>().text = "300";
        var bossText = Host.Text("Enemy_BOSS_text", "0");
        var goal = Host.Object("Goal", "Goal");
        goal.AddComponent<AudioSource>();
        goal.AddComponent(goalScript);
        Host.Contact("OnCollisionStay", ball, goal);
        Engine.Frame();
        Assert.True(Drew("Label", "300"));
        Assert.Equal(0, Time.timeScale);
        return bossText;
    }

    [Fact]
    public void PlainGoalShowsThePointsAndGoesToStageSelectOrLevel1()
    {
        foreach (var (button, level) in new[] { (0, "stage_select"), (1, "Level_1") })
        {
            ReachGoal(typeof(Goal), "Level_4");
            Host.Tap(button);
            Assert.Equal(level, Application.loadedLevelName);
        }
    }

    [Theory]
    [InlineData(typeof(Goal_LV1), "Level_2")]
    [InlineData(typeof(Goal_LV2), "Level_3")]
    [InlineData(typeof(Goal_LV3), "Level_4")]
    [InlineData(typeof(Goal_LV4), "Level_5")]
    [InlineData(typeof(Goal_LV5), "Level_6")]
    [InlineData(typeof(Goal_LV6), "Level_7")]
    [InlineData(typeof(Goal_LV7), "Level_8")]
    [InlineData(typeof(Goal_LV8), "Level_9")]
    [InlineData(typeof(Goal_LV9), "Level_10")]
    [InlineData(typeof(Goal_LV10), "top_menu")]
    public void LevelGoalReportsTheScoreAndOpensTheNextLevel(Type goalScript, string next)
    {
        // Goal_LV10 leaves "10" after the seven letters of Goal_LV, giving Level_10.
        var level = "Level_" + goalScript.Name.Substring("Goal_LV".Length);
        var scores = PlayGamesPlatform.Instance.bestScores;
        // With no account every Authenticate fails and ReportScore keeps nothing, so the scores
        // stay empty and the label reports failure.
        PlayGamesPlatform.deviceHasAccount = false;
        StageSelect();
        ReachGoal(goalScript, level);
        Assert.True(Drew("Label", "failed... Sent your score."));
        Assert.Equal(466, PanelWidth);
        Assert.Empty(scores);

        PlayGamesPlatform.deviceHasAccount = true;
        StageSelect();
        Screen.width = 1920;
        Screen.height = 1080;
        var bossText = ReachGoal(goalScript, level);
        Assert.True(Drew("Label", "Succeed! Send your score."));
        Assert.Equal(700, PanelWidth);
        // ReportScore keeps one best score per board, so a single board holds the 300.
        Assert.Equal(300, scores.Values.Single());
        Assert.Equal(100, PlayGamesPlatform.Instance.achievements.Values.Single());
        Assert.Equal(goalScript == typeof(Goal_LV6) ? "1" : "0", bossText.text);

        // Only the width changes, to 1440; after one frame the panel is 466 wide for Goal_LV2 and
        // Goal_LV6 and stays 700 for the others.
        Screen.width = 1440;
        Engine.Frame();
        Assert.Equal(goalScript == typeof(Goal_LV2) || goalScript == typeof(Goal_LV6) ? 466 : 700, PanelWidth);
        Host.Tap(1);
        // ShowLeaderboardUI for one board prints that board with its best score, here the 300.
        Assert.Equal("Leaderboard: " + scores.Keys.Single() + ": 300", ServiceScreen.last);
        Host.Tap(2);
        Assert.Equal(next, Application.loadedLevelName);
    }
}
