// Stand-in for Unity's AndroidJavaObject/AndroidJavaClass/AndroidJavaRunnable, with a plain Java side of the SDK.
using System;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject
    {
        private readonly string m_ClassName;

        internal AndroidJavaObject(string className) { m_ClassName = className; }

        public void Call(string methodName, params object[] args) { JavaSide.Call(m_ClassName, methodName, args); }

        // A field of object type (such as UnityPlayer.currentActivity) is an object of that name.
        public T GetStatic<T>(string fieldName) { return JavaSide.Field<T>(fieldName); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    // The native side: every call is logged; it answers (at the next frame, as the native side
    // answers later) through a message to the receiver GameObject, the live object whose components
    // have a method of the answer's name: QuickLogin and FacebookLogin with a guest account of this
    // device, sdkLogout, getChannel, and payment (unpaid unless StandIn.NextPaymentSucceeds).
    internal static class JavaSide
    {
        internal static void Call(string className, string methodName, object[] args)
        {
            Debug.Log("AndroidJava " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
            switch (methodName)
            {
                case "runOnUiThread":
                    if (args.Length == 1 && args[0] is AndroidJavaRunnable) StandIn.Post(new Action((AndroidJavaRunnable)args[0]));
                    break;
                case "sdkLogout":
                    Answer("LogoutSuccess", null);
                    break;
                // account:token:user type:login method (1 quick login, 4 Facebook)
                case "QuickLogin":
                    Answer("LoginResultSuccess", SystemInfo.deviceUniqueIdentifier + ":guest:GUEST_User:1");
                    break;
                case "FacebookLogin":
                    Answer("LoginResultSuccess", SystemInfo.deviceUniqueIdentifier + ":guest:FACEBOOK_User:4");
                    break;
                case "getChannel":
                    Answer("setChannel", "standin");
                    break;
                case "payment":
                    bool paid = StandIn.NextPaymentSucceeds;
                    StandIn.NextPaymentSucceeds = false;
                    Answer(paid ? "PayResultSuccess" : "PayResultUserCancel", args.Length > 0 ? args[0] : "");
                    break;
            }
        }

        private static void Answer(string message, object arg)
        {
            StandIn.Post(() =>
            {
                GameObject receiver = StandIn.FindReceiver(message);
                if (receiver == null) Debug.LogWarning("AndroidJava: nobody receives " + message);
                else receiver.SendMessage(message, arg);
            });
        }

        internal static T Field<T>(string fieldName)
        {
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(fieldName);
            return default(T);
        }
    }
}
