/// <summary>
/// The arena: whether the player has something to do there (a free challenge or a reward).
/// </summary>
public class PVPManager
{
    private static PVPManager _instance = new PVPManager();
    public static PVPManager instance
    {
        get { return _instance; }
    }

    public bool isOperate;
}
