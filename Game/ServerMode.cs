/// <summary>
/// Kinds of game server.
/// </summary>
public enum ServerMode
{
    Normal,
    Trial,
}
