/*
 * Types the text UIText held at start onto this object's Text, one character every 0.05 seconds,
 * so a 20-character line takes about one second.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using UnityEngine.UI;

public class Typer : MonoBehaviour {

	public Text UIText;

	private string words_;
	// Use this for initialization
	void Start () {
		words_ = UIText.text;
		StartCoroutine (WriteText (words_));
	}

	// Update is called once per frame
	void Update () {

	}

   public IEnumerator WriteText(string words){
		
		Text textbox = gameObject.GetComponent<Text>();

		StringBuilder sb = new StringBuilder ();

		foreach(char letter in words){
			sb.Append (letter);


			textbox.text = sb.ToString ();


			yield return new WaitForSeconds (0.05f);
		}
	}
}
