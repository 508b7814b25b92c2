/*
 * Holds a cut-scene camera and objective text, and finds the _UIController by scene search when
 * the cached reference is null.
 */
using UnityEngine;
public class CutSceneManager_ViewPresenter:MonoBehaviour
{

		private _UIController _uiController;

		public _UIController mUIController {
				get {
						if (_uiController.IsNull ()) {
								_uiController = FindObjectOfType<_UIController> ();
						}
						return _uiController;
				}
		}

		public Camera _cutSceneCamera;
	public string _cutSceneObjective;


}
