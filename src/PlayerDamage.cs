/*
 * Tracks player health and escalates feedback as hits land: smoke below 80, fire and a repeating
 * radio clip below 50, and an explosion through CollisionEx at zero or less.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PlayerDamage : MonoBehaviour
{
	private _SoundManager _soundManager;

	public int _playerHealth = 100;

	public ParticleSystem _hitSmokePs;

	public ParticleSystem _hitFirePs;

	private AudioSource _audioSource;

	/// <summary>
	/// Searches the scene on first use and again whenever the cached reference is null.
	/// </summary>
	private _SoundManager mSoundManager
	{
		get
		{
			if (_soundManager.IsNull())
			{
				_soundManager = FindObjectOfType<_SoundManager>();
			}
			return _soundManager;
		}
	}

	private void OnEnable()
	{
		if (_hitSmokePs)
		{
			_hitSmokePs.gameObject.SetActive(false);
		}
		if (_hitFirePs)
		{
			_hitFirePs.gameObject.SetActive(false);
		}
	}

	private void Start()
	{
		_audioSource = GetComponent<AudioSource>();
	}

	public void ApplyDamage(int _damageAmount)
	{
		_audioSource.PlayOneShot(mSoundManager.Sfx_RadioCalls[3]);
		Debug.Log("Apply Damage of " + gameObject.name + " is called. APPLYING DAMAGE");
		_playerHealth -= _damageAmount;
		// Smoke appears only for health from 50 up to 79; for example, 100 minus 30 gives 70.
		if (_playerHealth < 80 && _playerHealth >= 50 && _hitSmokePs)
		{
			_hitSmokePs.gameObject.SetActive(true);
		}
		if (_playerHealth < 50)
		{
			_audioSource.clip = mSoundManager.Sfx_RadioCalls[5];
			// The guard keeps repeated hits under 50 from stacking loops; DamageSound first plays
			// after 1 s, then every 5 s.
			if (!IsInvoking("DamageSound"))
			{
				InvokeRepeating("DamageSound", 1f, 5f);
			}
			if (_hitFirePs)
			{
				_hitFirePs.gameObject.SetActive(true);
			}
		}
		if (_playerHealth <= 0)
		{
			GetComponent<CollisionEx>().Explode();
		}
	}

	private void DamageSound()
	{
		_audioSource.Play();
	}
}
