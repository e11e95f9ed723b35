/*
 * Mirrors the FPS player's hit points on a health slider, toggles the pick-up button and passes a
 * level failure to a GameController on the same object, if one is there.
 */
using UnityEngine;
using UnityEngine.UI;

public class FPS_Player_Health : MonoBehaviour {
	public Slider Hslider;
	public GameObject PickUpBtn_;
	public FPSPlayer fps_;

	private GameController game_controler;

	// Use this for initialization
	void Start () {
		Hslider.maxValue = fps_.hitPoints;
		Hslider.value = fps_.hitPoints;

		if(GetComponent<GameController>())
		{
			game_controler = GetComponent<GameController> ();
		}
	}

	/// <summary>
	/// The bar is set from fps_.hitPoints as it is when this is called, so hit points must already
	/// be lowered.
	/// </summary>
	public void DecreaseHealth(float val)
	{
		Hslider.value = fps_.hitPoints;
	}

    public void PickUpBtn(bool val)
    {
        PickUpBtn_.SetActive(val);
    }

	public void SendFailInfo()
	{
		if(game_controler)
		{
			game_controler.LevelFailed ();			
		}
	}
}
