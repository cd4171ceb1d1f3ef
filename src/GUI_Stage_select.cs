/*
 * Drives a stage-select menu. Start unpauses time, activates the Google Play Games platform and
 * starts sign-in, whose callback stores the outcome in s. Touching an object tagged "Mine" sets
 * open_select to 1. OnGUI then pauses time and draws ten level buttons plus leaderboard and
 * achievement buttons, sized by one of three screen-height tiers, followed by a sign-in status
 * label chosen from s. Update handles Escape, whose effect depends on open_select, and a one-shot
 * URL opened when ads_text matches a fixed string.
 */
using System;
using GooglePlayGames;
using GooglePlayGames.OurUtils;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class GUI_Stage_select : MonoBehaviour {

	public GUISkin GUISK_Stage_select;
	public GUISkin GUISK_Stage_select_xHD;
	public GUISkin GUISK_Stage_select_xxHD;
	public GUISkin GUISK_Login;
	public GUISkin GUISK_Login_xHD;
	public GUISkin GUISK_Login_xxHD;
	/// <summary>
	/// 0 until the player touches a "Mine"-tagged object, then 1; it gates the whole menu in OnGUI
	/// and switches Escape from quitting to loading top_menu.
	/// </summary>
	public int open_select;
	/// <summary>
	/// Sign-in state written by the Authenticate callback: 0 (default) while waiting, 1 on success,
	/// 2 on failure; OnGUI picks the status label from it.
	/// </summary>
	public int s;
	/// <summary>
	/// Latch for the URL check in Update: set to 1 the first time it fires so the page is opened
	/// once rather than on every frame.
	/// </summary>
	public int inp;
    /// <summary>
    /// This class never assigns it after the initialiser, so a match in Update can only come from a
    /// value set outside this class.
    /// </summary>
    public String ads_text = "";

	void Start () {
        AdMobManager.instance.hide();
        // Time.timeScale is global and carries across scene loads, so a scene reached from a
        // paused menu would start frozen without this reset.
        Time.timeScale = 1f;
		open_select = 0;
		// Activate makes Google Play Games the Social.Active platform, so it must run before
		// Social.localUser.Authenticate and the later Social UI calls.
		PlayGamesPlatform.Activate ();
		// The callback may run after Start returns; until then s stays 0 and OnGUI shows the
		// loading label.
		Social.localUser.Authenticate ((bool success) => {
			if(success==true){
				s = 1;
			}
			else{
				s = 2;
			}
		});
	}

	// Update is called once per frame
	void Update () {
		// GetKey reports a held key, not a single press: with the menu closed Escape quits the
		// app, and with it open Escape returns to top_menu.
		if (Input.GetKey (KeyCode.Escape)) {
			if (open_select == 0) {
				Application.Quit ();
			} else {
				Application.LoadLevel("top_menu");
			}
		}
		// Fires at most once per component instance: inp becomes 1 before the URL is opened, so
		// later frames with the same ads_text skip it.
		if (ads_text == "gtavadremove7" && inp == 0) {
			inp = 1;
			Application.OpenURL("http://www.soldenex.jp/apk/GTAV_atwiki_noads.apk");
		}
	}
	/// <summary>
	/// Called each physics step while contact lasts; once the menu opens, OnGUI sets timeScale to
	/// 0, which stops physics steps, but open_select stays 1.
	/// </summary>
	void OnCollisionStay(Collision collision){
		if (collision.gameObject.tag == "Mine") {
			open_select = 1;
		}
	}
	void OnGUI(){
		if (open_select == 1) {
			Time.timeScale = 0f;
			// Three layout tiers by screen height: 1080 or more at full size, 720 or more at about
			// two-thirds, anything smaller at about half. Each tier pairs its own skin with
			// hard-coded pixel rects centred on the screen.
			if(Screen.height >= 1080){
				GUI.skin = GUISK_Stage_select;

				// The panel is 1600×900 and centred: on a 1920×1080 screen it spans x 160–1760 and
				// y 90–990.
				GUI.Box(new Rect(Screen.width / 2 - 800, Screen.height / 2 - 450, 1600, 900), "");

				// Level buttons form a 5×2 grid of touching 300×150 cells, with columns at centre
				// −750, −450, −150, +150 and +450, leaving a 50 px margin inside the panel. Rows
				// start at centre −170 and +30, with a 50 px gap between them. On a 1920-wide
				// screen, level 1 starts at x 210 and level 5 ends at 1710.
				if (GUI.Button (new Rect (Screen.width / 2 - 750, Screen.height / 2 - 170, 300, 150), "level 1")) {
					// Scene names passed to LoadLevel must match scenes included in the build
					// settings.
					Application.LoadLevel("Level_1");
				}
				if (GUI.Button (new Rect (Screen.width / 2 - 450, Screen.height / 2 - 170, 300, 150), "level 2")) {
					Application.LoadLevel("Level_2");
				}
				if (GUI.Button (new Rect (Screen.width / 2 - 150, Screen.height / 2 - 170, 300, 150), "level 3")) {
					Application.LoadLevel("Level_3");
				}
				if (GUI.Button (new Rect (Screen.width / 2 + 150, Screen.height / 2 - 170, 300, 150), "level 4")) {
					Application.LoadLevel("Level_4");
				}
				if (GUI.Button (new Rect (Screen.width / 2 + 450, Screen.height / 2 - 170, 300, 150), "level 5")) {
					Application.LoadLevel("Level_5");
				}
				if (GUI.Button (new Rect (Screen.width / 2 - 750, Screen.height / 2 + 30, 300, 150), "level 6")) {
					Application.LoadLevel("Level_6");
				}
				if (GUI.Button (new Rect (Screen.width / 2 - 450, Screen.height / 2 + 30, 300, 150), "level 7")) {
					Application.LoadLevel("Level_7");
				}
				if (GUI.Button (new Rect (Screen.width / 2 - 150, Screen.height / 2 + 30, 300, 150), "level 8")) {
					Application.LoadLevel("Level_8");
				}
				if (GUI.Button (new Rect (Screen.width / 2 + 150, Screen.height / 2 + 30, 300, 150), "level 9")) {
					Application.LoadLevel("Level_9");
				}
				if (GUI.Button (new Rect (Screen.width / 2 + 450, Screen.height / 2 + 30, 300, 150), "level 10")) {
					Application.LoadLevel("Level_10");
				}

				// The leaderboard and achievement buttons share a row at centre +230, below the
				// second grid row, which ends at +180.
				if (GUI.Button (new Rect (Screen.width / 2 - 750, Screen.height / 2 + 230, 600, 100), "online Ranking")) {
					Social.ShowLeaderboardUI ();
				}
				if (GUI.Button (new Rect (Screen.width / 2 - 50, Screen.height / 2 + 230, 540, 100), "achievements")) {
					Social.ShowAchievementsUI (); 
				}
			}
			else if(Screen.height >= 720){
				// Same grid scaled to 200×100 cells stepping 200 px (−500 to +300), with rows at
				// −110 and +20, inside a 1066×600 panel; on a 1280×720 screen the panel spans x
				// 107–1173.
				GUI.skin = GUISK_Stage_select_xHD;

				GUI.Box(new Rect(Screen.width / 2 - 533, Screen.height / 2 - 300, 1066, 600), "");

				if (GUI.Button (new Rect (Screen.width / 2 - 500, Screen.height / 2 - 110, 200, 100), "level 1")) {
					Application.LoadLevel("Level_1");
				}
				if (GUI.Button (new Rect (Screen.width / 2 - 300, Screen.height / 2 - 110, 200, 100), "level 2")) {
					Application.LoadLevel("Level_2");
				}
				if (GUI.Button (new Rect (Screen.width / 2 - 100, Screen.height / 2 - 110, 200, 100), "level 3")) {
					Application.LoadLevel("Level_3");
				}
				if (GUI.Button (new Rect (Screen.width / 2 + 100, Screen.height / 2 - 110, 200, 100), "level 4")) {
					Application.LoadLevel("Level_4");
				}
				if (GUI.Button (new Rect (Screen.width / 2 + 300, Screen.height / 2 - 110, 200, 100), "level 5")) {
					Application.LoadLevel("Level_5");
				}
				if (GUI.Button (new Rect (Screen.width / 2 - 500, Screen.height / 2 + 20, 200, 100), "level 6")) {
					Application.LoadLevel("Level_6");
				}
				if (GUI.Button (new Rect (Screen.width / 2 - 300, Screen.height / 2 + 20, 200, 100), "level 7")) {
					Application.LoadLevel("Level_7");
				}
				if (GUI.Button (new Rect (Screen.width / 2 - 100, Screen.height / 2 + 20, 200, 100), "level 8")) {
					Application.LoadLevel("Level_8");
				}
				if (GUI.Button (new Rect (Screen.width / 2 + 100, Screen.height / 2 + 20, 200, 100), "level 9")) {
					Application.LoadLevel("Level_9");
				}
				if (GUI.Button (new Rect (Screen.width / 2 + 300, Screen.height / 2 + 20, 200, 100), "level 10")) {
					Application.LoadLevel("Level_10");
				}

				if (GUI.Button (new Rect (Screen.width / 2 - 500, Screen.height / 2 + 150, 400, 70), "online Ranking")) {
					Social.ShowLeaderboardUI ();
				}
				if (GUI.Button (new Rect (Screen.width / 2 - 50, Screen.height / 2 + 150, 360, 70), "achievements")) {
					Social.ShowAchievementsUI (); 
				}
				// The hint button spans centre +370 to +500, ending flush with the grid's right
				// edge at +500.
				if (GUI.Button (new Rect (Screen.width / 2 + 370, Screen.height / 2 + 150, 130, 70), "hint")) {
					Application.OpenURL("http://www.soldenex.jp/super_cube/hint/");
				}
			}
			else{
				// Fallback for heights under 720: 150×70 cells stepping 150 px (−375 to +225)
				// inside an 800×450 panel; on 854×480 the panel spans x 27–827 and y 15–465.
				GUI.skin = GUISK_Stage_select_xxHD;

				GUI.Box(new Rect(Screen.width / 2 - 400, Screen.height / 2 - 225, 800, 450), "");

				if (GUI.Button (new Rect (Screen.width / 2 - 375, Screen.height / 2 - 80, 150, 70), "level 1")) {
					Application.LoadLevel("Level_1");
				}
				if (GUI.Button (new Rect (Screen.width / 2 - 225, Screen.height / 2 - 80, 150, 70), "level 2")) {
					Application.LoadLevel("Level_2");
				}
				if (GUI.Button (new Rect (Screen.width / 2 - 75, Screen.height / 2 - 80, 150, 70), "level 3")) {
					Application.LoadLevel("Level_3");
				}
				if (GUI.Button (new Rect (Screen.width / 2 + 75, Screen.height / 2 - 80, 150, 70), "level 4")) {
					Application.LoadLevel("Level_4");
				}
				if (GUI.Button (new Rect (Screen.width / 2 + 225, Screen.height / 2 - 80, 150, 70), "level 5")) {
					Application.LoadLevel("Level_5");
				}
				if (GUI.Button (new Rect (Screen.width / 2 - 375, Screen.height / 2 + 20, 150, 70), "level 6")) {
					Application.LoadLevel("Level_6");
				}
				if (GUI.Button (new Rect (Screen.width / 2 - 225, Screen.height / 2 + 20, 150, 70), "level 7")) {
					Application.LoadLevel("Level_7");
				}
				if (GUI.Button (new Rect (Screen.width / 2 - 75, Screen.height / 2 + 20, 150, 70), "level 8")) {
					Application.LoadLevel("Level_8");
				}
				if (GUI.Button (new Rect (Screen.width / 2 + 75, Screen.height / 2 + 20, 150, 70), "level 9")) {
					Application.LoadLevel("Level_9");
				}
				if (GUI.Button (new Rect (Screen.width / 2 + 225, Screen.height / 2 + 20, 150, 70), "level 10")) {
					Application.LoadLevel("Level_10");
				}

				if (GUI.Button (new Rect (Screen.width / 2 - 375, Screen.height / 2 + 120, 250, 40), "online ranking")) {
					Social.ShowLeaderboardUI ();
				}
				if (GUI.Button (new Rect (Screen.width / 2 - 50, Screen.height / 2 + 120, 250, 40), "achievements")) {
					Social.ShowAchievementsUI (); 
				}
				if (GUI.Button (new Rect (Screen.width / 2 + 275, Screen.height / 2 + 120, 100, 40), "hint")) {
					Application.OpenURL("http://www.soldenex.jp/super_cube/hint/");
				}
			}

			// The status label is drawn after the buttons in the same pass. GUI.skin is reassigned
			// because the skin set above stays in effect for later GUI calls.
			if (open_select==1 && s==1) {
				if(Screen.height >= 1080){
					GUI.skin = GUISK_Login;
					GUI.Label (new Rect (Screen.width / 2 - 600, Screen.height / 2 + 290, 1500, 200), "Sign in successfully. google play game Service.");
				}
				else if(Screen.height >= 720){
					GUI.skin = GUISK_Login_xHD;
					GUI.Label (new Rect (Screen.width / 2 - 300, Screen.height / 2 + 160, 1000, 200), "Sign in successfully. google play game Service.");
				}
				else{
					GUI.skin = GUISK_Login_xxHD;
					GUI.Label (new Rect (Screen.width / 2 - 300, Screen.height / 2 + 90, 800, 200), "Sign in successfully. google play game Service.");
				}
				
			}
			// s is still 0 while the Authenticate callback has not yet run.
			if (open_select==1 && s==0) {
				if(Screen.height >= 1080){
					GUI.skin = GUISK_Login;
					GUI.Label (new Rect (Screen.width / 2 - 600, Screen.height / 2 + 290, 1500, 200), "loading.. google play game Service. ");
				}
				else if(Screen.height >= 720){
					GUI.skin = GUISK_Login_xHD;
					GUI.Label (new Rect (Screen.width / 2 - 300, Screen.height / 2 + 160, 1000, 200), "loading.. google play game Service. ");
				}
				else{
					GUI.skin = GUISK_Login_xxHD;
					GUI.Label (new Rect (Screen.width / 2 - 300, Screen.height / 2 + 90, 800, 200), "loading.. google play game Service. ");
				}
			}
			if (open_select==1 && s==2) {
				if(Screen.height >= 1080){
					GUI.skin = GUISK_Login;
					GUI.Label (new Rect (Screen.width / 2 - 600, Screen.height / 2 + 290, 1500, 200), "Sign in failed... google play game Service. ");
				}
				else if(Screen.height >= 720){
					GUI.skin = GUISK_Login_xHD;
					GUI.Label (new Rect (Screen.width / 2 - 300, Screen.height / 2 + 160, 1000, 200), "Sign in failed... google play game Service. ");
				}
				else{
					GUI.skin = GUISK_Login_xxHD;
					GUI.Label (new Rect (Screen.width / 2 - 300, Screen.height / 2 + 90, 800, 200), "Sign in failed... google play game Service. ");
				}
			}
		}
	}
}
