/// <summary>
/// Where the player is in the helicopter half's menu.
/// </summary>
public enum eGameState
{
    MainMenu,
    LevelSelection
}
