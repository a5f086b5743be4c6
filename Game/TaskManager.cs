using System.Collections.Generic;
using Basic.Managers;
using Basic.Net.Protocol;
using NetProtocol;

/// <summary>
/// The player's tasks and achievements, from the achievement list reply. A finished task is one
/// done whose reward waits. Each list that comes is the event UPDATE_TASKS.
/// </summary>
public class TaskManager : IManager
{
    public const string UPDATE_TASKS = "UPDATE_TASKS";

    private static TaskManager _instance = new TaskManager();
    public static TaskManager instance
    {
        get { return _instance; }
    }

    public List<Update_achievementDown> updateTask = new List<Update_achievementDown>();

    public void Init()
    {
        ProtocolManager.AddListener<PtAction<Update_achievementDown[]>>((int)TaskProtocol.GET_ACHIEVEMENT_LIST_UP, _OnAchievementList);
    }

    public void Clear()
    {
        ProtocolManager.RemoveListener<PtAction<Update_achievementDown[]>>((int)TaskProtocol.GET_ACHIEVEMENT_LIST_UP, _OnAchievementList);
    }

    private void _OnAchievementList(int errCode, Update_achievementDown[] down)
    {
        if (errCode == (int)SocketErrorCode.SUCCESSFUL)
        {
            updateTask = new List<Update_achievementDown>(down);
            EventManager.Dispatch(this, UPDATE_TASKS);
        }
    }

    public bool IsFinishedTaskById(int id)
    {
        return updateTask.Exists(task => task.id == id && task.status == (int)AchievementStatus.FINISHED);
    }

    /// <summary>
    /// The task's row of the achievement table, or null.
    /// </summary>
    public Tasklist GetTaskEntity(int id)
    {
        return System.Array.Find(TPLManager.instance.taskTplItems, task => task.id == id);
    }

    public bool CanTaskOperate()
    {
        return _HasFinished(Layout_TaskPanel.ClassifyIndex.TASK_MAIN);
    }

    public bool CanActivityOperate()
    {
        return _HasFinished(Layout_TaskPanel.ClassifyIndex.TASK_ACTIVITY);
    }

    private bool _HasFinished(Layout_TaskPanel.ClassifyIndex list)
    {
        return updateTask.Exists(task => task.type == (int)list && task.status == (int)AchievementStatus.FINISHED);
    }
}
