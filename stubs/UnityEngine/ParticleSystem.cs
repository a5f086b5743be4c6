// Stand-in for Unity's ParticleSystem: no particles are drawn here, so none is ever alive.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public bool IsAlive()
        {
            return false;
        }
    }
}
