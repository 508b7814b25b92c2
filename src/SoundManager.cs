/*
 * Plays the game's audio through one persistent object: looping sources are started and stopped by
 * a flag, and short clips are fired as one-shots on the object's own AudioSource. Awake keeps the
 * first copy across scene loads and destroys later ones, while the instance property searches the
 * scene if it is asked before any Awake has run.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour 
{
	private static SoundManager _instance;
	public static SoundManager instance
	{
		get
		{
			// The lazy lookup covers callers that run before this object's Awake; the object it
			// finds is also kept across scene loads.
			if(_instance == null)
			{
				_instance = GameObject.FindObjectOfType<SoundManager>();
				DontDestroyOnLoad(_instance.gameObject);
			}
			return _instance;
		}
	}

	public bool isTesting;

	public AudioSource backgroundLoop;
	public AudioSource afterBurner;
	public AudioSource robotWalking;
	public AudioSource spiderAttack;
	public AudioSource spiderWalkRun;
	public AudioSource weaponSwitch;

	public AudioClip buttonClick;
	public AudioClip bazookaShooting;
	public AudioClip enemy1Die;
	public AudioClip enemy2Die;
	public AudioClip levelFailed;

	public bool showDebugLogs;

	void Awake()
	{

		if(_instance ==null)
		{
			_instance = this;
			DontDestroyOnLoad(this);

		}
		else if(this != _instance)
		{
			Destroy(this.gameObject);
		}

	}

    void Update()
    {

    }

	// Use this for initialization
	void Start () {
	}
	#region Background Music

	public void SetBackgroundMusicVolume(float value)
	{
		backgroundLoop.volume = value;
	}

	public void SetBackgroundMusicPitch(float value)
	{
		backgroundLoop.pitch = value;
	}


	public void PlayAfterBurnerLoop(bool enable)
	{
		if(afterBurner && enable)
		{
			// Checking isPlaying keeps a caller that passes true every frame from restarting the
			// loop from its beginning each time.
			if(!afterBurner.isPlaying)
			{
				afterBurner.Play();
			}
		}
		else
		{
			// Any false flag stops the source; the same start-or-stop pattern repeats in the loop
			// methods below.
			afterBurner.Stop();
		}
	}

	public void PlayrobotWalkingLoop(bool enable)
	{
		if(robotWalking && enable)
		{
			if(!robotWalking.isPlaying)
			{
				robotWalking.Play();
			}
		}
		else
		{
			robotWalking.Stop();
		}
	}

	public void PlayspiderAttackLoop(bool enable)
	{
		if(spiderAttack && enable)
		{
			if(!spiderAttack.isPlaying)
			{
				spiderAttack.Play();
			}
		}
		else
		{
			spiderAttack.Stop();
		}
	}

	public void PlayspiderWalkRunLoop(bool enable)
	{
		if(spiderWalkRun && enable)
		{
			if(!spiderWalkRun.isPlaying)
			{
				spiderWalkRun.Play();
			}
		}
		else
		{
			spiderWalkRun.Stop();
		}
	}

	public void PlayweaponSwitchLoop(bool enable)
	{
		if(weaponSwitch && enable)
		{
			if(!weaponSwitch.isPlaying)
			{
				weaponSwitch.Play();
			}
		}
		else
		{
			weaponSwitch.Stop();
		}
	}
	#endregion

	#region EffectsSoundMethods

	public void PlayButtonClickSound()
	{
		// Skipped when no clip is assigned; PlayOneShot lets clicks overlap each other and any
		// clip already playing on that source.
		if(buttonClick)
			this.gameObject.GetComponent<AudioSource>().PlayOneShot(buttonClick);
	}

	public void PlaylevelFailedSound()
	{
		if(levelFailed)
			this.gameObject.GetComponent<AudioSource>().PlayOneShot(levelFailed);
	}

	public void Playenemy2DieSound()
	{
		if(enemy2Die)
			this.gameObject.GetComponent<AudioSource>().PlayOneShot(enemy2Die);
	}

	public void Playenemy1DieSound()
	{
		if(enemy1Die)
			this.gameObject.GetComponent<AudioSource>().PlayOneShot(enemy1Die);
	}

	#endregion

}
