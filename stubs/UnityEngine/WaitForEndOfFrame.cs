// Stand-in for Unity's WaitForEndOfFrame: resumes in the next step of the coroutines.
namespace UnityEngine
{
    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }
}
