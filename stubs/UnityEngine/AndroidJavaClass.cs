// Stand-in for Unity's AndroidJavaClass: UnityPlayer.currentActivity is the activity stand-in.
namespace UnityEngine
{
    /// <summary>
    /// Answers only UnityPlayer.currentActivity; other fields give default, unlike Unity.
    /// </summary>
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        public T GetStatic<T>(string fieldName)
        {
            if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
            {
                return (T)(object)new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");
            }
            return default(T);
        }
    }
}
