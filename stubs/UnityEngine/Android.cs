// Stand-in for Unity's AndroidJavaObject/AndroidJavaClass/AndroidJavaRunnable, with a plain Java side of the SDK.
using System;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject : IDisposable
    {
        private readonly string m_ClassName;

        public AndroidJavaObject(string className, params object[] args)
        {
            m_ClassName = className;
            JavaSide.Log(className, "<init>", args);
        }

        internal AndroidJavaObject(string className, bool quiet) { m_ClassName = className; }

        public void Call(string methodName, params object[] args) { JavaSide.Call(m_ClassName, methodName, args); }

        public T Call<T>(string methodName, params object[] args)
        {
            JavaSide.Call(m_ClassName, methodName, args);
            return JavaSide.Default<T>();
        }

        public void CallStatic(string methodName, params object[] args) { JavaSide.Call(m_ClassName, methodName, args); }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            JavaSide.Call(m_ClassName, methodName, args);
            return JavaSide.Default<T>();
        }

        // A field of object type (such as UnityPlayer.currentActivity) is an object of that name.
        public T Get<T>(string fieldName) { return JavaSide.Field<T>(fieldName); }

        public T GetStatic<T>(string fieldName) { return JavaSide.Field<T>(fieldName); }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, false) { }
    }

    // The native side: every call is logged; it answers (at the next frame, as the native side
    // answers later) through a message to the receiver GameObject, the live object whose components
    // have a method of the answer's name: login calls with a guest account of this device, logout,
    // getChannel, and payments (unpaid unless StandIn.NextPaymentSucceeds).
    internal static class JavaSide
    {
        internal static void Log(string className, string methodName, object[] args)
        {
            Debug.Log("AndroidJava " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
        }

        internal static void Call(string className, string methodName, object[] args)
        {
            Log(className, methodName, args);
            if (methodName == "runOnUiThread" && args.Length == 1 && args[0] is AndroidJavaRunnable)
            {
                StandIn.Post(new Action((AndroidJavaRunnable)args[0]));
            }
            else if (Has(methodName, "Logout"))
            {
                Answer("LogoutSuccess", null);
            }
            else if (Has(methodName, "Login"))
            {
                // account:token:user type:login method (1 quick login, 4 Facebook)
                string user = Has(methodName, "Facebook") ? "FACEBOOK_User:4" : "GUEST_User:1";
                Answer("LoginResultSuccess", SystemInfo.deviceUniqueIdentifier + ":guest:" + user);
            }
            else if (methodName == "getChannel")
            {
                Answer("setChannel", "standin");
            }
            else if (Has(methodName, "pay"))
            {
                bool paid = StandIn.NextPaymentSucceeds;
                StandIn.NextPaymentSucceeds = false;
                Answer(paid ? "PayResultSuccess" : "PayResultUserCancel", args.Length > 0 ? args[0] : "");
            }
        }

        private static bool Has(string methodName, string part)
        {
            return methodName.IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0;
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

        internal static T Default<T>()
        {
            return typeof(T) == typeof(string) ? (T)(object)"" : default(T);
        }

        internal static T Field<T>(string fieldName)
        {
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(fieldName, false);
            return Default<T>();
        }
    }
}
