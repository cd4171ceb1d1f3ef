using System.Linq;
using GooglePlayGames;
using GooglePlayGames.OurUtils;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Puts the engine, the device and the services back as a new start would leave them.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Screen.width = 1280;
        Screen.height = 720;
        Time.timeScale = 1;
        Engine.frameLength = Time.fixedDeltaTime;
        Engine.physicsTime = 0;
        AudioListener.volume = 1;
        Input.heldKeys.Clear();
        Input.acceleration = Vector3.zero;
        Application.quitCalled = false;
        Application.openedURL = null;
        PlayGamesPlatform.deviceHasAccount = true;
        PlayGamesPlatform.Instance.bestScores.Clear();
        PlayGamesPlatform.Instance.achievements.Clear();
        ServiceScreen.last = null;
    }

    /// <summary>Loads stage_select with the selector and a "Mine" ball and runs the first frame (sign-in).</summary>
    protected static GameObject StageSelect()
    {
        Application.LoadLevel("stage_select");
        var selector = Host.Object("Stage_select");
        selector.AddComponent<GUI_Stage_select>();
        Host.Object("Mine", "Mine");
        Engine.Frame();
        return selector;
    }

    /// <summary>The selector after the ball's contact, with its overlay drawn.</summary>
    protected static void OpenOverlay(GameObject selector)
    {
        Host.Contact("OnCollisionStay", GameObject.Find("Mine"), selector);
        Engine.Frame();
    }

    /// <summary>Loads a level with its ball, "Point_text" at 0 and "Save_text", and starts it.</summary>
    protected static GameObject Level<TBall>(string name = "Level_1") where TBall : MonoBehaviour
    {
        Application.LoadLevel(name);
        var ball = Host.Ball<TBall>();
        Host.Text("Point_text", "0");
        Host.Text("Save_text");
        Engine.Frame();
        return ball;
    }

    protected static bool Drew(string kind, string text) => GUI.drawn.Any(d => d.kind == kind && d.text == text);
    protected static float PanelWidth => GUI.drawn.First(d => d.kind == "Box").rect.width;
    protected static Vector3 Velocity(GameObject ball) => ball.GetComponent<Rigidbody>().velocity;
    protected static string TextOf(string name) => GameObject.Find(name).GetComponent<TextMesh>().text;
    protected static bool Reloaded(string level) => GameObject.Find("Mine") == null && Application.loadedLevelName == level;
}
