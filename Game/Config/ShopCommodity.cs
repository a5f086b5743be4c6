namespace Config
{
	/// <summary>
	/// The shop table's row as the Config namespace names it.
	/// </summary>
	public class ShopCommodity : global::ShopCommodity
	{
	}
}
