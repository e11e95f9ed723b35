using UnityEngine;

/// <summary>
/// The player's control. Other scripts disable or destroy it to take control away.
/// </summary>
public class PlayerControl : MonoBehaviour {
}
