/// <summary>
/// A goods and its count: an event's reward tier (NewActivityRewardSpec.items), a forging material.
/// </summary>
[System.Serializable]
public class GoodsSpec
{
	public int goodsId;
	public int num;
}
