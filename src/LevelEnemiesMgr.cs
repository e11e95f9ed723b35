/*
 * Keeps the level's kill count and objective text, shows or hides control groups, plays the
 * level's sounds and runs the delayed level-end sequence. Start sets the kill target and opening
 * text. UpdateKillStatus is called by guards and animals on each kill; it updates the counters and
 * tells GameController the level is complete once the target is met. LevelFail, LevelComplete and
 * LevelFail_Fire store the result in the LevelEnd preference, then show a dialogue and load the
 * LevelEnd scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelEnemiesMgr : MonoBehaviour {
	
	int totalKiled;
	int KillTarget;

	public Text ObjectiveText;
	public string InitialText;
	public string sectext;
	public GameObject GAurdsText;
	public Text TotalKilled_;
	public Text KillTarget_;
	public GameObject MainCanvas;
	public GameObject GeneralCanvas;
	public GameObject LevelEndDialogue;
	public GameObject[] PlayerControls;
	public PlayerControl player_Script;
	public AudioClip EnemyDieSound_;
	public AudioClip PlayerDieSound_;
	public AudioClip  ShootSound_;
	public AudioClip clickSound_;
	public AudioClip PlayerAttackSound_;
	public AudioClip PickUpSound_;
	public AudioClip doorSound_;
	public AudioClip climbSound_;

	public GameObject Game_Controller;
	public AudioSource audio_source;
	AudioSource self_audio;
	public GameObject Radar_;


	/// <summary>
	/// self_audio is fetched in Awake, so the sound fallback has a source even on levels where
	/// Start does not set it.
	/// </summary>
	void Awake()
	{
		self_audio = GetComponent<AudioSource> ();
	}
	// Use this for initialization
	void Start () {
		// Only levels 1 and 2 set a target. For any other level KillTarget stays 0.
		if (PlayerPrefs.GetInt ("Level") == 1) {
			KillTarget = 1;
			KillTarget_.text = KillTarget.ToString ();
			ObjectiveText.text = InitialText;
			if(GetComponent<AudioSource>())
			{
				self_audio = GetComponent<AudioSource> ();
			}
		}

		else if(PlayerPrefs.GetInt("Level")==2)
		{
			KillTarget = 2;
			KillTarget_.text = KillTarget.ToString ();
			ObjectiveText.text = sectext;
			GAurdsText.SetActive (false);
			if(GetComponent<AudioSource>())
			{
				self_audio = GetComponent<AudioSource> ();
			}
		}
	}

	/// <summary>
	/// The count stops at the target. With a target of 0, the first call already completes the
	/// level: 0 is not below 0, and 0 &gt;= 0. On level 2, the second kill gives 2 &gt;= 2.
	/// </summary>
	public void UpdateKillStatus()
	{
		if (totalKiled < KillTarget) {
			totalKiled++;
		}
		Debug.Log ("updateddd" + totalKiled);
		TotalKilled_.text = totalKiled.ToString ();
		KillTarget_.text = KillTarget.ToString ();
		if (totalKiled >= KillTarget) {
			Game_Controller.GetComponent<GameController> ().LevelCompleted ();
			Debug.Log ("LevelComplet");
		}
	}

	public void ObjectivetextUpdate(string txt)
	{
		ObjectiveText.text = txt;	
	}

	IEnumerator delay ()
	{
		yield return new WaitForSeconds (0.4f);
	}
	public void GaurdsText()
	{
		GAurdsText.SetActive (true);
	}
	public void NextObjective()
	{
		ObjectiveText.text = "Kill Two Gangsters!!!";
		GAurdsText.SetActive (true);
	}

	/// <summary>
	/// Hides the canvases and radar. HidePlayerControls hides the PlayerControls list instead, and
	/// ResetPlayerControls shows that list again without bringing the radar back.
	/// </summary>
	public void HideControls()
	{
		MainCanvas.SetActive (false);
		GeneralCanvas.SetActive (false);
		Radar_.SetActive (false);
		Debug.Log ("radar");
	}

	public void HidePlayerControls()
	{
		Debug.Log ("radar");
		foreach (GameObject ChildControls in PlayerControls) {
			ChildControls.SetActive (false);
		}
		Radar_.SetActive (false);
	}

	public void ResetPlayerControls()
	{
		foreach (GameObject ChildControls in PlayerControls) {
			ChildControls.SetActive (true);
		}
	}

	public void EnemyDieSound ()
	{
		// This sound and the ones below use only the shared audio_source, with no fallback.
		audio_source.PlayOneShot (EnemyDieSound_);
	}

	public void PlayerDieSound()
	{
		// Falls back to this object's own source when the shared source is inactive.
		if (audio_source.isActiveAndEnabled) {
			audio_source.PlayOneShot (PlayerDieSound_);
		} else {
			self_audio.PlayOneShot (PlayerDieSound_);
		}
	}

	public void ShootSound()
	{
		if (audio_source.isActiveAndEnabled) {
			audio_source.PlayOneShot (ShootSound_);
		} else {
			self_audio.PlayOneShot (ShootSound_);
		}
	}

	public void ClickSound()
	{
		audio_source.PlayOneShot (clickSound_);
	}

	public void PlayerAttackSound()
	{
		audio_source.PlayOneShot (PlayerAttackSound_);
	}

	public void PickUpSound ()
	{
		audio_source.PlayOneShot (PickUpSound_);
	}

	public void DoorSound()
	{
		audio_source.PlayOneShot (doorSound_);
	}

	public void ClimbSound()
	{

	}


	/// <summary>
	/// OBJECTIVE PASSED/FAILD HANDLERS
	/// </summary> 

	public void LevelFail()
	{
		PlayerPrefs.SetString ("LevelEnd", "GameOver");
		PlayerPrefs.Save ();
		StartCoroutine (loadLevelDelay (3.0f,"You Failed the Mission!!!"));
	}

	public void LevelComplete()
	{
		// LevelCompleteScript treats any value other than GameOver as a win, so Completed is read
		// as completion there.
		PlayerPrefs.SetString ("LevelEnd", "Completed");
		PlayerPrefs.Save ();
		StartCoroutine (loadLevelDelay(5.0f,"Level Completed!!!"));
	}

	/// <summary>
	/// Waits 2 s, shows the dialogue with text_, then waits time_ more: 5 s in all for LevelFail, 7
	/// s for LevelComplete and 3 s for LevelFail_Fire.
	/// </summary>
	IEnumerator loadLevelDelay(float time_, string text_)
	{
		yield return new WaitForSeconds (2);
		LevelEndDialogue.SetActive (true);
		LevelEndDialogue.GetComponentInChildren<Text>().text = text_;
		yield return new WaitForSeconds (time_);
		SceneManager.LoadScene ("LevelEnd");
	}

	public void LevelFail_Fire()
	{
		PlayerPrefs.SetString ("LevelEnd", "GameOver");
		PlayerPrefs.Save ();
		StartCoroutine (loadLevelDelay (1.0f,"You Failed the Mission!!!"));
	}
}
