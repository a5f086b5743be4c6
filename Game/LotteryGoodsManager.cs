using System.Collections.Generic;
using Basic.Managers;
using Config;

/// <summary>
/// The lotteries' free draws: the server time each one's next free draw comes.
/// </summary>
public class LotteryGoodsManager
{
    private static LotteryGoodsManager _instance = new LotteryGoodsManager();
    public static LotteryGoodsManager Instance
    {
        get { return _instance; }
    }

    public Dictionary<LotteryId, int> freeTime = new Dictionary<LotteryId, int>();

    public bool IsFree(LotteryId id)
    {
        int time;
        return freeTime.TryGetValue(id, out time) && TimeManager.instance.GetTimeInterval(time) >= 0;
    }
}
