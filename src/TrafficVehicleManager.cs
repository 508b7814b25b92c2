/*
 * Turns a vehicle into a burned wreck. It stops its spline movement, plays the alarm, shows the
 * explosion and traffic effects, and swaps the burned material onto its own renderer and its
 * children's.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrafficVehicleManager : MonoBehaviour
{
	public GameObject _trafficPS;

	public GameObject _explosionPS;

	public float _explosionMultiplier;

	public TrafficType _vehicleTye;

	public Material _burnedCarMaterial;

	public AudioClip _carAlarm;

	private AudioSource _audioSource;

	private void Start()
	{
		_audioSource = GetComponent<AudioSource>();
	}

	public void Car_Explosion()
	{
		// Each step first checks its component or reference, so a vehicle missing some of them
		// still runs the rest.
		if (gameObject.GetComponent<SWS.splineMove>())
		{
			gameObject.GetComponent<SWS.splineMove>().Stop();
		}
		if (_carAlarm && _audioSource)
		{
			_audioSource.PlayOneShot(_carAlarm);
		}
		if (_explosionPS)
		{
			_explosionPS.SetActive(true);
		}
		if (_trafficPS)
		{
			_trafficPS.SetActive(true);
		}
		if (GetComponent<MeshRenderer>())
		{
			GetComponent<MeshRenderer>().material = _burnedCarMaterial;
		}
		// Iterating the transform visits only the direct children, not deeper descendants.
		foreach (Transform item in transform)
		{
			if (item.GetComponent<MeshRenderer>())
			{
				item.GetComponent<MeshRenderer>().material = _burnedCarMaterial;
			}
		}
	}
}
