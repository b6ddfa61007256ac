/*
 * Handles the main menu buttons. Play opens the scene named LevelsMenu. The quit panel pauses and
 * mutes the game until onno restores both or onyes exits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Mainmenu : MonoBehaviour {

    public InappPurchases inapp;
    public GameObject quitpanel;
    public void OnPlay()
    {
        

        SceneManager.LoadScene("LevelsMenu");

    }
    public void onyes()
    {
        Application.Quit();
    }
    public void onno()
    {
        quitpanel.SetActive(false);
        Time.timeScale = 1.0f;
        AudioListener.volume = 1;
    }
    public void onrateus()
    { Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.flightgame"); }
    public void Quit()
    {
        quitpanel.SetActive(true);
        Time.timeScale = 0.0f;
        AudioListener.volume = 0;
        AdsManager.Instance.CompleteAd_Unity_Admob_Applovin_StartAppIntertitial();
    }

    /// <summary>
    /// Keeps the screen awake, shows a top-left banner, and hides the first purchase object once
    /// the saved "Removeads" flag is at least 1.
    /// </summary>
    void Start()
    {
        Time.timeScale = 1.0f;
        if (PlayerPrefs.GetInt("Removeads") >= 1)
        {
            inapp.inapp[0].SetActive(false);
        }
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        AdsManager.Instance.ShowBannerAtTopLeft();
    }

    void Update()
    {
    }
}
