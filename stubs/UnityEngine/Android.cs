// Stand-in for the Unity engine's Android bridge: a plain device answering the calls in src/Find.cs. A
// package counts as installed when the host lists it in Host.InstalledPackages.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected readonly string javaClass;

        public AndroidJavaObject(string className) { javaClass = className; }

        /// <summary>
        /// Unity calls the named Java method through JNI; this stub knows only these two names and
        /// throws for any other.
        /// </summary>
        public T Call<T>(string methodName, params object[] args)
        {
            switch (methodName)
            {
                case "getPackageManager":
                    return (T)(object)new AndroidJavaObject("android.content.pm.PackageManager");
                case "getLaunchIntentForPackage":
                    return Host.InstalledPackages.Contains((string)args[0]) ? (T)(object)new AndroidJavaObject("android.content.Intent") : default(T);
            }
            throw new Exception("No method " + methodName + " on " + javaClass);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        public T GetStatic<T>(string fieldName)
        {
            if (fieldName == "currentActivity") return (T)(object)new AndroidJavaObject("android.app.Activity");
            throw new Exception("No field " + fieldName + " on " + javaClass);
        }
    }

    public class AndroidJavaProxy
    {
        public readonly string javaInterface;

        public AndroidJavaProxy(string javaInterface) { this.javaInterface = javaInterface; }
    }
}
