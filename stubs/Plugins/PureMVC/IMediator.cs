// Stand-in for PureMVC's IMediator.
using System.Collections.Generic;

namespace PureMVC.Interfaces
{
    /// <summary>
    /// Lacks PureMVC's ViewComponent member.
    /// </summary>
    public interface IMediator
    {
        string MediatorName { get; }
        IList<string> ListNotificationInterests();
        void HandleNotification(INotification notification);
        void OnRegister();
        void OnRemove();
    }
}
