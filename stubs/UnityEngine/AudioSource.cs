// Stand-in for Unity's AudioSource: no sound plays on this machine.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
        }
    }
}
