/*
 * When a living enemy enters this trigger, its Animator is set to idle, it is flagged as mission
 * completed, and a score update is sent. The score always goes to the Level1 holder, whatever
 * level is selected.
 */
using UnityEngine;

public class CarMissions : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Enemy") && other.gameObject.GetComponent<Enemy>().isEnemyDie == false)
        {
            //animation of enemy in miniCar started
            Animator anim = other.gameObject.GetComponent<Animator>();
            anim.SetBool("isEnemyIdle", true);

            //mark mission as completed
            other.gameObject.GetComponent<Enemy>().isMissionCompleted = true;

            //for Score
            LevelsData levelsData = GameObject.Find("Level1").GetComponent<LevelsData>();
            if (levelsData != null)
            {
                levelsData.UpdateLevel();
            }

        }
    }
}
