// Stand-in for PureMVC's Notifier: the base of mediators and proxies, reaching the one Facade.
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
    public class Notifier
    {
        protected IFacade Facade
        {
            get { return PureMVC.Patterns.Facade.Instance; }
        }

        public void SendNotification(string notificationName, object body = null, string type = null)
        {
            Facade.SendNotification(notificationName, body, type);
        }
    }
}
