using UnityEngine;

/// <summary>
/// Random NavMesh walk of an animal or enemy. get_hit is set when it is hit.
/// </summary>
public class Rendom_NevMesh : MonoBehaviour {

	public bool get_hit;
}
