/*
 * Keeps the latest activity list from reply 17001 and raises EVENT_UPDATE_NEW_ACTIVITY each time a
 * good reply arrives. Init must run before any reply comes, Clear removes the same listener, and
 * IsAnyActivityCanClaim reads the stored list.
 */
using Basic.Managers;
using Basic.Net.Protocol;
using NetProtocol;

/// <summary>
/// The activities of the activity list; their change is the event EVENT_UPDATE_NEW_ACTIVITY.
/// </summary>
public class NewActivityManager : IManager
{
    public const string EVENT_UPDATE_NEW_ACTIVITY = "EVENT_UPDATE_NEW_ACTIVITY";

    private static NewActivityManager _instance = new NewActivityManager();
    public static NewActivityManager instance
    {
        get { return _instance; }
    }

    private Get_activity_boot_listDown[] _activities = new Get_activity_boot_listDown[0];

    public void Init()
    {
        ProtocolManager.AddListener<PtAction<Get_activity_boot_listDown[]>>((int)TownProtocols.GET_ACTIVITY_BOOT_LIST_UP, _OnActivityList);
    }

    public void Clear()
    {
        ProtocolManager.RemoveListener<PtAction<Get_activity_boot_listDown[]>>((int)TownProtocols.GET_ACTIVITY_BOOT_LIST_UP, _OnActivityList);
    }

    private void _OnActivityList(int errCode, Get_activity_boot_listDown[] down)
    {
        // A failed reply keeps the previous list and raises no event.
        if (errCode == (int)SocketErrorCode.SUCCESSFUL)
        {
            _activities = down;
            EventManager.Dispatch(this, EVENT_UPDATE_NEW_ACTIVITY);
        }
    }

    public bool IsAnyActivityCanClaim()
    {
        // The list starts as an empty array, so this is false until a good reply comes.
        return System.Array.Exists(_activities, activity => activity.canClaim);
    }
}
