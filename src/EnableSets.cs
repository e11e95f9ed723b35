/*
 * Counts kills for one enemy set and mirrors each into the level-wide total shown by
 * LevelObjectivesManager. When the set's target is reached it activates the next set, or with no
 * next set completes the level through GameController after four seconds; either way the small
 * strip appears after two seconds.
 */
using System.Collections;
using UnityEngine;

public class EnableSets : MonoBehaviour
{
    public GameObject NextSet;
    public int Set_Kill_Target;
    int Set_Total_Killed;

    public int All_Set_Target_Kill;

    public GameObject Small_Strip;

    int CurrentSetNo;
    GameController game_controller;
    LevelObjectivesManager levelManager;


    // Use this for initialization
    void Start ()
    {
        game_controller = FindObjectOfType<GameController>();
        levelManager = GetComponentInParent<LevelObjectivesManager>();
        levelManager.Target_kill_t.text = All_Set_Target_Kill.ToString();
    }

    public void UpdateInfo()
    {
        // Calls after the target is reached change neither counter; with a target of 3, the third
        // call triggers the switch.
        if (Set_Total_Killed < Set_Kill_Target)
        {
            
            Set_Total_Killed++;

            levelManager.totalKilled++;
            levelManager.toatl_Killed_t.text = levelManager.totalKilled.ToString();

            if (Set_Total_Killed >= Set_Kill_Target)
            {
                if (NextSet)
                {
                    NextSet.SetActive(true);
                    Small_Strip.SetActive(true);
                }
                else
                {
                    StartCoroutine(Delay());
                }

                StartCoroutine(Delay_2());
            }
           
        }
    }

    IEnumerator Delay()
    {
        yield return new WaitForSeconds(4);
        game_controller.LevelCompleted();
    }
    IEnumerator Delay_2()
    {
        yield return new WaitForSeconds(2);
        Small_Strip.SetActive(true);
    }
}
