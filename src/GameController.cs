/*
 * Runs the gameplay scene's flow: dialogues, mode-specific setup, pause, and the scene changes
 * that end a level. Awake shows the objective, and Start then freezes time, which stays at 0 until
 * ObjectiveDialogueOk_Button_Click sets it back to 1. Objective_or_Tutorial picks the scuba or
 * shark-hunting setup from the saved Mode and shows each tutorial only the first time.
 * LevelCompleted and LevelFailed wait two seconds, store the result in the LevelEnd preference and
 * load the LevelEnd scene, where LevelCompleteScript reads it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class GameController : MonoBehaviour
{

	private int currentindexcamra;
	public GameObject MainCanves;
	public GameObject PauseDialogue;
	public GameObject ObjectiveDialouge;
	public GameObject FailDialouge;
	public GameObject Timeee;
	public GameObject Timebar;
	GameObject Current_Bus;
	public GameObject GeneralCanvas;
	public GameObject Scuba_Player;
	public GameObject[] Scuba_Player_Objects;
    public GameObject FPS_Player;
	public GameObject[] FPS_Player_Objects;
	public GameObject map_;
	public GameObject Toturial_shark;
	public GameObject Toturial_scuba;

	public AudioClip ClickSound;


	private void Awake()
	{
		Time.timeScale = 1;
		ObjectiveDialouge.SetActive (true);
        for(int i = 0; i < FPS_Player_Objects.Length; i++)
        {
            FPS_Player_Objects[i].gameObject.SetActive(true);
        }
	}

	// Use this for initialization
	void Start ()
	{
		// Clears the time-up flag that LevelCompleteScript reads, so a value from an earlier run
		// does not carry over.
		PlayerPrefs.SetInt ("timeUp", 0);
		PlayerPrefs.Save ();
		Time.timeScale = 0;
	}

	public void Objective_or_Tutorial ()
	{

		// Any other Mode value, including an unset one, matches no case and changes nothing.
		switch (PlayerPrefs.GetString ("Mode")) {
		case "sharkHunting":
			for (int i = 0; i < FPS_Player_Objects.Length; i++) {
				FPS_Player_Objects [i].gameObject.SetActive (true);
			}
			// The tutorial flag is saved on first show, so later plays go straight to the
			// objective.
			if (PlayerPrefs.GetInt ("tutorial_shark") == 1) {
				Toturial_shark.SetActive (false);
				ObjectiveDialouge.SetActive (true);
				MainCanves.SetActive (false);
			} else {
				Toturial_shark.SetActive (true);
				ObjectiveDialouge.SetActive (false);
				PlayerPrefs.SetInt ("tutorial_shark", 1);
				PlayerPrefs.Save ();
			}
			break;

		case "scuba":
			Scuba_Player.SetActive (true);

			for (int i = 0; i < Scuba_Player_Objects.Length; i++) {
				Scuba_Player_Objects [i].gameObject.SetActive (true);
			}
			if (PlayerPrefs.GetInt ("tutorial_scuba") == 1) {
				Toturial_scuba.SetActive (false);
				ObjectiveDialouge.SetActive (true);
				MainCanves.SetActive (false);
			} else {
				Toturial_scuba.SetActive (true);
				ObjectiveDialouge.SetActive (false);
				PlayerPrefs.SetInt ("tutorial_scuba", 1);
				PlayerPrefs.Save ();
			}
			break;
		}
	}

	public void TutorialCancel_Button_Click ()
	{
		ObjectiveDialouge.SetActive (true);
		Toturial_scuba.SetActive (false);
		Toturial_shark.SetActive (false);
		GetComponent<AudioSource> ().PlayOneShot (ClickSound);
	}


		
	public void ObjectiveDialogueOk_Button_Click()
	{
		MainCanves.SetActive (true);
		ObjectiveDialouge.SetActive (false);
		GeneralCanvas.SetActive (true);
		// Unpauses the game frozen in Start.
		Time.timeScale = 1;
		GetComponent<AudioSource>().PlayOneShot (ClickSound);
	}

	public void switchcamra()
	{
	}

	public void PauseBtn()
	{
		GetComponent<AudioSource> ().PlayOneShot (ClickSound);
		PauseDialogue.SetActive (true);
		// Both the level Timer and timeScale are stopped here; ResumeBtn restores both.
		Timeee.GetComponent<Timer> ().enabled = false;
		Time.timeScale = 0;
        AdNetwork.Game_Over_Pause_Ads ();
	}

	public void ResumeBtn()
	{
		GetComponent<AudioSource> ().PlayOneShot (ClickSound);
		Time.timeScale = 1;
		PauseDialogue.SetActive (false);
		Timeee.GetComponent<Timer> ().enabled = true;
	}

	public void HomeBtn()
	{
		GetComponent<AudioSource> ().PlayOneShot (ClickSound);
		// timeScale carries over between scenes, so it is reset before loading or the next scene
		// could start frozen.
		Time.timeScale = 1;		
        SceneManager.LoadScene ("Home");
	}

	public void RestartBtn()
	{
		GetComponent<AudioSource> ().PlayOneShot (ClickSound);
        Time.timeScale = 1;
		SceneManager.LoadScene ("GamePlay");
	}

    public void NextObjective_Message_Display()
    {
        ObjectiveDialouge.SetActive(true);
        // Children 2 and 3 are taken by position, so reordering the dialogue's children changes
        // what is written and hidden.
        ObjectiveDialouge.transform.GetChild(2).GetComponent<Text>().text = "-> You are surrounded by Enemies!!!\n Go & Kill Them All!!!";
        ObjectiveDialouge.transform.GetChild(3).GetComponent<Image>().enabled = false;

        // WaitForSeconds counts scaled time, so the dialogue only hides after 2 s of unpaused
        // play.
        StartCoroutine(Delay_for_Message());
    }

public void LevelCompleted()
	{
		MainCanves.SetActive (false);
		GeneralCanvas.SetActive (false);
        StartCoroutine(LevelCompleteDelay());
	}

	public void LevelFailed()
	{
		MainCanves.SetActive (false);
		GeneralCanvas.SetActive (false);
        FailDialouge.SetActive (true);
		StartCoroutine(Delay());
	}

    IEnumerator Delay_for_Message()
    {
        yield return new WaitForSeconds(2f);
        ObjectiveDialouge.SetActive(false);
    }

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(2f);
        // LevelCompleteScript only checks for GameOver, so any other value, such as the complete
        // written below, counts as a win.
        PlayerPrefs.SetString("LevelEnd", "GameOver");
        PlayerPrefs.Save();
        SceneManager.LoadScene("LevelEnd");
    }

    IEnumerator LevelCompleteDelay()
    {
        yield return new WaitForSeconds(2f);
       
        PlayerPrefs.SetString("LevelEnd", "complete");
        PlayerPrefs.Save();
        SceneManager.LoadScene("LevelEnd");
    }


    /// <summary>
    /// Reuses the fail dialogue to show msg, then loads the LevelComplete scene after 2 s rather
    /// than LevelEnd.
    /// </summary>
    public void MessageDisplayDilaogue(string msg)
    {
        MainCanves.SetActive(false);
        GeneralCanvas.SetActive(false);
        FailDialouge.SetActive(true);
        FailDialouge.transform.GetComponentInChildren<Text>().text = msg;
        StartCoroutine(DelayForMessageDisplay());
    }

    IEnumerator DelayForMessageDisplay()
    {
        yield return new WaitForSeconds(2f);
        SceneManager.LoadScene("LevelComplete");
    }
}
