/*
 * Lets the spider damage a living enemy it touches while LevelManager.isSpiderAttacking is set.
 * Each hit takes 40 health and kills the enemy once health drops below 1. Kills switch between two
 * death sounds. The current level's score holder is updated after every hit, not only after kills.
 * The isTouched flag and a 1.5 second Invoke allow at most one hit per 1.5 seconds. Clearing the
 * shared attack flag means each attack request lands one hit at most.
 */
using UnityEngine;

public class SpiderAttack : MonoBehaviour
{

    bool isTouched = false;
    bool isFirstDieSoundPlay = false;

    void EnableTouchStay()
    {
        isTouched = false;
    }
    void OnTriggerStay(Collider other)
    {
        if ((!isTouched) && other.gameObject.tag.Equals("Enemy") && LevelManager.isSpiderAttacking
            && other.gameObject.GetComponent<Enemy>().isEnemyDie == false)
        {

            Debug.Log(this.gameObject.name + "  Tag" + other.gameObject.tag + "Game Object Name :" + other.gameObject.name);

            isTouched = true;
            Invoke("EnableTouchStay", 1.5f);
            LevelManager.isSpiderAttacking = false;
            // Example: health of 100 drops to 60, then 20, then -20, so the enemy dies on the
            // third hit.
            other.gameObject.GetComponent<Enemy>().Health -= 40;

            if (other.gameObject.GetComponent<Enemy>().Health < 1)
            {
                other.gameObject.GetComponent<Enemy>().isEnemyDie = true;
                other.gameObject.GetComponent<SWS.splineMove>().Stop();
                // This flag flips on every kill made by this component, so successive kills switch
                // between the first and second death sound.
                if (isFirstDieSoundPlay == false)
                {
                    SoundManager.instance.Playenemy1DieSound();
                    isFirstDieSoundPlay = true;
                }
                else
                {
                    isFirstDieSoundPlay = false;
                    SoundManager.instance.Playenemy2DieSound();

                }
            }

            //for Score
            LevelsData levelsData;
            switch (GameManager.instance.selectedLevel + 1)
            {


                case 1:
                    // Only level 1 sets the dead animation parameter; the other levels just fetch
                    // their score holder.
                    if (other.gameObject.GetComponent<Enemy>().isEnemyDie == true)
                    {
                        other.gameObject.GetComponent<Animator>().SetBool("isEnemyDead", true);

                    }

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
