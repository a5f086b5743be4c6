/// <summary>
/// The book of fights, opened over the town.
/// </summary>
public class BookModule : BaseModule
{
    public BookModule() : base(null) { }

    public static void EnterIn()
    {
        ModuleManager.instance.AddAdditionalModule(typeof(BookModule));
    }
}
