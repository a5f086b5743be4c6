// Stand-in for Unity's Behaviour: a component that can be enabled and disabled.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        [SerializeField]
        private bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value)
                {
                    return;
                }
                _enabled = value;
                if (_gameObject != null)
                {
                    Loop.Refresh(_gameObject);
                }
            }
        }

        /// <summary>True from OnEnable until OnDisable.</summary>
        public bool isActiveAndEnabled
        {
            get { return _enabledCalled; }
        }

        internal override bool ShouldBeEnabled()
        {
            return _enabled && base.ShouldBeEnabled();
        }
    }
}
