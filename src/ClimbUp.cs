/*
 * Ends the level when the player touches this collider: it removes the player's control and
 * physics components, swaps the animator controller, switches to the outer camera, plays the dogs'
 * animations and sound, and has the parent LevelEnemiesMgr hide controls and complete the level.
 * Entering the trigger only updates the objective text.
 */
using System.Collections;
using UnityEngine;

public class ClimbUp : MonoBehaviour
{

    public RuntimeAnimatorController anim;
    public GameObject PlayerCam;
    public GameObject OuterCam;
    public GameObject Dog_;
    public GameObject Dog1_;
    public GameObject AttackAnim_;
    public LevelEnemiesMgr lvmngr;
    public GameObject Player_;
    public GameObject Camera_;
    // Use this for initialization
    void Start()
    {

    }
    private void OnCollisionEnter(Collision cols)
    {
        if (cols.gameObject.tag.Equals("Player"))
        {
            
            // Destroying these takes input and physics off the player for the ending; Unity
            // applies Destroy at the end of the frame.
            Destroy(cols.gameObject.GetComponent<PlayerControl>());
            Destroy(cols.gameObject.GetComponent<Rigidbody>());
            cols.gameObject.GetComponent<Animator>().runtimeAnimatorController = anim;
            PlayerCam.SetActive(false);
            OuterCam.SetActive(true);

            Dog_.GetComponent<Animation>().Play("Fight Idle");
            Dog1_.GetComponent<Animation>().Play("Attack");
            Dog1_.GetComponent<AudioSource>().Play();

            GetComponentInParent<LevelEnemiesMgr>().HideControls();
            GetComponentInParent<LevelEnemiesMgr>().LevelComplete();

            if (AttackAnim_)
            {
                AttackAnim_.SetActive(false);
            }
        }
    }

    private void OnTriggerEnter(Collider cols)
    {
        if (cols.gameObject.tag.Equals("Player"))
        {
           
            GetComponentInParent<LevelEnemiesMgr>().ObjectivetextUpdate("Climb wall before Dog's Attack!");
        }
    }

    IEnumerator LevelCompleteDelay()
    {
       yield return new WaitForSeconds(3);
        Debug.Log("LevelCompletd");
    }
}
