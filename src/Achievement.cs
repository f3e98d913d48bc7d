/// <summary>
/// Pairs an achievement identifier with its completion percentage.
/// </summary>
public class Achievement
{
    public string identifier;
    public float percentComplete;
}
