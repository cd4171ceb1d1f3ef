/*
 * Restarts the current scene, reloading it by index, when a Mine-tagged body either collides with
 * this object or enters its trigger; other tags are ignored.
 */
using UnityEngine;

public class Killer : MonoBehaviour {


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
        Application.LoadLevel(Application.loadedLevel);
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag != "Mine")
        {
            return;
        }
        Application.LoadLevel(Application.loadedLevel);
    }
}
