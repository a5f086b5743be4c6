/// <summary>
/// The goods of an event's reward tier (NewActivityRewardSpec.items).
/// </summary>
[System.Serializable]
public class GoodsSpec
{
}
