// Stand-in for the ad network wrapper (AdNetwork) and its AdMob script (Admob_). There is no ad
// network here: each call is logged with Debug.Log and shows nothing, and showing a rewarded ad
// announces (false, reason), since nothing was watched.
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public static class AdNetwork
{
    public static event Action<bool, string> Rewarded_ad_Announcements;

    internal static void NoAd([CallerMemberName] string call = "") => Debug.Log("Ads stand-in: " + call + ": no ad network here, nothing shown");

    public static void showAdMob() => NoAd();
    public static void hideAdmob() => NoAd();
    public static void PreLoad_AdMobInterstitial() => NoAd();
    public static void Game_Over_Pause_Ads() => NoAd();
    public static void Game_Over_Pause_Ads_opt2() => NoAd();
    public static void Iron_Source_Rewarded_Events_SetpUp() => NoAd();
    public static void Admob_Rewarded_Request_RewardVideo() => NoAd();
    public static void Adcolony_Interstitial_Request() => NoAd();
    public static void Chartboost_Interstitial_Cache() => NoAd();
    public static void Chartboost_Interstitial_Show() => NoAd();
    public static void IronSource_Interstitial_Load() => NoAd();
    public static void IronSource_Rewarded_and_Admob() => NoAd();

    public static void Show_Rewarded_Ads_All_Option_2()
    {
        NoAd();
        Rewarded_ad_Announcements?.Invoke(false, "no ad network here");
    }

    /// <summary>The store page that LevelCompleteScript.PopUpButton opens.</summary>
    public static string rateUsLink() => "https://play.google.com/store/apps/details?id=com.example.app";
}

public class Admob_ : MonoBehaviour
{
    public void RequestInterstitial() => AdNetwork.NoAd();
    public void ShowInterstitial() => AdNetwork.NoAd();
}
