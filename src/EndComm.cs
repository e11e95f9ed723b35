/*
 * On start, activates every listed object, then deactivates this object's parent, hiding itself
 * too.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndComm : MonoBehaviour {

	public GameObject[] ActiveObjects;
	// Use this for initialization
	void Start ()
	{
		foreach (var activeObject in ActiveObjects)
		{
			activeObject.SetActive(true);
		}
		
		transform.parent.gameObject.SetActive(false);
	}
	
}
