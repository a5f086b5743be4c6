// Stand-in for Unity's Input: the mouse button comes up when a touch ends, seen in the next frame;
// the player has no keyboard, so no key is ever held.
namespace UnityEngine
{
    public static class Input
    {
        private static int _upFrame = -1;

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && Time.frameCount == _upFrame;
        }

        /// <summary>A touch ends now (UICamera's tap).</summary>
        public static void ReleaseMouseButton()
        {
            _upFrame = Time.frameCount + 1;
        }

        public static bool GetKey(KeyCode key)
        {
            return false;
        }
    }
}
