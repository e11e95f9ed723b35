using UnityEngine;

public class AnimatorMovrment : MonoBehaviour
{
    private Animator Agent_;
	void Awake()
	{
		// Time scale persists across scene loads, so this undoes any pause left from before.
		Time.timeScale = 1;
		Agent_ = GetComponent<Animator>();
		Agent_.SetFloat("Speed", 1);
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
