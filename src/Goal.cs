/*
 * Shows a goal panel once a "Mine"-tagged object touches this object. OnCollisionStay sets goal to
 * 1; OnGUI then pauses time, shows the Point_text TextMesh's text, and offers buttons to
 * stage_select or Level_1.
 */
using UnityEngine;

public class Goal : MonoBehaviour {
	public int goal;
	public GUISkin GUISK_Goal;
	// Use this for initialization
	void Start () {
		// Resets the global time scale, which a pause in another scene would otherwise carry into
		// this one.
		Time.timeScale = 1f;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionStay(Collision collision){
		if (collision.gameObject.tag == "Mine") {
			goal = 1;
		}
	}
	void OnGUI(){
		if (goal == 1) {
			Time.timeScale = 0f;
			GUI.skin = GUISK_Goal;

			GUI.Box(new Rect(Screen.width / 2 - 250, Screen.height / 2 - 400, 500, 800), "");
			// Looked up by name on each GUI pass; if no active object has that name, Find returns
			// null and the GetComponent call throws.
			GameObject Point_ob = GameObject.Find ("Point_text");
			TextMesh Point_tm = (TextMesh)Point_ob.GetComponent ("TextMesh");
			GUI.Label (new Rect (Screen.width / 2 - 250, Screen.height / 2 - 120, 500, 200), Point_tm.text);

			if(GUI.Button(new Rect(Screen.width / 2 - 250, Screen.height / 2 + 105, 110, 50), "")){
				Application.LoadLevel("stage_select");
			}
			if (GUI.Button (new Rect (Screen.width / 2 - 105, Screen.height / 2 + 105, 190, 50), "")) {
				Application.LoadLevel("Level_1");
			}
			GUI.Button (new Rect (Screen.width / 2 + 125, Screen.height / 2 + 105, 120, 50), "");
		}
	}
}
