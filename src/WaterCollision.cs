/*
 * Resets a failure flag whenever enabled; collisions run an empty handler.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class WaterCollision : MonoBehaviour {

	bool _levelFailed;

	void OnEnable () {
		_levelFailed = false;	
	}
	
	void OnCollisionEnter(Collision coll){	
	}
}
