/*
 * Spinning pickup that, when the Mine enters its trigger, adds 100 to the integer in Point_text
 * ("300" becomes "400") and deactivates itself. It rotates only while time is not frozen.
 */
using UnityEngine;

public class Point : MonoBehaviour {

    public int point;

	void Start () {
    }
	
	void Update () 
    {
        if (Time.timeScale != 0)
        {
            transform.Rotate(1, 1, 1);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag != "Mine")
        {
            return;
        }
        GameObject Point_t = GameObject.Find("Point_text");
        TextMesh Point_text = (TextMesh)Point_t.GetComponent("TextMesh");
        point = int.Parse(Point_text.text) + 100;
        Point_text.text = point.ToString();
        gameObject.SetActiveRecursively(false);
    }
}
