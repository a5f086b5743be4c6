namespace Basic.Interfaces
{
	/// <summary>
	/// Ticked by the engine once per frame (Engine.AddTickObject).
	/// </summary>
	public interface ITickObject
	{
		void Update();
	}
}
