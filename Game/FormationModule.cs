using PureMVC.Patterns;

/// <summary>
/// The team formation, opened over the current module for a type of FormationType.
/// </summary>
public class FormationModule : BaseModule
{
	public FormationModule() : base(null) { }

	/// <summary>
	/// Opens the formation of the type with its saved team, or with the teams and enemies given,
	/// in place of one already open.
	/// </summary>
	public static void EnterIn(int type, NetProtocol.FormationData data = null)
	{
		ModuleManager.instance.RemoveAdditionalModule(typeof(FormationModule));
		(Facade.Instance.RetrieveProxy(FormationProxy.NAME) as FormationProxy).Prepare(type, data);
		ModuleManager.instance.AddAdditionalModule(typeof(FormationModule));
	}

	protected override void _Start()
	{
		facade.RegisterMediator(new FormationMediator());
	}

	protected override void _Dispose()
	{
		facade.RemoveMediator(FormationMediator.NAME);
	}
}
