/*
 * Handles reaching the goal in level 1 and reports to Google Play Games. Contact with a
 * "Mine"-tagged object stops this object's audio and sets goal to 1. While goal is 1, OnGUI pauses
 * time and parses the Point_text TextMesh as the score. It then reports the score to the
 * leaderboard, sets the achievement to 100, and draws buttons for top_menu, the leaderboard and
 * Level_2. The score callback sets s, and a status label below the panel follows s, using two
 * height tiers.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public class Goal_LV1 : MonoBehaviour {
	public int goal;
	/// <summary>
	/// Report state: 0 until the ReportScore callback runs, then 1 on success or 2 on failure.
	/// </summary>
	public int s;
	public int score;
    public GUISkin GUISK_Goal;
	public GUISkin GUISK_Goal_xHD;
	public GUISkin GUISK_Coment;
	public GUISkin GUISK_Coment_xHD;
	// Use this for initialization
	void Start () {
        Time.timeScale = 1f;
	}

	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionStay(Collision collision){
		if (collision.gameObject.tag == "Mine") {
			// audio is the legacy shortcut to this object's AudioSource; it is stopped when the
			// goal is reached.
			audio.Stop();	
			goal = 1;
		}
	}
    void OnGUI()
    {
        if (goal == 1)
        {
			if(Screen.height >= 1080){
				Time.timeScale = 0f;
				GUI.skin = GUISK_Goal;

				GUI.Box(new Rect(Screen.width / 2 - 350, Screen.height / 2 - 540, 700, 1080), "");
				GameObject Point_ob = GameObject.Find("Point_text");
				TextMesh Point_tm = (TextMesh)Point_ob.GetComponent("TextMesh");
				// int.Parse throws FormatException on text that is not a plain integer ("120"
				// parses, "120 pts" throws), which aborts the rest of this GUI pass.
				score = int.Parse(Point_tm.text);

				// These reports sit inside the branch OnGUI enters on every GUI event while goal
				// is 1, so they are issued on each pass. s holds whichever callback result arrived
				// last.
				Social.ReportScore(score,"LEADERBOARD_ID_PLACEHOLDER",(bool success) => {
					if(success==true){
					s=1;
					}
					else{
					s=2;
					}
				});
				// Progress 100.0 marks the achievement as complete; the callback ignores the
				// result.
				Social.ReportProgress ("ACHIEVEMENT_ID_PLACEHOLDER",100.0f, (bool success) => {
					
				});
		        GUI.Label(new Rect(Screen.width / 2 - 350, Screen.height / 2 - 200, 700, 400), Point_tm.text);

		        if (GUI.Button(new Rect(Screen.width / 2 - 335, Screen.height / 2 + 170, 140, 70), ""))
		        {
		            Application.LoadLevel("top_menu");
		        }
		        if (GUI.Button(new Rect(Screen.width / 2 - 145, Screen.height / 2 + 170, 270, 70), ""))
		        {
		            ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI("LEADERBOARD_ID_PLACEHOLDER");
		        }
		        if (GUI.Button(new Rect(Screen.width / 2 + 170, Screen.height / 2 + 170, 160, 70), ""))
		        {
		            Application.LoadLevel("Level_2");
		        }
			}
			else{
				
				Time.timeScale = 0f;
				GUI.skin = GUISK_Goal_xHD;
				
				// Same layout scaled by two-thirds (700 to 466, 1080 to 720) for every height
				// below 1080.
				GUI.Box(new Rect(Screen.width / 2 - 233, Screen.height / 2 - 360, 466, 720), "");
				GameObject Point_ob = GameObject.Find("Point_text");
				TextMesh Point_tm = (TextMesh)Point_ob.GetComponent("TextMesh");
				score = int.Parse(Point_tm.text);
				
				Social.ReportScore(score,"LEADERBOARD_ID_PLACEHOLDER",(bool success) => {
					if(success==true){
						s=1;
					}
					else{
						s=2;
					}
				});
				Social.ReportProgress ("ACHIEVEMENT_ID_PLACEHOLDER",100.0f, (bool success) => {
					
				});
				GUI.Label(new Rect(Screen.width / 2 - 350, Screen.height / 2 - 200, 700, 400), Point_tm.text);
				
				if (GUI.Button(new Rect(Screen.width / 2 - 225, Screen.height / 2 + 110, 100, 50), ""))
				{
					Application.LoadLevel("top_menu");
				}
				if (GUI.Button(new Rect(Screen.width / 2 - 100, Screen.height / 2 + 110, 185, 50), ""))
				{
					((PlayGamesPlatform)Social.Active).ShowLeaderboardUI("LEADERBOARD_ID_PLACEHOLDER");
				}
				if (GUI.Button(new Rect(Screen.width / 2 + 110, Screen.height / 2 + 110, 110, 50), ""))
				{
					Application.LoadLevel("Level_2");
				}
			}
		}
		// Status labels come after the panel so they draw on top. The s checks below need no goal
		// test because s changes only from callbacks registered inside the goal branch.
		if (goal == 1 && s == 0) {
			if(Screen.height >= 1080){
				GUI.skin = GUISK_Coment;
				GUI.Label(new Rect(Screen.width / 2 - 350, Screen.height / 2 + 160, 700, 200), "Sending your score.");
			}
			else{
				GUI.skin = GUISK_Coment_xHD;
				GUI.Label(new Rect(Screen.width / 2 - 250, Screen.height / 2 + 80, 500, 200), "Sending your score.");
			}
		}
		if (s == 1) {
			if(Screen.height >= 1080){
				GUI.skin = GUISK_Coment;
				GUI.Label(new Rect(Screen.width / 2 - 350, Screen.height / 2 + 160, 700, 200), "Succeed! Send your score.");
			}
			else{
				GUI.skin = GUISK_Coment_xHD;
				GUI.Label(new Rect(Screen.width / 2 - 250, Screen.height / 2 + 80, 500, 200), "Succeed! Send your score.");
			}
		}
		if (s == 2) {
			if(Screen.height >= 1080){
				GUI.skin = GUISK_Coment;
				GUI.Label(new Rect(Screen.width / 2 - 350, Screen.height / 2 + 160, 700, 200), "failed... Sent your score.");
			}
			else{
				GUI.skin = GUISK_Coment_xHD;
				GUI.Label(new Rect(Screen.width / 2 - 250, Screen.height / 2 + 80, 500, 200), "failed... Sent your score.");
			}
		}
    }
}
