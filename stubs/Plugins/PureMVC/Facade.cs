// Stand-in for PureMVC's Facade: one registry of mediators and proxies; a notification reaches, at
// once, every mediator that lists its name.
using System.Collections.Generic;
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
    /// <summary>
    /// Holds only mediators and proxies. There are no commands, so a notification reaches mediators
    /// alone, in the order the interests dictionary gives. Each mediator's interests are read once,
    /// when it registers.
    /// </summary>
    public class Facade : IFacade
    {
        private static readonly Facade _instance = new Facade();
        private readonly Dictionary<string, IMediator> _mediators = new Dictionary<string, IMediator>();
        private readonly Dictionary<string, IList<string>> _interests = new Dictionary<string, IList<string>>();
        private readonly Dictionary<string, IProxy> _proxies = new Dictionary<string, IProxy>();

        public static IFacade Instance
        {
            get { return _instance; }
        }

        public void RegisterMediator(IMediator mediator)
        {
            if (_mediators.ContainsKey(mediator.MediatorName))
            {
                return;
            }
            _mediators[mediator.MediatorName] = mediator;
            _interests[mediator.MediatorName] = mediator.ListNotificationInterests();
            mediator.OnRegister();
        }

        public IMediator RemoveMediator(string mediatorName)
        {
            IMediator mediator;
            if (!_mediators.TryGetValue(mediatorName, out mediator))
            {
                return null;
            }
            _mediators.Remove(mediatorName);
            _interests.Remove(mediatorName);
            mediator.OnRemove();
            return mediator;
        }

        public IMediator RetrieveMediator(string mediatorName)
        {
            IMediator mediator;
            return _mediators.TryGetValue(mediatorName, out mediator) ? mediator : null;
        }

        public void RegisterProxy(IProxy proxy)
        {
            _proxies[proxy.ProxyName] = proxy;
            proxy.OnRegister();
        }

        public IProxy RemoveProxy(string proxyName)
        {
            IProxy proxy;
            if (_proxies.TryGetValue(proxyName, out proxy))
            {
                _proxies.Remove(proxyName);
                proxy.OnRemove();
            }
            return proxy;
        }

        public IProxy RetrieveProxy(string proxyName)
        {
            IProxy proxy;
            return _proxies.TryGetValue(proxyName, out proxy) ? proxy : null;
        }

        public void SendNotification(string notificationName, object body = null, string type = null)
        {
            Notification notification = new Notification(notificationName, body, type);
            foreach (KeyValuePair<string, IList<string>> pair in new List<KeyValuePair<string, IList<string>>>(_interests))
            {
                if (pair.Value.Contains(notificationName) && _mediators.ContainsKey(pair.Key))
                {
                    _mediators[pair.Key].HandleNotification(notification);
                }
            }
        }
    }
}
