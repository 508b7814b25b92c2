/// <summary>
/// The hero half's menu scenes that NavigationManager loads.
/// </summary>
public enum GameScene
{
    MAINMENU,
    LEVELSELECTION
}
