/*
 * Passes the Player's presence in this trigger to the parent EnemyAIBasic. While the Player stays,
 * each physics step clears SliderStatus and calls IncreaseSlider. On exit it sets SliderStatus and
 * calls DecreaseSlider.
 */
using UnityEngine;

public class alertInformer : MonoBehaviour {
	EnemyAIBasic ai;
	// Use this for initialization
	void Start () {

		ai = GetComponentInParent<EnemyAIBasic> ();
	}

	void OnTriggerStay(Collider cols){
		if (cols.gameObject.tag.Equals ("Player") && gameObject.name.Equals( "AlertInformer")){

			ai.SliderStatus = false;
			ai.IncreaseSlider ();
		}
	}
	void OnTriggerExit(Collider cols){
		if (cols.gameObject.tag.Equals ("Player") && gameObject.name.Equals( "AlertInformer")){



			ai.SliderStatus = true;
			ai.DecreaseSlider ();
		}
	}
}
