// Stand-in for Unity's engine (UnityEngine): the Android Java bridge. The current activity's raw
// object is a native pointer to the engine's UnitySendMessage, which is what native SDK code calls back.
using System;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate void SendMessageFn(IntPtr gameObject, IntPtr method, IntPtr message);

        // Kept alive for as long as native code may hold the pointer.
        static readonly SendMessageFn unitySendMessage = UnitySendMessage;
        static readonly IntPtr unitySendMessagePtr = Marshal.GetFunctionPointerForDelegate(unitySendMessage);

        readonly string className;
        readonly IntPtr raw;

        internal AndroidJavaObject(string className, IntPtr raw) { this.className = className; this.raw = raw; }

        // Queues GameObject.Find(name).SendMessage(method, message) for the next frame on the main thread.
        static void UnitySendMessage(IntPtr gameObject, IntPtr method, IntPtr message)
        {
            string name = Marshal.PtrToStringUTF8(gameObject);
            string m = Marshal.PtrToStringUTF8(method);
            string msg = Marshal.PtrToStringUTF8(message);
            Host.Post(() =>
            {
                GameObject go = GameObject.Find(name);
                if (go == null) Debug.Log("UnitySendMessage: object " + name + " not found!");
                else go.SendMessage(m, msg);
            });
        }

        public IntPtr GetRawObject() { return raw; }

        public T GetStatic<T>(string fieldName)
        {
            if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity" && typeof(T) == typeof(AndroidJavaObject))
                return (T)(object)new AndroidJavaObject("android.app.Activity", unitySendMessagePtr);
            throw new Exception("java.lang.NoSuchFieldError: no static field \"" + fieldName + "\" in class " + className);
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, IntPtr.Zero) { }
    }
}
