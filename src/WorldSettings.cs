/// <summary>
/// Serializable world record holding one settings entry per level.
/// </summary>
[System.Serializable]
public class WorldSettings
{
    public LevelSettings[] levelSettings;
}
