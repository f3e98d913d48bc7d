/// <summary>
/// Hands every report on to the services layer.
/// </summary>
public class GameCenterWrapper
{
    public static GameCenterWrapper instance = new GameCenterWrapper();

    public void reportAchievement(string identifier)
    {
        reportAchievement(identifier, 100f);
    }

    public void reportAchievement(string identifier, float percent)
    {
        BrateZoGameServices.singleton.setAchievement(identifier, percent);
    }
}
