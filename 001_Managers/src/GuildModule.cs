/// <summary>
/// The guild, opened over the town.
/// </summary>
public class GuildModule : BaseModule
{
    public GuildModule() : base(null) { }
}
