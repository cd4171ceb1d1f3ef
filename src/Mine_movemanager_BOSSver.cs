/*
 * Controls the player ball on a boss stage, with the same tap buffering, tilt and arrow forces,
 * speed clamp and jump handling as Mine_movemanager, but without a checkpoint. Touching Credits
 * sets all_stop, which ends Update's input, pause and game-over handling. While that contact
 * lasts, the ball is pushed right on each step unless the Enemy_BOSS_text TextMesh reads "1".
 * OnGUI writes "1" to that text while the pause menu is open and "0" on resume, so the text
 * mirrors the pause state. Entering an Enemy_BOSS trigger reloads the level unless the game is
 * paused.
 */
using UnityEngine;

public class Mine_movemanager_BOSSver : MonoBehaviour
{
    private int open_pause = 0;
    /// <summary>
    /// Set to 1 by Credits contact, and nothing in this class clears it. Update then skips input,
    /// pause and the game-over timer, while OnCollisionStay still handles jumps and contacts.
    /// </summary>
    private int all_stop = 0;
    private int game_over = 0;
    private int goal = 0;
    /// <summary>
    /// A tap is read once a frame in Update and kept in tap until the next physics step, which moves it
    /// to jump_tap for that one step's contacts.
    /// </summary>
    private int tap = 0;
    private int jump_tap = 0;
    public GUISkin GUISK_Pause;
    private float time = 0;
    public AudioClip audioClip;
    public GameObject gameoverTEXT;

    private AudioSource audioSource;
    private Vector3 vel;

    /// <summary>
    /// Distance the ball is moved to the right on each Credits contact step.
    /// </summary>
    private float nudge = 0.08f;
    private float maxVel = 10f;

    void Start()
    {
        audioSource = gameObject.GetComponent<AudioSource>();
        gameoverTEXT = GameObject.Find("/Mine/Gameover");
        AdMobManager.instance.show();
        AdMobManager.instance.refresh();
    }
    void Update()
    {
        // The tap is recorded before the all_stop check, so tap jumps keep working after Credits
        // contact even though tilt and arrow keys stop.
        if (Input.GetMouseButtonDown(0) && open_pause != 1)
        {
            tap = 1;
        }
        if (all_stop == 0)
        {
            var dir = new Vector3(Input.acceleration.x * 20, 0, 0);
            if (game_over == 1)
            {
                time += Time.deltaTime;
                transform.rigidbody.AddForce(0f, 50f, 0f);
                gameoverTEXT.transform.Translate(0f, 0f, 0.2f);
                // There is no checkpoint in this version, so a finished game-over sequence always
                // reloads the scene.
                if (time >= 1.5)
                {
                    Application.LoadLevel(Application.loadedLevel);
                }
            }
            else
            {
                if (Input.GetKey("right"))
                {
                    if (open_pause != 1)
                    {
                        transform.rigidbody.AddForce(10, 0, 0);
                    }
                }
                else if(Input.GetKey("left"))
                {
                    if (open_pause != 1)
                    {
                        transform.rigidbody.AddForce(-10, 0, 0);
                    }
                }
                if (open_pause != 1)
                {
                    rigidbody.AddForce(dir);
                }

                if (Input.GetKey(KeyCode.Escape) && Application.loadedLevelName != "top_menu" && all_stop != 1)
                {
                    open_pause = 1;
                }

                if (Time.timeScale != 1)
                {
                    // Audio is silenced entirely whenever time is scaled away from 1.
                    AudioListener.volume = 0.0f;
                }
                else
                {
                    AudioListener.volume = 1;
                }
            }
        }
    }
    void FixedUpdate()
    {
        jump_tap = tap;
        tap = 0;
        transform.rigidbody.AddForce(0, 0, 0);
        rigidbody.velocity = Vector3.ClampMagnitude(rigidbody.velocity, maxVel);
    }
    void OnCollisionStay(Collision collision)
    {
        if (jump_tap == 1 || Input.GetKey(KeyCode.Space))
        {
            // Only Floor and Block allow jumps here, since this version has no Save_point
            // handling.
            if (collision.gameObject.tag == "Floor" || collision.gameObject.tag == "Block")
            {
                if (open_pause != 1)
                {
                    audio.Play();
                    transform.rigidbody.AddForce(0, 500, 0);
                }
            }
        }
        if (collision.gameObject.tag == "Enemy")
        {
            game_over = 1;
        }
        // Translate moves the transform directly rather than through forces, so the push happens
        // even though player control has stopped.
        if (collision.gameObject.tag == "Credits")
        {
            all_stop = 1;
            GameObject BOSS_ob = GameObject.Find("Enemy_BOSS_text");
            TextMesh BOSS_tm = (TextMesh)BOSS_ob.GetComponent("TextMesh");

            // While the text is not "1" (not paused), each "Credits" contact step moves the ball
            // right by nudge (0.08 units). When it is "1" the ball stays put.
            if (BOSS_tm.text != "1")
            {
                transform.Translate(Vector3.right * nudge);
            }
            else
            {
                transform.Translate(Vector3.zero * nudge);
            }
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Point")
        {
            audioSource.PlayOneShot(audioClip);
        }
        // The boss trigger restarts the level only while the pause menu is closed.
        if (other.gameObject.tag == "Enemy_BOSS" && open_pause == 0)
        {
            Application.LoadLevel(Application.loadedLevel);
        }
    }

    void OnGUI()
    {
        if (open_pause == 1)
        {
            // The text is written on every GUI pass while paused, so it stays "1" and the Credits
            // push holds still. If no object has this name, Find returns null and the next line
            // throws NullReferenceException.
            GameObject BOSS_ob = GameObject.Find("Enemy_BOSS_text");
            TextMesh BOSS_tm = (TextMesh)BOSS_ob.GetComponent("TextMesh");
            BOSS_tm.text = "1";

            Time.timeScale = 0;
            GUI.skin = GUISK_Pause;
            if (Screen.height >= 1080)
            {
                GUI.Box(new Rect(Screen.width / 2 - 350, Screen.height / 2 - 540, 700, 1080), "");
                {
                    if (GUI.Button(new Rect(Screen.width / 2 - 315, Screen.height / 2 - 70, 630, 140), ""))
                    {
                        Time.timeScale = 1;
                        // Resume sets the text back to "0" together with time, so the Credits push
                        // continues.
                        BOSS_tm.text = "0";
                        open_pause = 0;
                    }
                    if (GUI.Button(new Rect(Screen.width / 2 - 320, Screen.height / 2 + 175, 150, 60), ""))
                    {
                        Application.LoadLevel("top_menu");
                    }
                    if (GUI.Button(new Rect(Screen.width / 2 - 120, Screen.height / 2 + 175, 250, 60), ""))
                    {
                        Application.LoadLevel(Application.loadedLevel);
                    }
                    if (GUI.Button(new Rect(Screen.width / 2 + 185, Screen.height / 2 + 175, 140, 60), ""))
                    {
                        Application.Quit();
                    }
                }
            }
            else
            {
                GUI.Box(new Rect(Screen.width / 2 - 233, Screen.height / 2 - 360, 466, 720), "");
                {
                    // The smaller layout puts the same resume, top_menu, reload and quit buttons
                    // in a 466x720 box.
                    if (GUI.Button(new Rect(Screen.width / 2 - 210, Screen.height / 2 - 44, 420, 90), ""))
                    {
                        Time.timeScale = 1;
                        BOSS_tm.text = "0";
                        open_pause = 0;
                    }
                    if (GUI.Button(new Rect(Screen.width / 2 - 220, Screen.height / 2 + 110, 110, 50), ""))
                    {
                        Application.LoadLevel("top_menu");
                    }
                    if (GUI.Button(new Rect(Screen.width / 2 - 85, Screen.height / 2 + 110, 170, 50), ""))
                    {
                        Application.LoadLevel(Application.loadedLevel);
                    }
                    if (GUI.Button(new Rect(Screen.width / 2 + 115, Screen.height / 2 + 110, 110, 50), ""))
                    {
                        Application.Quit();
                    }
                }
            }
        }
    }
}
