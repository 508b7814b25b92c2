/*
 * Checkpoint trigger that fetches its manager from the grandparent transform at Start and logs
 * when a "helicopter"-tagged collider exits.
 */
using UnityEngine;

public class Checkpoint_Behaviour : MonoBehaviour {
	private _GameManager _gameManager;
	CheckpointManager_ViewPresenter checkpoint_parent;
	public _GameManager _Game_Manager
	{
		get
		{
			if(_gameManager == null)
			{
				_gameManager = FindObjectOfType<_GameManager>();
			}
			return _gameManager;
		}
	}

	void Start () {
		// Expects the checkpoint to sit two levels below the manager; if either parent is missing,
		// this line throws before the null check runs.
		checkpoint_parent =  transform.parent.parent.GetComponent<CheckpointManager_ViewPresenter>();
		if(!checkpoint_parent)
			Debug.Log ("checkpoint parent is still null");
		}

	void OnTriggerExit(Collider coll)
	{
		if(coll.tag == "helicopter")
		{
			Debug.Log ("Deactivating switching button");
		}
	}
}
