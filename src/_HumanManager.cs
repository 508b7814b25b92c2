/*
 * Moves a civilian along a spline and fails the level once when a bus or truck hits it; each
 * physics step also stops the walk when such a vehicle is in a sphere cast ahead.
 */
using UnityEngine;

public class _HumanManager : MonoBehaviour {

	bool _levelFailed;

	RaycastHit[] hit;
	Animation anim;
	SWS.splineMove spline;

	void OnEnable () 
	{
		_levelFailed = false;
		anim = GetComponent <Animation>();
		spline = GetComponent <SWS.splineMove>();
	}
	
	void OnCollisionEnter(Collision coll)
	{	
		if(coll.collider.CompareTag("Bus") || coll.collider.CompareTag("Truck"))	
		{
			Debug.Log("Civilian got hit.");
			GetComponent <AudioSource>().Play();
			if(!_levelFailed)
			{
				Debug.Log("gameOver due to Human Manager");
				_EventManager.OnLevelFailed.Invoke();
				_levelFailed = true;
			}
		}	
	}


	void FixedUpdate()
	{
		// Casts a radius-4 sphere 7 units forward; if no collider is hit, speed and animation stay
		// as they were.
		hit = Physics.SphereCastAll(transform.position,4,transform.forward,7);
		for(int i =0; i<hit.Length; i++)
		{
			if(hit [i].collider.CompareTag("Truck") || hit [i].collider.CompareTag("Bus"))
			{
				Debug.Log("Raycast hit");
				spline.ChangeSpeed(0);
				anim.Play("idle");
				break;
			}
			
			else
			{
				anim.Play("walk");
				spline.ChangeSpeed(1);
			}
		
		}
	 
	}
}
