// Stand-in for Unity's Collider: what takes clicks, when enabled.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }
}
