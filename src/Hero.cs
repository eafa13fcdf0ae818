/*
 * Drives the player ship: each frame at normal speed it advances the run timer and sets sideways
 * velocity from keyboard and touch input. On a layer 9 hit it freezes into slow motion with a
 * visual effect, records time and coins for the game logic, reports the loss and disables itself;
 * a layer 11 hit adds coins and plays a sound.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using UnityEngine.UI;

public class Hero : MonoBehaviour
{
	Rigidbody herobody;
    public Transform Player;
    public Transform Target;

    public float FX;
    public int coins;
    float score;
    public float timer;
    public float moveSpeed = 15;
    public GameObject scorePanel;
    public GameObject Timer_label;
    public GameObject coins_label;

    public AudioClip coin_sound;
    AudioSource coins_source;

    public float MobileHorizontalAxis;

    Text ttimer;

    /// <summary>
    /// Static so CruiserGameLogics can read the last run's time after the loss.
    /// </summary>
    public static float LastTime;
   
	void Start () 
	{
        Time.timeScale = 1.0f;
        coins_source = GetComponent<AudioSource>();
        ttimer = GameObject.Find("Timer").GetComponent<Text>();
	
	}

	// Update is called once per frame
	void Update () 
	{
	    // An exact match means the timer and steering stop both while paused and during the 0.05
	    // slow motion after a crash.
	    if (Time.timeScale == 1.0f) {

            timer += Time.deltaTime;
            ttimer.text = timer.ToString("00.0");
            herobody = GetComponent<Rigidbody>();

            // Keyboard and touch axes are added, so using both at once can reach twice moveSpeed.
            float h = Input.GetAxis("Horizontal") + MobileHorizontalAxis;
            herobody.velocity = new Vector3(h * moveSpeed, 0, 0);
        }
    }
    void OnCollisionEnter(Collision col)
    {
        // The enabled check limits this to the first crash, since the component disables itself
        // below.
        if(col.gameObject.layer == 9 && enabled)
        {
            Time.timeScale = 0.05f;
            FX = GetComponent<VignetteAndChromaticAberration>().chromaticAberration = -500.0f;
            score = Mathf.Round(coins + timer);

            // Both values are stored before LostGame so that the achievement checks see this run's
            // results.
            LastTime = timer;
            BSingleton<BGameLogics>.Instance.Scores = coins;

            BEvents.Instance.LostGame();

            this.enabled = false;

        }
        if(col.gameObject.layer == 11)
        {
            Debug.Log("coin");
            // Each coin is worth 10, and the label is looked up by name on every pickup.
            coins = coins + 10;
            coins_source.PlayOneShot(coin_sound, 1f);
            GameObject.Find("coins").GetComponent<Text>().text = "" + coins;
        }
    }
}
