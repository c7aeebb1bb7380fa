// Stand-in for Unity (UnityEngine): the bridge to the Java side of Android.
// There is no Java VM here: each call is logged and answered by the handler the host sets
// (receiver, method, arguments), else by the return type's default.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public static Func<AndroidJavaObject, string, object[], object> handler;
        public string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Answer(methodName, args);
        }

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            object result = Answer(methodName, args);
            return result == null ? default(ReturnType) : (ReturnType)result;
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Answer(methodName, args);
        }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            return Call<ReturnType>(methodName, args);
        }

        object Answer(string methodName, object[] args)
        {
            Debug.Log("Java: " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
            return handler == null ? null : handler(this, methodName, args);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
