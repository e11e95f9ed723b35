/*
 * Drives one guard that walks a spline and can either spot and shoot the player or be killed by
 * them. A detection slider rises through IncreaseSlider and falls through DecreaseSlider, which
 * FixedUpdate runs each physics step while SliderStatus is set. A full slider runs ShootNow.
 * ShootNow and AttackByPlayer are the two endings, and isFinal lets only the first one called take
 * effect. Both stop and destroy the spline mover and MoveAnimator, then pass sounds, kill counting
 * or level failure to LevelEnemiesMgr.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using SWS;
using UnityStandardAssets.Cameras;


public class EnemyAIBasic : MonoBehaviour {

	public LevelEnemiesMgr levelMgnr;
	public Transform PlayerPoint_;
	public float StopDistance;

	public LayerMask zmask;

	public GameObject Player_Cams;
	public GameObject InternalCam;

	public GameObject Alert;

	int destPoint = 0;
	splineMove splineMove_;

	public Slider slider_;

	public GameObject AnimationSlider;
	Animation SliderAnim;
	Animator Player_Animator;
	Animator Self_Animations;
	ProtectCameraFromWallClip cameraWall;


	float distance;

	[HideInInspector]
	private bool isFinal = false;

	[HideInInspector]
	public bool CanShootFinally = false;

	[HideInInspector]
	public bool SliderStatus = false;


	// Use this for initialization
	void Start () {		
		// splineMove_ stays null without this component, and ShootNow and AttackByPlayer use it
		// without a check, so the guard is expected to carry a splineMove.
		if(GetComponent<splineMove> ())
		{
			splineMove_ = GetComponent<splineMove> ();
		}

		SliderAnim  = AnimationSlider.GetComponent<Animation> ();
		if (PlayerPoint_.transform.GetComponent<Animator> ())
		{
			Player_Animator = PlayerPoint_.transform.GetComponent<Animator> ();
		}

		Self_Animations = GetComponent<Animator> ();
		cameraWall = Player_Cams.transform.GetComponentInChildren<ProtectCameraFromWallClip> ();
		
	}


	/// <summary>
	/// Each call adds 0.001, so an empty bar takes about 1000 calls to fill, and the call after it
	/// reaches 1 fires ShootNow. Above 0.5 the slider animation plays, and the camera wall-clip
	/// component is switched off while detection rises.
	/// </summary>
	public void IncreaseSlider ()
	{
		slider_.gameObject.SetActive (true);
		if (slider_.value < 1f) {		
			slider_.value += 0.001f;
		} else {
			ShootNow ();
		}

		if (slider_.value > 0.5f) 
		{
			SliderAnim.Play ();
		}

		if(cameraWall)
		{
			cameraWall.enabled = false;
		}
	}



	/// <summary>
	/// Each call removes 0.008, so a full bar empties in about 125 calls. Once the value is at or
	/// below 0 the bar hides and SliderStatus clears, which stops FixedUpdate from calling again.
	/// The animation stops under 0.5 and the camera wall-clip component is switched back on.
	/// </summary>
	public void DecreaseSlider()
	{
		if (slider_.value > 0)
		{
			slider_.value -= 0.008f;
			slider_.gameObject.SetActive (true);
		} 
		else
		{ 
			slider_.gameObject.SetActive (false);
			slider_.value = 0;
			SliderStatus = false;
		}

		if (slider_.value < 0.5f) {
			SliderAnim.Stop ();
		}

		if(cameraWall)
		{
			cameraWall.enabled = true;
		}

		Debug.Log("decr");
	}


		

	public void ShootNow()
	{
		// isFinal makes the shot happen once, and also blocks it after AttackByPlayer has run.
		if (isFinal==false)
		{
			InternalCam.SetActive (true);
			// Clearing the player's tag and layer takes it out of anything that filters on them,
			// such as the Player tag check in KeyManager.
			PlayerPoint_.gameObject.tag = "Untagged";
			PlayerPoint_.gameObject.layer = 0;
			slider_.gameObject.SetActive (false);
			Self_Animations.SetFloat ("Speed", 0);
			if (Player_Animator)
			{
				Player_Animator.SetFloat ("Speed", 0);
			}
			// Input is disabled and the Rigidbody made kinematic so neither controls nor physics
			// move the player during the death sequence.
			PlayerPoint_.gameObject.GetComponent<PlayerControl> ().enabled = false;
			PlayerPoint_.gameObject.GetComponent<Rigidbody> ().isKinematic = true;
			Alert.SetActive (false);
			splineMove_.Pause (0);
			Destroy (splineMove_);
			Destroy (GetComponent<MoveAnimator> ());
			Player_Cams.SetActive (false);
			LookAtAngles ();
			StartCoroutine (FireDelay ());
			levelMgnr.HideControls ();
			Destroy (GetComponentInChildren<alertInformer>());

			// LevelFail_Fire loads the LevelEnd scene about 3 s later (2 s before its dialogue
			// plus 1 s), after FireDelay's 1 s sequence has finished.
			levelMgnr.LevelFail_Fire ();

			isFinal = true;
		}

	}


	/// <summary>
	/// Timeline after ShootNow: shoot animation at 0.2 s, player die trigger and both sounds at 0.7
	/// s, shoot flag cleared at 1.0 s.
	/// </summary>
	IEnumerator FireDelay ()
	{
		yield return new WaitForSeconds (0.2f);
		Self_Animations.SetBool ("shoot", true);
		yield return new WaitForSeconds (0.5f);
		if(Player_Animator)
		{
			Player_Animator.SetTrigger ("die");
		}

		levelMgnr.PlayerDieSound ();
		levelMgnr.ShootSound ();

		yield return new WaitForSeconds (0.3f);
		Self_Animations.SetBool ("shoot", false);
	}

	public void AttackByPlayer()
	{
		if (isFinal==false) {
			gameObject.tag = "Untagged";
			gameObject.layer = 0;
			isFinal = true;
			Alert.SetActive (false);
			slider_.gameObject.SetActive (false);
			Self_Animations.SetFloat ("Speed", 0);
			Self_Animations.SetBool ("shoot", false);
			// The kill is counted on the LevelEnemiesMgr found up the hierarchy, not on levelMgnr.
			GetComponentInParent<LevelEnemiesMgr> ().UpdateKillStatus ();

			StartCoroutine (delayinCollider ());

			splineMove_.Pause (0);
			Destroy (splineMove_);
			Destroy (GetComponent<MoveAnimator> ());
			Destroy (GetComponentInChildren<alertInformer>());

			isFinal = true;
			Debug.Log ("attacked");
		}

	}

	/// <summary>
	/// Die trigger and sound come at 0.8 s. The capsule collider is removed at 3.8 s, so the body
	/// keeps its collider until then.
	/// </summary>
	IEnumerator delayinCollider ()
	{
		yield return new WaitForSeconds (0.8f);
		Self_Animations.SetTrigger ("die");
		levelMgnr.EnemyDieSound ();

		yield return new WaitForSeconds (3f);
		Destroy (GetComponent<CapsuleCollider> ());
	}



	void FixedUpdate()
	{
		if (SliderStatus == true)
		{
			DecreaseSlider ();
		}
	}

	/// <summary>
	/// LookAt alone can tilt the guard toward the player's height; keeping only the yaw holds it
	/// upright.
	/// </summary>
	public void LookAtAngles()
	{
		transform.LookAt (PlayerPoint_);
		transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y, 0);
	}

			
	
}
