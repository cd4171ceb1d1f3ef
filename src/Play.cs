/*
 * Loads the stage_select scene when a Mine-tagged body collides with this object; other tags are
 * ignored.
 */
using UnityEngine;

public class Play : MonoBehaviour {


	void Start () {
    }
	
	void Update () {
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag != "Mine")
        {
            return;
        }
        Application.LoadLevel("stage_select");
    }
}
