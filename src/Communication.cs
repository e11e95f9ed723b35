/*
 * Shows the skip button six seconds after start, with time scale reset to 1 so the waits run, and
 * loads the "Prison" scene when LoadLEvel is called.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Communication : MonoBehaviour
{
    public GameObject strip;
    public GameObject SkipBtn;
    // Use this for initialization
    void Start ()
    {
        Time.timeScale = 1;
        StartCoroutine(delay());

    }
    IEnumerator delay()
    {
               
        yield return new WaitForSeconds(2f);

        yield return new WaitForSeconds(4f);
       
        SkipBtn.SetActive(true);
       
    }
    public void LoadLEvel()
    {
        SceneManager.LoadScene("Prison");
    }
	
}
