/// <summary>
/// The two kinds of pickup: goods or gold.
/// </summary>
public enum PickUpType
{
	Goods,
	Gold
}
