/// <summary>
/// A reward of the battle: its type (3 = item), count and item.
/// </summary>
public class DotaReward
{
	public int type;
	public int count;
	public int item_id;
}
