// Stand-in for PureMVC's IProxy.
namespace PureMVC.Interfaces
{
    public interface IProxy
    {
        string ProxyName { get; }
        void OnRegister();
        void OnRemove();
    }
}
