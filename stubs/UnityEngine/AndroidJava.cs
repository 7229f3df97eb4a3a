// Stand-in of the Unity engine's Java bridge (AndroidJavaClass, AndroidJavaObject) for the device
// and the tracker's Java library: each constructor and call is written through Debug.Log with its
// arguments, and the objects they return stand for the Java objects.
using System;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        readonly string name;

        AndroidJavaObject(string name, bool quiet)
        {
            this.name = name;
        }

        public AndroidJavaObject(string className, params object[] args) : this(className, true)
        {
            Debug.Log("new " + className + Args(args));
        }

        public void Call(string methodName, params object[] args)
        {
            Debug.Log(name + "." + methodName + Args(args));
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Call(methodName, args);
        }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return Returned<ReturnType>(name + "." + methodName + "()");
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            Debug.Log(name + "." + fieldName);
            return Returned<FieldType>(name + "." + fieldName);
        }

        public override string ToString()
        {
            return name;
        }

        public void Dispose()
        {
        }

        static T Returned<T>(string name)
        {
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(name, true) : default(T);
        }

        static string Args(object[] args)
        {
            return "(" + string.Join(", ", args.Select(a => Convert.ToString(a, CultureInfo.InvariantCulture))) + ")";
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
