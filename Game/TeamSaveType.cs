/// <summary>
/// Kinds of saved hero teams.
/// </summary>
public class TeamSaveType
{
    public const int PVP = 2;
}
