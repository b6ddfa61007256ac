/*
 * Runs a gameplay scene: a countdown shown as mm:ss, the instruction, pause, quit, fail and
 * complete panels, and scene changes from their buttons. Awake publishes the instance through a
 * static property so other scripts can reach it. Start reads the static level number that
 * Levelsslection set before this scene loaded. Update counts timermain down each frame and calls
 * onlevelfail once when it reaches zero. Pausing, failing and quitting set timeScale to 0, which
 * also freezes the countdown; the resume, restart, menu, next-level and no handlers set timeScale
 * and volume back to 1.
 */
using UnityEngine;
using UnityEngine.UI;
public class Gamemanagermain : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the instance that woke last; it stays null until then, so callers must not
    /// use Instance earlier.
    /// </summary>
    private static Gamemanagermain instance;
    /// <summary>
    /// Seconds left, with the start value taken from the Inspector; Update lowers it by scaled
    /// frame time, so it stays put while timeScale is 0.
    /// </summary>
    public float timermain;
    string timeString;
    public Text timermaintext;
    public GameObject popupone;
    public GameObject particlesengine;
    public GameObject particlefire;

    public GameObject leveloneobjects;
    public GameObject leveltwoobjects;
    public GameObject levelthreeobjects;
    public GameObject levelfourobjects;
    public GameObject levelfiveobjects;
    public GameObject levelssixobjects;
    public GameObject levelssevenobjects;
    public GameObject levelseightobjects;
    public GameObject levelsnineobjects;
    public GameObject levelstenobjects;
    public GameObject levelselevenobjects;
    public GameObject levelstwelveobjects;
    public GameObject levelsthirteenobjects;
    public GameObject levelsfourteenobjects;
    public GameObject levelsfifteenobjects;
	public GameObject levelssixteenobjects;
	public GameObject levelsseventeenobjects;
	public GameObject levelseightteenobjects;
	public GameObject levelsnineteenobjects;
	public GameObject levelstwentyteenobjects;



    public GameObject AeroplanePrefab;

    public GameObject Startpanelinstrctn;
    public GameObject levelfailpanel;
    public GameObject levelcompletepanel;
    public GameObject pausepanel;
    public GameObject quitpanel;
    public GameObject trottleupimgtxt;
    public GameObject speedslowimgtxt;
    public GameObject hitwaypointstxt;
    public GameObject tiltbackimgtxt;
    public GameObject brakeholdtxt;
    public GameObject trotlespeedupimg;
    public GameObject trottlehandupsimg;
    public GameObject lowalitude;
    public GameObject levelcomplteobject;
    public AudioClip airportsound;
    public AudioSource airportnew;
    public GameObject planeone;
    public GameObject planetwo;
    public GameObject camraone;
    public GameObject camratwo;
    public GameObject loadingscreengm;
    /// <summary>
    /// Guards the time-out branch in Update so the fail panel and fail ad fire only once per scene
    /// load.
    /// </summary>
    bool isadshow;
    Scrollbar bar;
    public static Gamemanagermain Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
    }

    void Start()
    {

        bar = gameObject.GetComponent<Scrollbar>();
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        levelfailpanel.SetActive(false);

		// Any level from 1 to 20 shows the instruction panel; with the default 0, as when this
		// scene opens without going through level selection, the panel keeps its state from the
		// scene.
		if (Levelsslection.LevelSelected == 1 || Levelsslection.LevelSelected == 2 || Levelsslection.LevelSelected == 3 || Levelsslection.LevelSelected == 4 || Levelsslection.LevelSelected == 5 || Levelsslection.LevelSelected == 6 || Levelsslection.LevelSelected == 7 || Levelsslection.LevelSelected == 8 || Levelsslection.LevelSelected == 9 || Levelsslection.LevelSelected == 10 || Levelsslection.LevelSelected == 11 || Levelsslection.LevelSelected == 12 || Levelsslection.LevelSelected == 13 || Levelsslection.LevelSelected == 14 || Levelsslection.LevelSelected == 15 || Levelsslection.LevelSelected == 16 || Levelsslection.LevelSelected == 17 || Levelsslection.LevelSelected == 18 || Levelsslection.LevelSelected == 19 || Levelsslection.LevelSelected == 20) 
        {
            print("level slected jnb");
			Startpanelinstrctn.SetActive(true);
            Time.timeScale = 1.0f;
        }
    }

    public void playbtninstrct()
    {
        // The airportnew source starts playing only after the player dismisses the instructions.
        Startpanelinstrctn.SetActive(false);

        airportnew.Play();
        Time.timeScale = 1.0f;
    }
    public void onbackbtninxtrct()
    {
		Application.LoadLevel(2);
        Time.timeScale = 1.0f;
    }

    public void onlevelfail()
    {
        
        levelfailpanel.SetActive(true);
        Time.timeScale = 0.0f;
        // Mutes all audio through the global listener; the restart, menu, next-level, resume and
        // no handlers set it back to 1.
        AudioListener.volume = 0;
        AdsManager.Instance.FailAd_Heyzapp_Admob_Unity_Applovin_Startapp();
    }
    public void onRestart()
    {
        levelfailpanel.SetActive(false);
		// Reloads the current scene by its build index, which also resets timermain and isadshow
		// to their scene values.
		Application.LoadLevel(Application.loadedLevel);
        AudioListener.volume = 1;
		Time.timeScale = 1.0f;
    }
    public void onrestartlvlfail()
    {
        levelfailpanel.SetActive(false);
		Application.LoadLevel(3);
        AudioListener.volume = 1;
        Time.timeScale = 1.0f;
    }
    public void onRestartpausepanel()
    {
        pausepanel.SetActive(false);
		Application.LoadLevel(Application.loadedLevel);
        AudioListener.volume = 1;
        Time.timeScale = 1.0f;
    }
    public void onmainmenu()
    {
		Application.LoadLevel(0);
        AudioListener.volume = 1;
        Time.timeScale = 1.0f;
    }
    public void onnextlevel()
    {
		Application.LoadLevel(2);
        AudioListener.volume = 1;
        Time.timeScale = 1.0f;
    }
    public void onpause()
    {
        pausepanel.SetActive(true);
        Time.timeScale = 0.0f;
        AudioListener.volume = 0;
        AdsManager.Instance.PauseAd_Unity_Heyzapp_admob_applovin_Startapp();
    }
    public void onresume()
    {
        pausepanel.SetActive(false);
        Time.timeScale = 1.0f;
        AudioListener.volume = 1;
    }
    public void onquit()
    {
        quitpanel.SetActive(true);

        Time.timeScale = 0.0f;

    }
    public void onyes()
    {
        Application.Quit();
    }
    public void onno()
    {
        Time.timeScale = 1.0f;
        AudioListener.volume = 1;
        quitpanel.SetActive(false);
    }
    public void onlevelcomplete()
    {
        // Raises the saved unlock count only when the finished level is the one right after it.
        // With Unlocked 3, finishing level 4 stores 4, while replaying level 2 leaves it at 3. A
        // missing key reads as 0, so finishing level 1 stores 1.
        if (Levelsslection.LevelSelected == (PlayerPrefs.GetInt("Unlocked", 0) + 1))
        {
            PlayerPrefs.SetInt("Unlocked", PlayerPrefs.GetInt("Unlocked", 0) + 1);
        }
        AdsManager.Instance.CompleteAd_Unity_Admob_Applovin_StartAppIntertitial();
    }
    public void onrateus()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.flightgame");
    }


    /// <summary>
    /// Formats whole seconds as zero-padded minutes and seconds. 125 gives 2 and 5, so "02:05"; 605
    /// gives "10:05"; 754 gives "12:34". Minutes above 99 print in full, and the result is also
    /// kept in timeString.
    /// </summary>
    public string GetTimeString(int timeTkn)
    {
        
        int minutes = timeTkn / 60;

        int seconds = (timeTkn % 60);
        if ((seconds < 10) && (minutes < 10))
        {


            timeString = "0" + minutes.ToString() + ":0" + seconds.ToString();
        }
        else if ((seconds > 9) && (minutes < 10))
        {

            timeString = "0" + minutes.ToString() + ":" + seconds.ToString();
        }
        else if ((seconds < 10) && (minutes > 9))
        {

            timeString = minutes.ToString() + ":0" + seconds.ToString();

        }
        else
        {

            timeString = minutes.ToString() + ":" + seconds.ToString();

        }

        return timeString;
    }
    public void ontimerstop()
    {
        // Clamps the timer after time-out. Because onlevelfail has already set timeScale to 0,
        // deltaTime is 0 and the display holds at 00:00.
        timermain = 0;
    }
    void Update()
    {
        
        timermain -= Time.deltaTime;
        // The int cast truncates toward zero, so 59.9 seconds left shows as 00:59.
        timermaintext.text = GetTimeString((int)(timermain));

        if (timermain <= 0 && !isadshow)
        {
            onlevelfail();
            ontimerstop();
            isadshow= true;

        }

    }
}
