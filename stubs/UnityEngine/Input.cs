// Stand-in for Unity's Input: the player has no keyboard, so no key is ever held.
namespace UnityEngine
{
    public static class Input
    {
        public static bool GetKey(KeyCode key)
        {
            return false;
        }
    }
}
