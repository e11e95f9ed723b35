using UnityEngine;
using UnityEngine.UI;

public class AnimController : MonoBehaviour
{

	public GameObject body;
	private Animation anim;

	// Use this for initialization
	void Start () {
		anim = body.GetComponent<Animation>();
	}

	//OnButtonPress set idle animation
	public void IdleAnim()
	{
		// Clip names must match clips on the Animation component of body.
		anim.Play("idle");
	}

	//OnButtonPress set walk animation
	public void WalkAnim()
	{
		anim.Play("walk");
	}
}
