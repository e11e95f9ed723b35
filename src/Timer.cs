/*
 * Counts a level's time limit down on this object's Text and fails the level at zero. Start clears
 * the LevelEnd and timeUp preferences and picks the minutes from the saved Level. Update drains a
 * hundredths counter, takes seconds and minutes from it, and at 0 : 0 saves the loss and calls the
 * game controller.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using DG.Tweening;

public class Timer : MonoBehaviour {
	float minutes;
	float seconds;
	float miliseconds;
	public GameController gamecontrlr;  
	
	void Start () {

		// Update scales by Time.deltaTime, so a time scale left at 0 would freeze the clock.
		Time.timeScale = 1;

		PlayerPrefs.SetString("LevelEnd", string.Empty);
		PlayerPrefs.Save();

		PlayerPrefs.SetInt("timeUp",0);
		PlayerPrefs.Save();

		string level = PlayerPrefs.GetInt ("Level").ToString ();
		switch (level) {
		case("1"):
			minutes = 3;
			break;
		case ("2"):
			minutes = 2;
			break;
		case ("3"):
			minutes = 3;
			break;
		case ("4"):
			minutes = 4;
			break;
		case ("5"):
			minutes = 4;
			break;
		case ("6"):
			minutes = 4;
			break;
		case ("7"):
			minutes = 4;
			break;
		case ("8"):
			minutes = 4;
			break;
		case ("9"):
			minutes = 4;
			break;
		case ("10"):
			minutes = 4;
			break;
		}
	}

	void Update () { 
		// Seconds start at 0, so the first tick takes a minute: level 2 shows 1 : 59.
		if (miliseconds <= 0)
		{
			if (seconds <= 0) {
				minutes--;
				seconds = 59;
			} else if (seconds >= 0) {
				seconds--;
			}
			miliseconds = 100;
		}
		
		
		miliseconds -= Time.deltaTime * 100;
		gameObject.GetComponent<Text>().text = String.Format("{0} : {1}", minutes, seconds);
		if(minutes==0 && seconds==0){
			PlayerPrefs.SetString("LevelEnd", "GameOver");
			PlayerPrefs.SetInt("timeUp",1);
			PlayerPrefs.Save();
			gamecontrlr.LevelFailed ();
			// Time is up: stop counting, so the level fails once and the clock stays at 0 : 0.
			enabled = false;
		}
	}

	IEnumerator TimesUp_Delay(){
		yield return new WaitForSeconds(3F);
		PlayerPrefs.SetString("LevelEnd", "GameOver");
		PlayerPrefs.Save();
		Application.LoadLevel ("LevelEnd");
	}
}
