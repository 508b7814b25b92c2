using UnityEngine;

/// <summary>
/// One checkpoint under CheckpointManager_ViewPresenter, which numbers them in hierarchy order.
/// </summary>
public class Checkpoint : MonoBehaviour
{
    public int ID;
}
