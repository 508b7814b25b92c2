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
		// Spline movement stops first, so the wreck stays where it was hit.
		if ((bool)base.gameObject.GetComponent<SWS.splineMove>())
		{
			base.gameObject.GetComponent<SWS.splineMove>().Stop();
		}
		if ((bool)_carAlarm && (bool)_audioSource)
		{
			_audioSource.PlayOneShot(_carAlarm);
		}
		if ((bool)_explosionPS)
		{
			_explosionPS.SetActive(value: true);
		}
		if ((bool)_trafficPS)
		{
			_trafficPS.SetActive(value: true);
		}
		// The root mesh and the direct child meshes get the burned material.
		if ((bool)GetComponent<MeshRenderer>())
		{
			GetComponent<MeshRenderer>().material = _burnedCarMaterial;
		}
		// Looping over the transform reaches only direct children, so deeper descendants keep
		// their materials.
		foreach (Transform item in base.transform)
		{
			if ((bool)item.GetComponent<MeshRenderer>())
			{
				item.GetComponent<MeshRenderer>().material = _burnedCarMaterial;
			}
		}
	}
}
