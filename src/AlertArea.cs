/*
 * Makes the parent enemy shoot on every physics step while the player stays in this trigger, only
 * if this object is named "alert".
 */
using UnityEngine;

public class AlertArea : MonoBehaviour
{
    private EnemyAIBasic ParenEnemyAi;

    // Use this for initialization
    void Start ()
    {
        ParenEnemyAi = GetComponentInParent<EnemyAIBasic>();
    }
    private void OnTriggerStay(Collider cols)
    {
        if (cols.gameObject.tag.Equals("Player") && name.Equals("alert"))
        {
            ParenEnemyAi.ShootNow();
        }
    }

}
