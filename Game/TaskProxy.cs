using System.Collections.Generic;
using Basic.Managers;
using NetProtocol;
using PureMVC.Patterns;

/// <summary>
/// The claim of task rewards, and the rewards (item type, amount) shown for it.
/// </summary>
public class TaskProxy : Proxy
{
    public new const string NAME = "TaskProxy";

    public List<KeyValuePair<int, int>> awardList;

    public TaskProxy() : base(NAME) { }

    public void GetTask(int[] taskIds)
    {
        ProtocolManager.Send((int)TaskProtocol.GET_TASK_AWARD_UP, new Get_task_awardUp { ids = taskIds });
    }
}
