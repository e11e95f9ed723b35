using UnityEngine;

public class AnimatorMovrment : MonoBehaviour
{
    private Animator Anim;
	void Awake()
	{
		// Time scale persists across scene loads, so this undoes any pause left from before.
		Time.timeScale = 1;
		Anim = GetComponent<Animator>();
		Anim.SetFloat("Speed", 1);
	}
	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
       
     }
    
}
