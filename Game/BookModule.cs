/// <summary>
/// The book of fights, opened over the town. Its chapter map is not here: it goes to the formation
/// of its next fight.
/// </summary>
public class BookModule : BaseModule
{
    public BookModule() : base(null) { }

    public static void EnterIn()
    {
        ModuleManager.instance.AddAdditionalModule(typeof(BookModule));
    }

    protected override void _Start()
    {
        FormationModule.EnterIn((int)FormationType.FT_FIGHTING_LEVEL);
    }
}
