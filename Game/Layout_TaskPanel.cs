using UnityEngine;

/// <summary>
/// The task window's view: its lists are the main tasks and the activity tasks.
/// </summary>
public class Layout_TaskPanel : MonoBehaviour
{
    public enum ClassifyIndex
    {
        TASK_MAIN,
        TASK_ACTIVITY,
    }
}
