/*
 * Turns the cannon pivot toward _target on each physics step. It starts or stops a repeating Shoot
 * call when the target-located event fires, and is subscribed only while enabled.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class StaticEnemyFiringManager : MonoBehaviour
{
	public GameObject _target;

	public Transform _canonPivot;

	public float _startingDelay = 2f;

	public float _shootingMinRange = 2f;

	public float _shootingMaxRange = 4f;

	public eEnemyTypes _enemyType;

	private void Start()
	{
	}

	private void OnEnable()
	{
		_EventManager.OnEnemyTargetLocated += WeaponShooting;
	}

	private void OnDisable()
	{
		_EventManager.OnEnemyTargetLocated -= WeaponShooting;
	}

	private void FixedUpdate()
	{
		if (_target != null && _canonPivot != null)
		{
			_canonPivot.LookAt(_target.transform.position);
		}
	}

	private void WeaponShooting(bool _targetLocated)
	{
		if (_targetLocated)
		{
			// The interval is drawn once per event, between the min and max range; for example, 2
			// to 4 might give 3.1 s, after _startingDelay.
			InvokeRepeating("Shoot", _startingDelay, UnityEngine.Random.Range(_shootingMinRange, _shootingMaxRange));
			return;
		}
		// A false event also clears the target, so FixedUpdate stops aiming.
		_target = null;
		CancelInvoke("Shoot");
	}

	private void Shoot()
	{
	}

	public void Stop_Shooting()
	{
		CancelInvoke("Shoot");
	}
}
