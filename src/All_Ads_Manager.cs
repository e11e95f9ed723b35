using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

/// <summary>
/// Sets up ads once when the screen starts, driven by the inspector flags below; also shows
/// interstitials and rewarded videos on request.
/// </summary>
public class All_Ads_Manager : MonoBehaviour
{
    //show banner at the start
    public bool show_Banner;
    [Space(10)]
    //hide banner at the start
    public bool hide_Banner;
    [Space(10)]
    //preload interstrial of admob (on start)
    public bool preload_Admob_Interstitial;
    [Space(10)]
    //show ads for the Pause & Game Over (admob, Chartboost, Ironsource)
    public bool show_Pause_Gameover_Add;
    [Space(10)]
    //bool if wanna show rewarded video
    public bool is_Rewarded_Add;
    [Space(10)]
    //Bool if want to precache chartboost interstitial ( at Menu_Screen/Level select screen)
    public bool is_Chartboost_Cache;
    [Space(10)]
    //Bool if want to show chartboost interstitial ( at some level )
    public bool is_Chartboost_Show;

    //preload interstrial of Ironsources (on start)
    [Space(10)]
    public bool preload_Iron_Interstitial;

    [Space(20)]
    //if rewarded video is there then make a text and add to this script
    public Text reward_val;

    [Space(20)]
    //add remove button "Buy it " button at the game over screen and assign it here #
    public GameObject Remove_Ads_Button;

    bool toggle_value;

    //script reference
    public Admob_ admob_;

    int i = 0;
    void Start()
    {
        //request for the admob InterstitialAd
        if (admob_)
        {
            // The Unity object check skips this when admob_ is unassigned or destroyed.
            admob_.RequestInterstitial();
        }

        if (show_Banner)
        {
            AdNetwork.showAdMob();
        }
        // If both banner flags are set, hide runs after show, so the banner ends up hidden.
        if (hide_Banner)
        {
            AdNetwork.hideAdmob();
        }

        //preload admob intertstitial
        if (preload_Admob_Interstitial)
        {
            AdNetwork.PreLoad_AdMobInterstitial();
        }

        //Add Show on pause and gameover 
        //if u are using on this screen then make sure show_Pause_Gameover_Add is not true somewhere else , otherwise may cause overlapping for show ad for pause/gameover
        if (show_Pause_Gameover_Add)
        {
            AdNetwork.Game_Over_Pause_Ads_opt2();
        }

        //this bool check if any rewarded ads are there
        if (is_Rewarded_Add)
        {
            //setup Iron source rewarded event
            AdNetwork.Iron_Source_Rewarded_Events_SetpUp();

            //request to setup the rewarded video of admob (will only work if you are using)
            AdNetwork.Admob_Rewarded_Request_RewardVideo();
        }


        else
        {
            //if there is no rewarded video then request the interstitial of the adcolony
            AdNetwork.Adcolony_Interstitial_Request();   //this line will request an interstitial            
        }

        //checks if there is condition to precache chartboost interstitial
        if (is_Chartboost_Cache)
        {
            AdNetwork.Chartboost_Interstitial_Cache();
        }

        //check if condition to show chartboost interstitial
        if (is_Chartboost_Show)
        {
            AdNetwork.Chartboost_Interstitial_Show();
        }

        //preload the Ironsource interstitial ad if toggle is on
        if (preload_Iron_Interstitial)
        {
            AdNetwork.IronSource_Interstitial_Load();
        }


        // Only a stored value of exactly 1 hides the button; a missing key reads as 0, so the
        // button stays visible.
        if (Remove_Ads_Button)
        {
            //here check if ads have been removed
            if (PlayerPrefs.GetInt("removeAds") == 1)
            {
                //hide the remove_ads_
                Remove_Ads_Button.SetActive(false);
            }
        }

    }

    void OnEnable()
    {
        if (is_Rewarded_Add)
        {
            //act with event system
            AdNetwork.Rewarded_ad_Announcements += Recieve_Rewarded_Announcements;
        }
    }

    void OnDisable()
    {
        //remove the added event of rewarded video at the disable of the screen to make it free form any additional calling
        if (is_Rewarded_Add)
        {
            // This mirrors the subscription in OnEnable, which adds it back when the screen returns.
            AdNetwork.Rewarded_ad_Announcements -= Recieve_Rewarded_Announcements;
        }

    }

    //Admob interstitial
    public void Admob_Show()
    {
        //when assign the script reference
        if (admob_)
        {
            admob_.ShowInterstitial();
        }

    }


    // play rewarded video
    public void Play_Rewarded_Videos(bool toggle_)
    {
        // The show call runs before toggle_ is stored, so toggle_value is not yet updated while
        // the show call is running.
        AdNetwork.Show_Rewarded_Ads_All_Option_2();
        toggle_value = toggle_;
    }

    //Revieve Rewarded Video
    public void Recieve_Rewarded_Announcements(bool val, string name)
    {
        Debug.Log("receieving info" + val);
    }

}
