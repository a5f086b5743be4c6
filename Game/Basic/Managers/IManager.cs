namespace Basic.Managers
{
	/// <summary>
	/// A manager: Init registers its listeners, Clear removes them.
	/// </summary>
	public interface IManager
	{
		void Init();
		void Clear();
	}
}
