/*
 * Shows the level 7 clear screen after this object touches something tagged Mine. The contact
 * stops this object's audio and sets goal to 1. From then on, OnGUI freezes time, parses the score
 * from Point_text, and sends it and the achievement through Social, with buttons for the top menu,
 * the leaderboard and Level_8. The ReportScore callback fills s, which selects the status line,
 * and a screen height of 1080 picks between two layouts.
 */
using UnityEngine;
using GooglePlayGames;

public class Goal_LV7 : MonoBehaviour {

	/// <summary>
	/// Becomes 1 on a Mine contact and stays 1, which keeps OnGUI drawing the clear panel.
	/// </summary>
	public int goal;
	/// <summary>
	/// Holds 0 until the report answers, then 1 for success or 2 for failure.
	/// </summary>
	public int s;
	/// <summary>
	/// Reparsed from Point_text on each OnGUI pass once goal is 1.
	/// </summary>
	public int score;
	public GUISkin GUISK_Goal;
	public GUISkin GUISK_Goal_xHD;
	public GUISkin GUISK_Coment;
	public GUISkin GUISK_Coment_xHD;


	// Use this for initialization
	void Start ()
	{
		// The time scale persists across LoadLevel, so this restores normal speed after an earlier
		// clear screen's pause.
		Time.timeScale = 1f;
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Unity calls this on each physics step while touching, so audio.Stop and the assignment
	/// repeat harmlessly.
	/// </summary>
	void OnCollisionStay(Collision collision){
	
		if (collision.gameObject.tag=="Mine") {
		
			audio.Stop();
			goal=1;
		}
	}

	void OnGUI(){

		//The goal filter.
		if (goal == 1) {
						// Example: 1920x1080 puts the 700x1080 box at x = 610, y = 0, filling the
						// height.
						if(Screen.height>=1080){
						
						// Freezes the level behind the panel, while OnGUI keeps working so the
						// buttons respond.
						Time.timeScale = 0f;
		
						GUI.skin = GUISK_Goal;

						GUI.Box (new Rect (Screen.width / 2 - 350, Screen.height / 2 - 540, 700, 1080), string.Empty);

						GameObject Point_ob = GameObject.Find("Point_text");
						
						TextMesh Point_tm = (TextMesh)Point_ob.GetComponent("TextMesh");

						// GameObject.Find gives null without an active Point_text, and int.Parse
						// throws on text that is not a plain integer.
						score=int.Parse(Point_tm.text);
						
						// This call runs on every OnGUI pass while goal is 1; the latest callback
						// decides s.
						Social.ReportScore (score, "YOUR_LEADERBOARD_ID_LEVEL_7", (bool success) => {
								if (success) {
										s = 1;
								} else {
										s = 2;
								}
						});
					
					// A progress of 100 marks the achievement as unlocked, and its result is not
					// checked.
					Social.ReportProgress("YOUR_ACHIEVEMENT_ID_LEVEL_7", 100, (bool success) => {});

						GUI.Label (new Rect (Screen.width / 2 - 350, Screen.height / 2 - 200, 700, 400), Point_tm.text);
					
						// The row sits 170 px below centre: top_menu, the leaderboard, then
						// Level_8. The text is empty, so the skin draws them.
						if (GUI.Button (new Rect (Screen.width / 2 - 335, Screen.height / 2 + 170, 140, 70), string.Empty)) {
								Application.LoadLevel ("top_menu");
						}

						if (GUI.Button (new Rect (Screen.width / 2 - 145, Screen.height / 2 + 170, 270, 70), string.Empty)) {
				
								((PlayGamesPlatform)Social.Active).ShowLeaderboardUI ("YOUR_LEADERBOARD_ID_LEVEL_7");
						}

						if (GUI.Button (new Rect (Screen.width / 2 + 170, Screen.height / 2 + 170, 160, 70), string.Empty)) {
								Application.LoadLevel ("Level_8");
						}
				
				}else{
						
					// Example: 1280x720 puts the 466x720 box at x = 640 - 233 = 407, y = 0.
					Time.timeScale = 0f;
						
					GUI.skin = GUISK_Goal_xHD;
					
					GUI.Box (new Rect (Screen.width / 2 - 233, Screen.height / 2 - 360, 466, 720), string.Empty);
					
					GameObject Point_ob = GameObject.Find("Point_text");
					
					TextMesh Point_tm = (TextMesh)Point_ob.GetComponent("TextMesh");
					
					score=int.Parse(Point_tm.text);
					
					Social.ReportScore (score, "YOUR_LEADERBOARD_ID_LEVEL_7", (bool success) => {
							if (success) {
									s = 1;
							} else {
									s = 2;
							}
					});
					
					Social.ReportProgress("YOUR_ACHIEVEMENT_ID_LEVEL_7", 100, (bool success) => {});
					
					GUI.Label (new Rect (Screen.width / 2 - 350, Screen.height / 2 - 200, 700, 400), Point_tm.text);
					
					if (GUI.Button (new Rect (Screen.width / 2 - 225, Screen.height / 2 + 110, 100, 50), string.Empty)) {
						
						Application.LoadLevel ("top_menu");
					}
					
					if (GUI.Button (new Rect (Screen.width / 2 - 100, Screen.height / 2 + 110, 185, 50), string.Empty)) {
						
						((PlayGamesPlatform)Social.Active).ShowLeaderboardUI ("YOUR_LEADERBOARD_ID_LEVEL_7");
					}
					
					if (GUI.Button (new Rect (Screen.width / 2 + 110, Screen.height / 2 + 110, 110, 50), string.Empty)) {
						
						Application.LoadLevel ("Level_8");
					}			
							
				}

		}

		//Sendning score.
		if (goal == 1 && s == 0) {
				// This label waits for the callback; afterwards the s == 1 or s == 2 label
				// replaces it in the same rectangle.
				if(Screen.height>=1080){
								GUI.skin = GUISK_Coment;
								GUI.Label (new Rect (Screen.width / 2 - 350, Screen.height / 2 + 160, 700, 200), "Sending your score.");
						}else{
								GUI.skin = GUISK_Coment_xHD;
								GUI.Label (new Rect (Screen.width / 2 - 250, Screen.height / 2 + 80, 500, 200), "Sending your score.");
						}
				}

		// Because s changes only in the report callback, this can show only after the panel has
		// reported.
		if (s == 1) {
				if(Screen.height>=1080){
								GUI.skin = GUISK_Coment;
								GUI.Label (new Rect (Screen.width / 2 - 350, Screen.height / 2 + 160, 700, 200), "Succeed! Send your score.");
						}else{
								GUI.skin = GUISK_Coment_xHD;
								GUI.Label (new Rect (Screen.width / 2 - 250, Screen.height / 2 + 80, 500, 200), "Succeed! Send your score.");
						}
				}

		if (s == 2) {
				if(Screen.height>=1080){
								GUI.skin = GUISK_Coment;
								GUI.Label (new Rect (Screen.width / 2 - 350, Screen.height / 2 + 160, 700, 200), "failed... Sent your score.");
						}else{
								GUI.skin = GUISK_Coment_xHD;
								GUI.Label (new Rect (Screen.width / 2 - 250, Screen.height / 2 + 80, 500, 200), "failed... Sent your score.");
						}
				}



	}
	
}
