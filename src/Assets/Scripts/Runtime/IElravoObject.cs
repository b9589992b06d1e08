using Access.Base;
using Access.Interop;
using Reference = Access.Interop.Native.Reference;

namespace CalveDor
{
    /// <summary>
    /// Base elravo template interface
    /// </summary>
    public interface IElravoObject
    {
        /// <summary>
        /// The elravo object data
        /// </summary>
        IDataObject ObjectHandle { get; }

        /// <summary>
        /// The elravo object reference
        /// </summary>
        Reference Ref { get; }
    }
}
