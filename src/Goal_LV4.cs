/*
 * Shows the result screen for the fourth track once an object tagged Mine stays in contact with
 * this goal. OnCollisionStay stops the attached audio and sets goal to 1. After that, each OnGUI
 * pass freezes time, parses the score from the Point_text TextMesh, reports it to the track's
 * leaderboard, unlocks the level achievement and draws home, ranking and next-level buttons, the
 * last of which loads Level_5. The report's callback stores its outcome in s, which selects the
 * status line. Screens at least 1080 pixels tall use the full-HD skins and coordinates, and
 * shorter ones use the smaller set.
 */
using UnityEngine;
using GooglePlayGames;

// ゴールシーン用クラス
public class Goal_LV4 : MonoBehaviour {
	
	/// <summary>
	/// Set by the collision and read by OnGUI; while it is 1, every GUI pass redraws the whole
	/// result panel and repeats the score read and both reports.
	/// </summary>
	public int goal;	//リザルト判定用変数	0=未実行,1=実行
	public int s;	//スコア送信結果判定用変数	0=送信中,1=送信成功,2=送信失敗
	public int score;	//スコア記録用変数
	public GUISkin GUISK_Goal;				//ゴール画面用GUISkin
	public GUISkin GUISK_Goal_xHD;	//低画素用ゴール画面用GUISkin
	public GUISkin GUISK_Coment;			//通常コメント画面用GUISkin
	public GUISkin GUISK_Coment_xHD;	//低画素用コメント画面用GUISkin
	
	// 開始時更新
	void Start () {
		// Time.timeScale is global and kept across scene loads, so this undoes a 0 from an earlier
		// result screen; without it the level would start paused.
		Time.timeScale = 1;
	}
	
	// 毎フレーム更新
	void Update () {
		
	}
	
	// オブジェクト衝突時に実行
	void OnCollisionStay(Collision collision) {
		if(collision.gameObject.tag == "Mine"){		//Mineがゴールに当たった時
			// Stops only the AudioSource on this goal object.
			audio.Stop();		//BGMを停止
			goal = 1;		//リザルトスクリーンを開始
		}
	}
	
	// GUI表示時更新
	void OnGUI() {
		// リザルト表示時
		if(goal == 1){
			
			// フルHD画面
			if(Screen.height >= 1080){
				//ゲーム停止
				Time.timeScale = 0;
				//フォント変更
				GUI.skin = GUISK_Goal;
				
				// ゴール画面表示
				GUI.Box(new Rect(Screen.width / 2 - 350,Screen.height / 2 - 540,700,1080),"");
				//スコア変数取得
				GameObject pointtext = GameObject.Find("Point_text");
				// Needs a Point_text object with a TextMesh holding an integer such as "980";
				// otherwise Find gives null or int.Parse throws.
				TextMesh points = (TextMesh)pointtext.GetComponent("TextMesh");
				score = int.Parse(points.text);
				
				// リーダーボードに送信, 成功の場合sを1に, 失敗の場合2に
				Social.ReportScore(score, "LEADERBOARD_ID_TRACK4", (bool success) => {
					if(success){
						s = 1;
					}else{
						s = 2;
					}
				});
				
				// 実績を解除
				Social.ReportProgress("ACHIEVEMENT_ID_LV4", 100.0f, (bool success) => {
				});
				
				// スコア表示
				GUI.Label(new Rect(Screen.width / 2 - 350 ,Screen.height / 2 - 200,700,400),points.text);
				
				// ホームボタン
				if(GUI.Button(new Rect(Screen.width / 2 -335,Screen.height / 2 + 170,140,70),"")){
					Application.LoadLevel("top_menu");
				}
				
				// ランキングボタン
				if(GUI.Button(new Rect(Screen.width / 2 -145,Screen.height / 2 + 170,270,70),"")){
					((PlayGamesPlatform)Social.Active).ShowLeaderboardUI("LEADERBOARD_ID_TRACK4");
				}
				
				// 次のレベルボタン
				if(GUI.Button(new Rect(Screen.width / 2 + 170,Screen.height / 2 + 170,160,70),"")){
					Application.LoadLevel("Level_5");
				}
			// 低画素の場合
			}else{
				//ゲーム停止
				Time.timeScale = 0;
				//フォント変更
				GUI.skin = GUISK_Goal_xHD;
				
				// ゴール画面表示
				GUI.Box(new Rect(Screen.width / 2 -233,Screen.height / 2 - 360,466,720),"");
				//スコア変数取得
				GameObject pointtext = GameObject.Find("Point_text");
				TextMesh points = (TextMesh)pointtext.GetComponent("TextMesh");
				score = int.Parse(points.text);
				
				// リーダーボードに送信, 成功の場合sを1に, 失敗の場合2に
				Social.ReportScore(score, "LEADERBOARD_ID_TRACK4", (bool success) => {
					if(success){
						s = 1;
					}else{
						s = 2;
					}
				});
				
				// 実績を解除
				Social.ReportProgress("ACHIEVEMENT_ID_LV4", 100.0f, (bool success) => {
				});
				
				// スコア表示
				GUI.Label(new Rect(Screen.width / 2 - 350 ,Screen.height / 2 - 200,700,400),points.text);
				
				// ホームボタン
				if(GUI.Button(new Rect(Screen.width / 2 -225,Screen.height / 2 + 110,100,50),"")){
					Application.LoadLevel("top_menu");
				}
				
				// ランキングボタン
				if(GUI.Button(new Rect(Screen.width / 2 -100,Screen.height / 2 + 110,185,50),"")){
					((PlayGamesPlatform)Social.Active).ShowLeaderboardUI("LEADERBOARD_ID_TRACK4");
				}
				
				// 次のレベルボタン
				if(GUI.Button(new Rect(Screen.width / 2 + 110,Screen.height / 2 + 110,110,50),"")){
					// Example on 1280x720: home spans x 415 to 515, ranking spans 540 to 725 and
					// this button spans 750 to 860, all at y = 470.
					Application.LoadLevel("Level_5");
				}
			}
		}
		
		// 送信中
		if(goal == 1 && s == 0){
			// On a 2560x1440 screen this branch is taken, and the label starts at x = 1280 - 350 =
			// 930 and y = 720 + 160 = 880.
			if(Screen.height >= 1080){
				//フォント変更
				GUI.skin = GUISK_Coment;
				
				// コメント
				GUI.Label(new Rect(Screen.width / 2 - 350,Screen.height / 2 + 160,700,200),"Sending your score.");
			}else{
				//フォント変更
				GUI.skin = GUISK_Coment_xHD;
				
				// コメント
				GUI.Label(new Rect(Screen.width / 2 - 250,Screen.height / 2 + 80,500,200),"Sending your score.");
			}
		}
		
		// 送信成功時
		if(s == 1){
			if(Screen.height >= 1080){
				//フォント変更
				GUI.skin = GUISK_Coment;
				
				// コメント
				GUI.Label(new Rect(Screen.width / 2 - 350,Screen.height / 2 + 160,700,200),"Succeed! Send your score.");
			}else{
				//フォント変更
				GUI.skin = GUISK_Coment_xHD;
				
				// コメント
				GUI.Label(new Rect(Screen.width / 2 - 250,Screen.height / 2 + 80,500,200),"Succeed! Send your score.");
			}
		}
		
		// 送信失敗時
		if(s == 2){
			if(Screen.height >= 1080){
				//フォント変更
				GUI.skin = GUISK_Coment;
				
				// コメント
				GUI.Label(new Rect(Screen.width / 2 - 350,Screen.height / 2 + 160,700,200),"failed... Sent your score.");
			}else{
				//フォント変更
				GUI.skin = GUISK_Coment_xHD;
				
				// コメント
				GUI.Label(new Rect(Screen.width / 2 - 250,Screen.height / 2 + 80,500,200),"failed... Sent your score.");
			}
		}
	}
}
