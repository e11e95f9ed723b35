/*
 * Types UIText's current text onto this object's Text one character every 0.05 seconds, and stops
 * its AudioSource once the whole string is shown.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using UnityEngine.UI;

public class TyperNew : MonoBehaviour {

	public Text UIText;

	private string words_;

	public GameController gameController_;
	// Use this for initialization
	void Start () {
		type_ ();
	}



	bool iswhite;

    public IEnumerator WriteText(string words){
		
		Text textbox = gameObject.GetComponent<Text>();

		StringBuilder sb = new StringBuilder ();

		foreach(char letter in words){
			sb.Append (letter);


			textbox.text = sb.ToString ();


			yield return new WaitForSeconds (0.05f);
            if ((sb.Length == words_.Length) && GetComponent<AudioSource>())
				GetComponent<AudioSource> ().Stop ();
		}
	}


	public void type_(){
		
		words_ = UIText.text;
		// Calling type_ again stops any earlier typing, so two coroutines don't take turns
		// overwriting the box.
		StopAllCoroutines ();
        StartCoroutine (WriteText (words_));
	}
}
