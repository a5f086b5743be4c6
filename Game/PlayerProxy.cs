using PureMVC.Patterns;

/// <summary>
/// The player's account state: the kind of server (ServerMode) played on.
/// </summary>
public class PlayerProxy : Proxy
{
    public new const string NAME = "PlayerProxy";

    public int serverMode;

    public PlayerProxy() : base(NAME) { }
}
