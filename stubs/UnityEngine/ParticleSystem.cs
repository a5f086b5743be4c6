// Stand-in for Unity's ParticleSystem: it plays each time its object is enabled (as playOnAwake
// does), and its particles are alive for its duration.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public float duration = 5;
        private float _playTime;

        private void OnEnable()
        {
            _playTime = Time.time;
        }

        public bool IsAlive()
        {
            return Time.time < _playTime + duration;
        }
    }
}
