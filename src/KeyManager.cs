/*
 * Acts as a key, a door or an exit key, chosen by the object's name, when a Player-tagged object
 * collides with it. A Key shows the next door. A Door plays its parent's open animation and shows
 * the guards text. A KeyOut opens both main doors and hides the first door's children. Each can
 * update the objective text from msg, and each plays sounds only when levelMngr_ is assigned.
 */
using UnityEngine;

public class KeyManager : MonoBehaviour {
	string name;
	public GameObject NextDoor;
	public GameObject MAinDoor1;
	public GameObject MainDoor2;
	public string msg;
	public LevelEnemiesMgr levelMngr_; 

	// Use this for initialization
	void Start () {
	
	}
	

	void OnCollisionEnter(Collision cols)
	{
		if (cols.gameObject.tag.Equals("Player") && gameObject.name.Equals("Key"))
		{
			if(NextDoor)
			{
				NextDoor.SetActive (true);
			}
			// A blank msg leaves the objective text unchanged. Text goes to the LevelEnemiesMgr up
			// the hierarchy, while sounds go through levelMngr_.
			if (msg != string.Empty) {
				GetComponentInParent<LevelEnemiesMgr> ().ObjectivetextUpdate (msg);
			}
			if(levelMngr_)
			{
				levelMngr_.PickUpSound ();
			}
			Destroy (gameObject);
		}

		if(cols.gameObject.tag.Equals("Player") && gameObject.name.Equals("Door"))
		{
			transform.parent.GetComponent<Animation> ().Play ();
			if (msg != string.Empty) {
				GetComponentInParent<LevelEnemiesMgr> ().ObjectivetextUpdate (msg);
			}
			GetComponentInParent<LevelEnemiesMgr> ().GaurdsText ();
			if(levelMngr_)
			{
				levelMngr_.DoorSound ();
			}
			// After the rename, a later collision matches none of the three names, so the door
			// opens only once.
			gameObject.name = "DooprOpened";
			gameObject.SetActive (false);
		}

		// KeyOut does nothing unless MAinDoor1 is assigned, and MainDoor2 is then used without a
		// check.
		if(cols.gameObject.tag.Equals("Player") && gameObject.name.Equals("KeyOut") && MAinDoor1)
		{
			MAinDoor1.GetComponent<Animation> ().Play ();
			MainDoor2.GetComponent<Animation> ().Play ();
			if (msg != string.Empty) {
				GetComponentInParent<LevelEnemiesMgr> ().ObjectivetextUpdate (msg);
			}

			foreach(Transform child in MAinDoor1.transform)
			{
				if (child!=null) 
				{
					child.gameObject.SetActive(false);
				}
			}
			if(levelMngr_)
			{
				levelMngr_.PickUpSound ();
			}
			if(levelMngr_)
			{
				levelMngr_.DoorSound ();
			}
			Destroy (gameObject);
		}
	}
}
