// Stand-in for PureMVC's IFacade.
namespace PureMVC.Interfaces
{
    /// <summary>
    /// Lacks PureMVC's command, HasProxy/HasMediator and observer members.
    /// </summary>
    public interface IFacade
    {
        void RegisterMediator(IMediator mediator);
        IMediator RemoveMediator(string mediatorName);
        IMediator RetrieveMediator(string mediatorName);
        void RegisterProxy(IProxy proxy);
        IProxy RemoveProxy(string proxyName);
        IProxy RetrieveProxy(string proxyName);
        void SendNotification(string notificationName, object body = null, string type = null);
    }
}
