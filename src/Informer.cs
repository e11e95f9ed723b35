using UnityEngine;

/// <summary>
/// Holds no state, and Start does nothing.
/// </summary>
public class Informer : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

}
