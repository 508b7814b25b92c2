/// <summary>
/// The craft the player flies.
/// </summary>
public enum eControllerType
{
    Helicopter,
    Aircraft
}
