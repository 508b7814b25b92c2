/*
 * Tracks an enemy's health and shows a blood effect once damage drains it.
 */
using DG.Tweening;
using UnityEngine;


public class Enemy : MonoBehaviour
{
    public string id;
    public bool isMissionCompleted;
    public bool isEnemyDie;
    public float Health;
    public ParticleSystem _bloodSpatPS;

    public Enemy(string id, bool isMissionCompleted, bool isEnemyDie, float Health)
    {
        this.id = id;
        this.isMissionCompleted = isMissionCompleted;
        this.isEnemyDie = isEnemyDie;
        this.Health = Health;
    }
    #region Public
    public void setEnemyHealth(float health)
    {

        // The argument is damage, not a new value: Health 30 hit for 40 gives -10 and activates
        // the effect.
        Health -= health;
        if (Health <= 0)
        {
            _bloodSpatPS.gameObject.SetActive(true);
        }
    }

    #endregion
}
