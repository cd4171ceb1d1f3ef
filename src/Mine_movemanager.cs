/*
 * Drives the player ball. Update turns taps, arrow keys and device tilt into forces, opens the
 * pause menu on Escape, and runs the game-over sequence. FixedUpdate hands the buffered tap to
 * physics and clamps speed. OnCollisionStay applies jumps and reacts to tagged objects: Enemy
 * starts game over, Goal ends play, back and High_JUMP move the ball, and the first Save_point
 * stores a checkpoint. OnGUI draws the pause menu while open_pause is 1, and the int fields serve
 * as 0/1 flags shared between these callbacks.
 */
using UnityEngine;

public class Mine_movemanager : MonoBehaviour {

    /// <summary>
    /// 1 while the pause menu is open. It blocks taps, tilt, arrow-key forces and jumps, and OnGUI
    /// keeps time frozen while it stays set.
    /// </summary>
    public int open_pause = 0;
    /// <summary>
    /// Set by Enemy contact. Update then runs the 1.5-second game-over sequence instead of normal
    /// input.
    /// </summary>
    public int game_over = 0;
    /// <summary>
    /// 0 until the first Save_point contact stores Save_p. Once it is 1, game over respawns the
    /// ball at Save_p instead of reloading the scene.
    /// </summary>
    public int Save = 0;
    public int back = 0;
    public int goal = 0;
    /// <summary>
    /// A tap is read once a frame in Update and kept in tap until the next physics step, which moves it
    /// to jump_tap for that one step's contacts.
    /// </summary>
    private int tap = 0;
    private int jump_tap = 0;
    public GUISkin GUISK_Pause;
    public float time = 0;
    public AudioClip audioClip;
    public GameObject gameoverTEXT;

    private AudioSource audioSource;
    public Vector3 Save_p;

    public float maxVel = 10f;
    private float nudge = 0.2f;

    void Start () {
        audioSource = gameObject.GetComponent<AudioSource>();
        gameoverTEXT = GameObject.Find("/Mine/Gameover");
        AdMobManager.instance.show();
        AdMobManager.instance.refresh();
    }
    void Update () {
        if (Input.GetMouseButtonDown(0) && open_pause != 1)
        {
            tap = 1;
        }
        // Tilt x is scaled by 20, so a tilt reading of 0.5 gives a sideways force of 10, the same
        // as holding an arrow key.
        var dir = new Vector3(Input.acceleration.x * 20, 0, 0);
        if (game_over == 1)
        {
            // Time.deltaTime is scaled, so while time is frozen the game-over timer does not
            // advance.
            time += Time.deltaTime;
            transform.rigidbody.AddForce(0f, 50f, 0f);
            gameoverTEXT.transform.Translate(0f, 0f, 0.2f);
            if (time >= 1.5)
            {
                if (Save == 1)
                {
                    // Clearing the flag and the timer lets a later Enemy contact start a fresh
                    // 1.5-second sequence.
                    game_over = 0;
                    time = 0;
                    gameoverTEXT.transform.localPosition = Save_p * 100;
                    transform.localPosition = Save_p;
                }
                else
                {
                    // Without a checkpoint the scene is reloaded by index, which resets everything
                    // in it, including the point text.
                    Application.LoadLevel(Application.loadedLevel);
                }
            }
        }
        else
        {
            // Right is checked first, so holding both arrows pushes right only.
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

            // Pausing is refused on top_menu and after the goal, so the pause panel cannot open
            // over the results panel.
            if (Input.GetKey(KeyCode.Escape) && Application.loadedLevelName != "top_menu" && goal != 1)
            {
                open_pause = 1;
            }

            // Audio is dimmed to 0.3 whenever time is scaled away from 1, as it is when the pause
            // or results panel sets it to 0.
            if (Time.timeScale != 1)
            {
                AudioListener.volume = 0.3f;
            }
            else
            {
                AudioListener.volume = 1;
            }
        }
    }
    void FixedUpdate()
    {
        // Unity runs FixedUpdate before that step's collision callbacks, so copying and clearing
        // here lets only the contacts of the first physics step after a tap see it.
        jump_tap = tap;
        tap = 0;
        transform.rigidbody.AddForce(0, 0, 0);
        // ClampMagnitude keeps the direction and limits the length: a velocity of (12, 0, 5) has
        // length 13 and becomes about (9.23, 0, 3.85).
        rigidbody.velocity = Vector3.ClampMagnitude(rigidbody.velocity, maxVel);
    }

    void OnCollisionStay(Collision collision)
    {
        // A click jumps on the first physics step after its press frame, while Space jumps as long
        // as it is held. Either way the ball must be touching a floor, block or checkpoint.
        if(jump_tap == 1 || Input.GetKey(KeyCode.Space))
        {
         if(collision.gameObject.tag == "Floor" || collision.gameObject.tag == "Block" || collision.gameObject.tag == "Save_point")
            {
                if (open_pause != 1)
                {
                    audio.Play();
                    transform.rigidbody.AddForce(0, 500, 0);
                }
           }
        }
        // Only the flag is set here, and Update reacts to it on the next frame.
        if(collision.gameObject.tag == "Enemy")
        {
            game_over = 1;
        }
        if (collision.gameObject.tag == "Goal")
        {
            goal = 1;
            audio.Stop();
        }
        if (collision.gameObject.tag == "back")
        {
            // Each contact step on "back" moves the ball left by nudge (0.2 units).
            transform.Translate(Vector3.left * nudge);
        }
        if (collision.gameObject.tag == "High_JUMP")
        {
            // This upward force is added again on every physics step that the contact lasts.
            transform.rigidbody.AddForce(0, 86000, 0);
        }
        // Save == 0 means only the first checkpoint touched is stored. Later Save_point contacts
        // still allow jumps but do not move Save_p.
        if(Save == 0 && collision.gameObject.tag == "Save_point")
        {
            Save_p = transform.localPosition;
            GameObject Save_t = GameObject.Find("Save_text");
            TextMesh Save_text = (TextMesh)Save_t.GetComponent("TextMesh");
            Save_text.text = "Save";
            Save = 1;
        }
    }
    void OnTriggerEnter(Collider other)
    {
       // Only the sound plays here; Point.OnTriggerEnter on the pickup adds the 100 points and
       // hides it.
       if (other.gameObject.tag == "Point")
       {
            audioSource.PlayOneShot(audioClip);
        }
    }

    void OnGUI()
    {
        if (open_pause == 1)
        {
            // Set on every GUI pass while the menu is open, so time stays frozen until the resume
            // button sets it back to 1.
            Time.timeScale = 0;
            GUI.skin = GUISK_Pause;
            if (Screen.height >= 1080)
            {
                GUI.Box(new Rect(Screen.width / 2 - 350, Screen.height / 2 - 540, 700, 1080), "");
                {
                    if (GUI.Button(new Rect(Screen.width / 2 - 315, Screen.height / 2 - 70, 630, 140), ""))
                    {
                        Time.timeScale = 1;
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
                    if (GUI.Button(new Rect(Screen.width / 2 - 210, Screen.height / 2 - 44, 420, 90), ""))
                    {
                        Time.timeScale = 1;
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
