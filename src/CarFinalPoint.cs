/*
 * When a living enemy enters this trigger, it is flagged as having completed its mission, its
 * spline movement stops, and the score holder for the current level is told to update. That score
 * holder is found by object name from the selected level, so a level number outside 1 to 5 gets no
 * score update.
 */
using UnityEngine;

public class CarFinalPoint : MonoBehaviour {

    void OnTriggerEnter(Collider other)
    {
        // The isEnemyDie check stops a dead enemy that drifts into the trigger from counting as a
        // completed mission.
        if (other.gameObject.tag.Equals("Enemy") && other.gameObject.GetComponent<Enemy>().isEnemyDie == false)
        {

            //mark mission as completed
            other.gameObject.GetComponent<Enemy>().isMissionCompleted = true;

            other.gameObject.GetComponent<SWS.splineMove>().Stop();

            //for Score
            LevelsData levelsData;
            
                // Adds one because selectedLevel counts from zero: a selectedLevel of 2 looks up
                // the object named Level3.
                switch (GameManager.instance.selectedLevel + 1)
                {


                    case 1:
                        levelsData = GameObject.Find("Level1").GetComponent<LevelsData>();
                        break;
                    case 2:
                        levelsData = GameObject.Find("Level2").GetComponent<LevelsData>();
                        break;
                    case 3:
                        levelsData = GameObject.Find("Level3").GetComponent<LevelsData>();
                        break;
                    case 4:
                        levelsData = GameObject.Find("Level4").GetComponent<LevelsData>();
                        break;
                    case 5:
                        levelsData = GameObject.Find("Level5").GetComponent<LevelsData>();
                        break;
                    default:
                        levelsData = null;
                        break;
                }
           


            if (levelsData != null)
            {
                levelsData.UpdateLevel();
            }

        }
    }
}
