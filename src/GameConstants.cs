/// <summary>
/// The leaderboard user. Empty until a sign-in fills it.
/// </summary>
public static class GameConstants
{
    public static string facebookId = "";
    public static string password = "";
    public static string email = "";
    public static string userName = "";
    public static string gender = "";
}
