// Stand-in for the Elravo runtime "Access" (namespaces Access.Interop and Access.Interop.Native):
// the plain values that the native runtime hands out. Only what CalveDor's code calls; see README.md.
using System.Collections.Generic;
using System.Linq;
using Access.Base;

namespace Access.Interop
{
    public static class Convert
    {
        public static IDataObject ReferenceToDataObject(Native.Reference aReference)
        {
            return Repository.GetObject(aReference.ObjectId);
        }

        public static Native.Reference DataObjectToReference(IDataObject aObject)
        {
            return aObject.Ref;
        }
    }
}

namespace Access.Interop.Native
{
    public struct Reference
    {
        public uint ObjectId;
    }

    public class ListReference
    {
        private readonly List<uint> mIds;

        internal ListReference(IEnumerable<uint> aIds)
        {
            mIds = aIds.ToList();
        }

        public List<Base.Reference> ToManagedList()
        {
            return mIds.Select(id => new Base.Reference(new Reference { ObjectId = id })).ToList();
        }
    }

    /// <summary>A script held by a member; the stand-in runs no scripts.</summary>
    public struct ScriptReference
    {
        public uint Id;
    }

    public struct DataObject
    {
        public ushort ClassId;
    }
}
