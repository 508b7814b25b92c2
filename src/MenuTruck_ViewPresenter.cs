using UnityEngine;

/// <summary>
/// Its lifecycle methods are empty. MenuCars_ViewPresenter holds a reference to it.
/// </summary>
public class MenuTruck_ViewPresenter : MonoBehaviour
{
    
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
