// Stand-in for the ad networks (Heyzap, AdMob, Unity Ads, AppLovin, StartApp): it shows no ad,
// it only logs which ad the game asked for.
using UnityEngine;

public class AdsManager
{
    public static AdsManager Instance { get; } = new AdsManager();

    public void ShowBannerAtTopLeft() { Debug.Log("ad: banner at top left"); }
    public void ShowInterstitial() { Debug.Log("ad: interstitial"); }
    public void CompleteAd_Unity_Admob_Applovin_StartAppIntertitial() { Debug.Log("ad: complete interstitial"); }
    public void FailAd_Heyzapp_Admob_Unity_Applovin_Startapp() { Debug.Log("ad: fail interstitial"); }
    public void PauseAd_Unity_Heyzapp_admob_applovin_Startapp() { Debug.Log("ad: pause interstitial"); }
}
