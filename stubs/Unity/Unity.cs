// Stand-in for the Unity engine: only the two members that the library calls.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }
}

namespace AOT
{
    /// <summary>Marks a method that native code calls back; the stand-in has no AOT compiler to tell.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
        }
    }
}
