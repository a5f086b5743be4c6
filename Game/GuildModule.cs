/// <summary>
/// The guild, opened over the town: its mercenaries (GuildMediator).
/// </summary>
public class GuildModule : BaseModule
{
    public GuildModule() : base(null) { }

    protected override void _Start()
    {
        facade.RegisterMediator(new GuildMediator());
    }

    protected override void _Dispose()
    {
        facade.RemoveMediator(GuildMediator.NAME);
    }
}
