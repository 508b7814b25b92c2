/// <summary>
/// The helicopter half's levels, in order: the value is the level's index 0 to 9.
/// </summary>
public enum eLevelSelect
{
    Level_1,
    Level_2,
    Level_3,
    Level_4,
    Level_5,
    Level_6,
    Level_7,
    Level_8,
    Level_9,
    Level_10
}
