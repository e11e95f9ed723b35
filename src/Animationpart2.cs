using UnityEngine;

public class Animationpart2 : MonoBehaviour
{
    private Animator Anim;
    // Use this for initialization
    void Start ()
    {
        Anim = GetComponent<Animator>();
        // Fires once on start, so the death animation plays as soon as the object starts.
        Anim.SetTrigger("die");
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
