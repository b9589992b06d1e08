// Stand-in for the Elravo runtime "Access" (namespace Access): the native binding, which the stand-in
// only records, and the prototype objects. Only what CalveDor's code calls; see README.md.
using System;

namespace Access
{
    public static class Capi
    {
        public enum CapiBinding
        {
            All,
            Plugin
        }

        public delegate bool ObjectDelegate(ref Interop.Native.DataObject aObject, uint aId);

        /// <summary>Which native entry points the runtime binds; recorded only, there is no native library.</summary>
        public static CapiBinding PluginBinding { get; set; }
    }

    public class Prototype
    {
        /// <summary>Native memory layouts exist only in the native runtime.</summary>
        public T GetClassDataAs<T>()
        {
            throw new NotSupportedException("native object layouts are read only by the native Elravo runtime");
        }
    }
}
