/*
 * Cycles through parallel arrays of selection cameras and gun images, keeping only the pair at
 * CurrentcarIndex active, then saves the chosen camera object's name to PlayerPrefs and loads the
 * level selection scene after a short delay. Both arrays are indexed together, so GunImages must
 * be at least as long as CarSelectionCamra.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CarSelectionScript : MonoBehaviour
{
	public AudioClip clickSound;
    public GameObject[] CarSelectionCamra;
    private int CurrentcarIndex;
	
    public GameObject Loading_image;
    public GameObject MainCameraa;
    public GameObject MainCanves;
    public GameObject guns;
    public GameObject[] GunImages;

	// Use this for initialization
	void Awake()
    {

	}
	void Start ()
    {       
          // WaitForSeconds in delay runs on scaled time, so a timeScale left at zero would stall
          // the scene load.
          Time.timeScale = 1;
	}

    public void Next_SwitchCar()
    {
        // Increment first; past the end, the else branch turns every pair off and wraps to 0, e.g.
        // with 3 cameras, Next at index 2 gives 3, which resets to 0.
        CurrentcarIndex++;

        if (CurrentcarIndex < CarSelectionCamra.Length)
        {
            CarSelectionCamra[CurrentcarIndex].gameObject.SetActive(true);
            CarSelectionCamra[CurrentcarIndex - 1].gameObject.SetActive(false);
     
            GunImages[CurrentcarIndex].gameObject.SetActive(true);
            GunImages[CurrentcarIndex - 1].gameObject.SetActive(false);
			Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
        }

        else
        {
            for (int a = 0; a < CarSelectionCamra.Length; a++)
            {
                CarSelectionCamra[a].gameObject.SetActive(false);
                GunImages[a].gameObject.SetActive(false);
            }
            CurrentcarIndex = 0;
            CarSelectionCamra[CurrentcarIndex].gameObject.SetActive(true);           
            GunImages[CurrentcarIndex].gameObject.SetActive(true);
			Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
        }
        
        Debug.Log("naaaaaa" + CarSelectionCamra[CurrentcarIndex].gameObject.name);
    }



    public void Previous_SwitchCar()
    {
        // No wrap going backwards: at index 0 the button does nothing, not even the click sound.
        if (CurrentcarIndex > 0)
        {
            CurrentcarIndex--;


            CarSelectionCamra[CurrentcarIndex].gameObject.SetActive(true);
            CarSelectionCamra[CurrentcarIndex + 1].gameObject.SetActive(false);

            GunImages[CurrentcarIndex].gameObject.SetActive(true);
            GunImages[CurrentcarIndex + 1].gameObject.SetActive(false);
			Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
        }
    }



    public void Play_Btn_Selection()
    {
        // The key stores the active camera object's name, not its index.
        PlayerPrefs.SetString("SelectedCArs", CarSelectionCamra[CurrentcarIndex].gameObject.name);
        PlayerPrefs.Save();
        Debug.Log("naaaaaa" + CarSelectionCamra[CurrentcarIndex].gameObject.name);

        Loading_image.SetActive(true);
		Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
        guns.SetActive(false);
        Loading_image.SetActive(true);
        StartCoroutine(delay());
    }

	/// <summary>
	/// After 0.4 seconds, Android and iOS builds call the ad network first, then every platform
	/// loads "LevelSelection".
	/// </summary>
	private IEnumerator delay()
	{
		yield return new WaitForSeconds(0.4f);
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            AdNetwork.IronSource_Rewarded_and_Admob();
        }
        SceneManager.LoadScene("LevelSelection");

    }
    /// <summary>
    /// Loads by scene name through the older Application.LoadLevel; the loading image is turned on
    /// after the call.
    /// </summary>
    public void Goes_Free_Mode()
    {
        Application.LoadLevel("FreeMode");
        Loading_image.SetActive(true);
    }
	
	public void Goes_Career_Mode()
	{
		Application.LoadLevel("SceneChooseScreen");
		Loading_image.SetActive(true);
	}
    public void LockDialogue_Btn()
    {
        if (CurrentcarIndex == 1)
        {
            if (PlayerPrefs.GetString("Comp_Lock").Equals("Comp_Azad"))
            {
            }
        }
        if (CurrentcarIndex == 2)
        {
            if (PlayerPrefs.GetString("Carotourus_Lock").Equals("carotourus_azad"))
            {
            }
        }
    }
    public void Cancel_Btn()
    {
    }

}
