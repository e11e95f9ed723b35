/*
 * Plays a three-part intro: Part 1 at start, Part 2 after five seconds, and Part 3 with the strip
 * after eight. Skip hides all parts, shows Loading and loads the Prison scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class timeScale : MonoBehaviour {

	public GameObject PArt1;
	public GameObject Part2;
	public GameObject Part3;
	public GameObject SkipBtn;
	public GameObject Loading;

	public GameObject Strip_;

	// Use this for initialization
	void Start () {
		Time.timeScale = 1;

		StartCoroutine(delay());
		// Both waits count from start at the same time, so Part 3 appears three seconds after Part
		// 2.
		StartCoroutine(delay2());
	
	}
	IEnumerator delay(){

        yield return new WaitForSeconds(5f);

		PArt1.SetActive (false);
		Part2.SetActive (true);
	}


	IEnumerator delay2(){
		yield return new WaitForSeconds(8f);
		Part2.SetActive (false);
		Part3.SetActive (true);
        Strip_.SetActive(true);
	}


	public void Skip(){

		PArt1.SetActive (false);
		Part2.SetActive (false);
		Part3.SetActive (false);
		Loading.SetActive (true);

		SceneManager.LoadScene ("Prison");
	
	}
}
