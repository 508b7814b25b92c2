/*
 * Turns the player's collisions into damage and, on Explode, plays an explosion and ends the
 * level. A collision with anything not tagged Bullet, or entry into a Water trigger, calls
 * ApplyDamage(201) on the PlayerDamage cached in OnEnable. Explode shows the effect and starts
 * Timer, which may spawn a camera, waits 0.6 seconds, hides the effect and this object, then
 * raises the level-failed event.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CollisionEx : MonoBehaviour {

    private GameObject manager;
    private _GameManager _gameManager;

    public GameObject _cameraPrefab;
    public GameObject _waterPSeffect;

    public GameObject Manager
    {
        get
        {
            // Looked up by tag once and kept; if no object has the Manager tag it stays null and
            // the search repeats on each read.
            if (manager == null)
            {
                manager = GameObject.FindGameObjectWithTag("Manager");
            }
            return manager;
        }
    }

    public _GameManager _Game_Manager
    {
        get
        {
            if(_gameManager.IsNull())
            {
                _gameManager = Manager.GetComponent<_GameManager>(); 
            }
            return _gameManager;
        }
    }

    private PlayerDamage _playerDamage;

    [SerializeField]
    private ParticleSystem explosion_ps;
    [SerializeField]
    private AudioClip explosion_sfx;
    [SerializeField]
    private AudioSource audio_source;

    public Transform _cameraSpawnPosition;

    // Use this for initialization
    void Start () {
		
	}
    private void OnEnable()
    {
        // Cached on enable, so PlayerDamage must sit on this same GameObject.
        _playerDamage = GetComponent<PlayerDamage>();
    }
    void OnCollisionEnter(Collision coll)
    {

        Debug.Log("layer: " + coll.gameObject.layer);

        if (!coll.collider.CompareTag("Bullet"))
        {            
            _playerDamage.ApplyDamage(201);
        }
    }

    void OnTriggerEnter(Collider coll)
    {
        Debug.Log("trigger tag: " + coll.tag);
        if (coll.CompareTag("Water"))
        {           

            // The player's own Rigidbody stops moving in the water.
            GetComponent<Rigidbody>().isKinematic = true;
            _playerDamage.ApplyDamage(201);
        }
    }

    public void Explode()
    {
        explosion_ps.gameObject.SetActive(true);
        explosion_ps.Play();
        audio_source.PlayOneShot(explosion_sfx);

        StartCoroutine(Timer());
    }

    IEnumerator Timer()
    {
        // A camera is spawned only for the helicopter controller, at _cameraSpawnPosition, before
        // the wait.
        if (_Game_Manager.mGameplayManager.SelectedController == eControllerType.Helicopter)
        {
            Instantiate(_cameraPrefab, _cameraSpawnPosition.position, _cameraSpawnPosition.rotation);
        }
        yield return new WaitForSeconds(0.6f);

        explosion_ps.gameObject.SetActive(false);

        // No yield follows, so the event below still fires in this same step even though hiding
        // the object stops its coroutines.
        this.gameObject.SetActive(false);

        _EventManager.OnLevelFailed.Invoke();
    }
}
