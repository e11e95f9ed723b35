/*
 * Drives a chain of trigger checkpoints: on start it can play two door animations and show the
 * objective strip, and when the player enters, it activates the next checkpoint and shows this
 * one's text, or on the last one shows the reward object and hides controls via the root's
 * LevelObjectivesManager. Each passed checkpoint deactivates itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActivityEnabler : MonoBehaviour
{
    public GameObject NextObj;
    public GameObject ObjectivStrip;

    public string text;
    public bool IsDoorActivity;
    public GameObject Door1;
    public GameObject Door2;
    public GameObject Dollar;
    public bool     IsLAst;
    
    // Use this for initialization
    void Start ()
    {
	    if (IsDoorActivity)
	    {
	        Door1.GetComponent<Animation>().Play();
	        Door2.GetComponent<Animation>().Play();
	        
	        ObjectivStrip.SetActive(true);
	        ObjectivStrip.GetComponent<Animation>().Play();
	        ObjectivStrip.GetComponentInChildren<Text>().text = text;
   
	    }
	    
        // The object named "Activity1" overwrites the strip text with a fixed first instruction;
        // this runs after the door branch, so it wins when both apply.
        if (name.Equals("Activity1"))
        {   
            ObjectivStrip.SetActive(true); 
            ObjectivStrip.GetComponent<Animation>().Play();
            ObjectivStrip.GetComponentInChildren<Text>().text = "Go to Highlighted Point Near Door!";
	        
        }
    }
    private void OnTriggerEnter(Collider cols)
    {
        if (cols.gameObject.tag.Equals("Player"))
        {
            if (NextObj)
            {
                NextObj.SetActive(true);
                ObjectivStrip.SetActive(true);
                ObjectivStrip.GetComponent<Animation>().Play();
                ObjectivStrip.GetComponentInChildren<Text>().text = text;
                
                gameObject.SetActive(false);
            }

            // Checked independently of NextObj, and deactivating above doesn't stop the method, so
            // a checkpoint with both set does both.
            if (IsLAst)
            {
                Dollar.SetActive(true);
                transform.root.GetComponent<LevelObjectivesManager>().HideAllControls();

                if (GetComponent<AudioSource>())
                {
                    GetComponent<AudioSource>().Play();
                }
                
                gameObject.SetActive(false);
            }
        }
    }
}
