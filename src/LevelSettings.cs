/// <summary>
/// Serializable per-level record carrying only that level's star count.
/// </summary>
[System.Serializable]
public class LevelSettings
{
    public int stars;
}
