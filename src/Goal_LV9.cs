/*
 * Shows a level's results once a Mine-tagged body rests against this object. The contact stops
 * this object's audio and sets goal, and OnGUI then freezes time and draws a panel with the score
 * taken from the Point_text TextMesh. It also reports that score to the active Social platform,
 * sets an achievement to 100 percent, and offers buttons for top_menu, the leaderboard UI and
 * Level_10. The report callback writes s, which picks the status label drawn under the panel. Each
 * element has two layouts and skins, chosen by whether the screen is at least 1080 pixels high.
 */
using UnityEngine;

public class Goal_LV9 : MonoBehaviour {

    /// <summary>
    /// Set to 1 by OnCollisionStay when a Mine-tagged body touches this object, and from then on
    /// OnGUI draws the results panel. Nothing in this class sets it back to 0.
    /// </summary>
    public int goal = 0;
    /// <summary>
    /// Score report state: 0 before any callback, 1 after a successful report, 2 after a failed
    /// one. It picks the status label OnGUI draws.
    /// </summary>
    public int s = 0;
    public int score;

    public GUISkin GUISK_Goal;
    public GUISkin GUISK_Goal_xHD;
    public GUISkin GUISK_Coment;
    public GUISkin GUISK_Coment_xHD;

    void Start () {
        // Time.timeScale is global and survives scene loads, so this undoes a freeze left by a
        // results or pause panel in the previous scene.
        Time.timeScale = 1;
    }
	
	void Update () {

    }
    void OnCollisionStay(Collision collision)
    {
        // Runs on every physics step while the contact lasts, and repeated calls just set the same
        // flag again.
        if (collision.gameObject.tag == "Mine")
        {
            audio.Stop();
            goal = 1;
        }
    }

    void OnGUI()
    {
        if (goal == 1)
        {
            if (Screen.height >= 1080)
            {
                // Freezing time halts physics and scaled timers, but OnGUI keeps running, so the
                // panel buttons still respond.
                Time.timeScale = 0;
                GUI.skin = GUISK_Goal;

                // On a 1080-pixel-high screen the 700x1080 box starts at y = 540 - 540 = 0, so it
                // fills the full height and is centred horizontally.
                GUI.Box(new Rect(Screen.width / 2 - 350, Screen.height / 2 - 540, 700, 1080), "");

                GameObject Point_ob = GameObject.Find("Point_text");
                TextMesh Point_tm = (TextMesh)Point_ob.GetComponent("TextMesh");
                // The score is read back from the on-screen text, which Point.OnTriggerEnter keeps
                // as a plain integer. int.Parse throws FormatException if that text is not a
                // number.
                score = int.Parse(Point_tm.text);
                // This block runs on each OnGUI pass while goal is 1, so a report is issued on
                // each pass, and s holds whichever result arrived last.
                Social.ReportScore(score, "LEADERBOARD_ID_PLACEHOLDER", success =>
                {
                    if (success == true)
                    {
                        s = 1;
                    }
                    else
                    {
                        s = 2;
                    }
                });

                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER", 100.0, success => { });

                GUI.Label(new Rect(Screen.width / 2 - 350, Screen.height / 2 - 200, 700, 400), Point_tm.text);

                if (GUI.Button(new Rect(Screen.width / 2 - 335, Screen.height / 2 + 170, 140, 70), ""))
                {
                    Application.LoadLevel("top_menu");
                }
                // The cast needs the active social platform to be a PlayGamesPlatform; with any
                // other platform it throws InvalidCastException.
                if (GUI.Button(new Rect(Screen.width / 2 - 145, Screen.height / 2 + 170, 270, 70), ""))
                {
                    ((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI("LEADERBOARD_ID_PLACEHOLDER");
                }
                if (GUI.Button(new Rect(Screen.width / 2 + 170, Screen.height / 2 + 170, 160, 70), ""))
                {
                    Application.LoadLevel("Level_10");
                }
            }
            else
            {
                Time.timeScale = 0;
                GUI.skin = GUISK_Goal_xHD;

                GUI.Box(new Rect(Screen.width / 2 - 233, Screen.height / 2 - 360, 466, 720), "");

                GameObject Point_ob = GameObject.Find("Point_text");
                TextMesh Point_tm = (TextMesh)Point_ob.GetComponent("TextMesh");
                score = int.Parse(Point_tm.text);
                Social.ReportScore(score, "LEADERBOARD_ID_PLACEHOLDER", success =>
                {
                    if (success == true)
                    {
                        s = 1;
                    }
                    else
                    {
                        s = 2;
                    }
                });

                Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER", 100.0, success => { });

                GUI.Label(new Rect(Screen.width / 2 - 350, Screen.height / 2 - 200, 700, 400), Point_tm.text);

                if (GUI.Button(new Rect(Screen.width / 2 - 225, Screen.height / 2 + 110, 100, 50), ""))
                {
                    Application.LoadLevel("top_menu");
                }
                if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 + 110, 185, 50), ""))
                {
                    ((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI("LEADERBOARD_ID_PLACEHOLDER");
                }
                if (GUI.Button(new Rect(Screen.width / 2 + 110, Screen.height / 2 + 110, 110, 50), ""))
                {
                    Application.LoadLevel("Level_10");
                }
            }
        }
        // s stays 0 until the first report callback returns, so this label fills the wait.
        if (goal == 1 && s == 0)
        {
            if (Screen.height >= 1080)
            {
                GUI.skin = GUISK_Coment;

                GUI.Label(new Rect(Screen.width / 2 - 350, Screen.height / 2 + 160, 700, 200), "Sending your score.");
            }
            else
            {
                GUI.skin = GUISK_Coment_xHD;

                GUI.Label(new Rect(Screen.width / 2 - 250, Screen.height / 2 + 80, 500, 200), "Sending your score.");
            }
        }
        // This check does not test goal, but s changes only inside the report callback, which
        // starts only after goal is 1.
        if (s == 1)
        {
            if (Screen.height >= 1080)
            {
                GUI.skin = GUISK_Coment;

                GUI.Label(new Rect(Screen.width / 2 - 350, Screen.height / 2 + 160, 700, 200), "Succeed! Send your score.");
            }
            else
            {
                GUI.skin = GUISK_Coment_xHD;

                GUI.Label(new Rect(Screen.width / 2 - 250, Screen.height / 2 + 80, 500, 200), "Succeed! Send your score.");
            }
        }
        if (s == 2)
        {
            if (Screen.height >= 1080)
            {
                GUI.skin = GUISK_Coment;

                GUI.Label(new Rect(Screen.width / 2 - 350, Screen.height / 2 + 160, 700, 200), "failed... Sent your score.");
            }
            else
            {
                GUI.skin = GUISK_Coment_xHD;

                GUI.Label(new Rect(Screen.width / 2 - 250, Screen.height / 2 + 80, 500, 200), "failed... Sent your score.");
            }
        }
    }
}
