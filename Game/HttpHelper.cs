using System.Net.Http;

/// <summary>
/// Calls of the game's HTTP service at GameConfig.HTTP_URL, such as the player's action log; their
/// answers are not waited for.
/// </summary>
public static class HttpHelper
{
    public static readonly HttpClient client = new HttpClient();

    public static void HttpRequest(short comType, string action)
    {
        client.GetAsync(GameConfig.HTTP_URL + action + "?comType=" + comType + "&playerId=" + PlayerManager.instance.playerId);
    }
}
