/*
 * Stand-in for Unity's Java bridge and the native app behind it: UnityPlayer.currentActivity is
 * the app, and it prints each call it gets, a byte[] as its length.
 */
using System;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine("native app: " + methodName + "("
                + string.Join(", ", args.Select(a => a is byte[] ? "byte[" + ((byte[])a).Length + "]" : a)) + ")");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        readonly string className;

        public AndroidJavaClass(string className)
        {
            this.className = className;
        }

        public T GetStatic<T>(string fieldName)
        {
            if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
            {
                return (T)(object)new AndroidJavaObject();
            }
            throw new MissingFieldException(className, fieldName);
        }
    }
}
