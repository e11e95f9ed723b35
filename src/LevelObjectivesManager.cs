using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits on the root of the objective and wave levels: shows the kill target and the kills so far,
/// and hides the player's controls when the last objective is reached.
/// </summary>
public class LevelObjectivesManager : MonoBehaviour {

	public Text Target_kill_t;
	public int totalKilled;
	public Text toatl_Killed_t;
	public GameObject[] PlayerControls;

	public void HideAllControls()
	{
		foreach (GameObject ChildControls in PlayerControls) {
			ChildControls.SetActive (false);
		}
	}
}
