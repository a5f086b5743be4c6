/// <summary>
/// A list of messages laid out by Phalanx.
/// </summary>
public class PhalanxTeam : Phalanx
{
}
