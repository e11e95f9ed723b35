/*
 * Handles hits and deaths of animals. Death_OFEnemy wears down a health slider and, at zero, plays
 * the die animation, counts the kill with LevelEnemiesMgr after 1 s and hides the object after 4
 * s. Death_Of_OtherAnimal kills a listed animal at once, without touching the slider or the kill
 * count.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Health_Bar_Decreas : MonoBehaviour {


	public GameObject Level_Objective;
	public Slider Healthslider;
	Animator anim;
	Rendom_NevMesh random_nav;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator> ();
		if(GetComponent<Rendom_NevMesh>())
		{
			random_nav = GetComponent<Rendom_NevMesh> ();
		}
	}
	
  public void Death_OFEnemy()
	{
		if (random_nav)
			random_nav.get_hit = true;
		// Each hit removes 0.3, so from 1 the bar reads 0.7, 0.4, then 0.1. The death check below
		// needs exactly 0, which the fourth hit reaches only if the slider's minimum is 0 and it
		// clamps there.
		if (Healthslider.value <= 1) {
			Healthslider.value -= 0.3f;
			Debug.Log ("attack");
		}
		if (Healthslider.value==0) {
			if (random_nav)
				random_nav.enabled = false;
			anim.SetTrigger ("die");
			gameObject.tag = "Untagged";
			StartCoroutine (Delay_For_Death ());
			StartCoroutine (Delay_For_DisplyGameObject ());
			Debug.Log ("gameover");
		}
	}

    public void Death_Of_OtherAnimal()
    {
        // Only the listed object names die here; any other name is ignored.
        switch (gameObject.name)
        {
            case "Gazelle":
            case "Hyena":
            case "Tiger":
            case "lioness":
            case "Lion_LP":
            case "cheetah":
            case "Elephant":
            case "Zebra":
            case "Hippo":

                // The navigation script and agent are switched off before the Death clip plays, so
                // navigation stops driving the animal during its death.
                if (gameObject.transform.GetComponent<Rendom_NevMesh>() != null)
                {
                    gameObject.transform.GetComponent<Rendom_NevMesh>().enabled = false;
                    gameObject.transform.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;
                }
                gameObject.transform.GetComponent<Animation>().Play("Death");

                gameObject.GetComponent<BoxCollider>().enabled = false;
                gameObject.tag = "Untagged";
                StartCoroutine(Delay_For_DisplyGameObject());
                break;

            default:

                break;
        }
    }

    IEnumerator Delay_For_Death()
	{
		yield return new WaitForSeconds (1f);
		Level_Objective.GetComponent<LevelEnemiesMgr> ().UpdateKillStatus ();	
	}


	IEnumerator Delay_For_DisplyGameObject()
	{
		yield return new WaitForSeconds (4f);
		gameObject.SetActive(false);
	}
}
