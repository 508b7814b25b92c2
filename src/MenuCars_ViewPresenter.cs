using UnityEngine;

/// <summary>
/// Groups the menu bus and truck presenters. Both references are set in the inspector.
/// </summary>
public class MenuCars_ViewPresenter : MonoBehaviour
{
	public MenuBus_ViewPresenter bus;											    // Ref for the menu bus view presenter
	public MenuTruck_ViewPresenter truck;										    // Ref for the menu truck view presenter
}
