/*
 * A child trigger that sends its message to the ControlsTutorial on its parent and shows it when
 * the player first enters. When the player leaves, it hides the message and destroys itself.
 */
using UnityEngine;

public class HintManagement : MonoBehaviour {

	private GameObject player;
	private bool used;
	private ControlsTutorial manager;
	public string message = string.Empty;

	void Awake () {
		
		player = GameObject.FindGameObjectWithTag("Player");
		manager = transform.parent.GetComponent<ControlsTutorial>();
	}

	void OnTriggerEnter(Collider other){

		if (other.gameObject == player) {
			if (!used) {
				manager.setShowMsg(true);
				manager.setMessage(message);
				used = true;
			}
		}
	}

	void OnTriggerExit(Collider other){

		if (other.gameObject == player) {
			manager.setShowMsg(false);
			Destroy(gameObject);
		}
	}
}
