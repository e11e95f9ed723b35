/*
 * Sets up the level-end screen from saved preferences and handles its buttons. Start shows a
 * rate-us dialog until the player has accepted it once. It then shows a failure or a completion
 * view from the LevelEnd value, and only a completion pays cash and may unlock the next level. The
 * buttons reload gameplay, return home or go on to gun selection, each after a click sound and the
 * loading overlay.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class LevelCompleteScript : MonoBehaviour {

	public AudioClip clickSound;
	public GameObject homeButton;
	public GameObject RefreshButton;
	public GameObject NextButton;
    public GameObject RateDialog;
    public GameObject RateDialogYesButton;
    public GameObject RateDialogNoButton;
	public GameObject overText;
	public GameObject CompleteText;
	public GameObject dialogue;
	public GameObject TimesUptext;
	public GameObject loading;
	public Text Currency_text;
	public static bool temP_bool=false;
	// Use this for initialization
	void Start () {
		// Resets timeScale in case the previous scene ended paused.
		Time.timeScale = 1;
        // Only the Yes button stores rate = 1. No hides the dialog for this visit only, so it
        // shows again next time.
        if(PlayerPrefs.GetInt("rate")==1)
        {
            RateDialog.SetActive(false);
            dialogue.SetActive(true);
		} 
        else if(PlayerPrefs.GetInt("rate")!=1)
        {
            RateDialog.SetActive(true);
            dialogue.SetActive(false);
        }        

        // Only the exact string GameOver counts as failure; any other value, including an unset
        // one, is treated as a completion.
        if (PlayerPrefs.GetString ("LevelEnd").Equals ("GameOver")) {
			overText.SetActive (true);
			CompleteText.SetActive (false);
			NextButton.SetActive (false);
			if (PlayerPrefs.GetInt ("timeUp") == 1) {
				TimesUptext.SetActive (true);
			}
		} else {
			// Adds 100 while the total is under 4000, so it can end just above that, e.g. 3950
			// becomes 4050.
			if(PlayerPrefs.GetFloat("total_cash")<4000) {
				PlayerPrefs.SetFloat ("total_cash", PlayerPrefs.GetFloat ("total_cash")+100);
			}
			overText.SetActive (false);
			TimesUptext.SetActive (false);
			CompleteText.SetActive (true);
			NextButton.SetActive (true);
			// Unlocks only when the level just beaten is the highest unlocked one: 3 becomes 4,
			// and the count never goes past 10.
			if (PlayerPrefs.GetInt ("unlocking_no_pref") == PlayerPrefs.GetInt ("Level")) {
				if (PlayerPrefs.GetInt ("unlocking_no_pref") <= 9) {
					PlayerPrefs.SetInt ("unlocking_no_pref", PlayerPrefs.GetInt ("unlocking_no_pref") + 1);
					PlayerPrefs.Save ();
				}
                else
                {
                    PlayerPrefs.SetInt("unlocking_no_pref", 10);
                }
			}
		}
        Debug.Log("pref" + PlayerPrefs.GetInt("Level"));
		Currency_text.text=PlayerPrefs.GetFloat("total_cash").ToString();
	}

	public void homeButton_OnClickListener()
	{
		Camera.main.GetComponent<AudioSource>().PlayOneShot (clickSound);
		loading.SetActive (true);
		SceneManager.LoadScene ("Home");
	}

	public void RefreshButton_OnClickListener()
	{
		Camera.main.GetComponent<AudioSource>().PlayOneShot (clickSound);
		loading.SetActive (true);
		Time.timeScale = 1;
		SceneManager.LoadScene ("GamePlay");
	}

	public void NextButton_OnClickListener()
	{
		Camera.main.GetComponent<AudioSource>().PlayOneShot (clickSound);
		// temP_bool is static, so its value outlives the scene load.
		temP_bool = true;
		loading.SetActive (true);
        // The interstitial is requested only on Android and iPhone players.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            AdNetwork.Chartboost_Interstitial_Show();
        }
		SceneManager.LoadScene ("GunSelection");

	}

    public void RateDialogYesButton_YesButton_OnClickListener()
    {
        Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
        Application.OpenURL(AdNetwork.rateUsLink());
        PlayerPrefs.SetInt("rate", 1);
        PlayerPrefs.Save();
        RateDialog.SetActive(false);
        dialogue.SetActive(true);
    }

    public void RateDialogNoButton_NoButton_OnClickListener()
    {
        Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
        RateDialog.SetActive(false);
        dialogue.SetActive(true);
    }

    /// <summary>
    /// Opens a fixed store page through the platform's URL handler.
    /// </summary>
    public void PopUpButton()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
    }
}
