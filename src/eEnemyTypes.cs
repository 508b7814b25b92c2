/// <summary>
/// The kinds of enemy, as LevelObjective counts them.
/// </summary>
public enum eEnemyTypes
{
    Fighter_Jet,
    Ship,
    Helicopter,
    Tank,
    Anti_Aircraft
}
