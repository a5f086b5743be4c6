// Stand-in for Unity's AudioClip: no sound plays on this machine.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
