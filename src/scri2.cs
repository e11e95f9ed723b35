using UnityEngine;

public class scri2 : MonoBehaviour {

	private Animator Anim;

	// Use this for initialization
	void Start () {
		Anim = GetComponent<Animator> ();
		// The Animator and AudioSource must sit on this object. Both are started once.
		Anim.SetBool("ç", true);


		GetComponent<AudioSource> ().Play ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
