// Stand-in for Unity's AndroidJavaObject and the Java side it reaches: no device is here, so the
// game's activity is a plain stand-in answering the methods the game calls. It registers the
// callback object (cgInitDelegate), has no signed-in user (cgGetUserInfo), describes this machine
// (getDevicesInfo), answers doLogout with MSG_LOGOUT and doCharge with MSG_PAY_FAIL: nothing is paid.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        private static string _callbackObject;
        private static string _callbackMethod;
        protected readonly string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Call<object>(methodName, args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            switch (methodName)
            {
                case "cgInitDelegate":
                    _callbackObject = (string)args[0];
                    _callbackMethod = (string)args[1];
                    return default(T);
                case "cgGetUserInfo":
                    return (T)(object)string.Empty;
                case "getDevicesInfo":
                    return (T)(object)("model=stand-in&os=" + Environment.OSVersion.VersionString);
                case "doLogout":
                    _SendMessage("MSG_LOGOUT");
                    return default(T);
                case "doCharge":
                    _SendMessage("MSG_PAY_FAIL");
                    return default(T);
            }
            throw new InvalidOperationException("No Java method " + className + "." + methodName);
        }

        /// <summary>As UnitySendMessage: the message goes to the registered object's method.</summary>
        private static void _SendMessage(string message)
        {
            GameObject target = _callbackObject == null ? null : GameObject.Find(_callbackObject);
            if (target != null)
            {
                target.SendMessage(_callbackMethod, message);
            }
        }

        public override string ToString()
        {
            return className;
        }
    }
}
