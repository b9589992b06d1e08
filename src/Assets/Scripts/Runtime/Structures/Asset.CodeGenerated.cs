/*
 * Binds a repository object of the Asset class to managed properties that hold its data bytes,
 * file path, names and asset type. Constructors set ObjectHandle by id, name, reference or data
 * object and copy the class data into the properties. AttachTo rebinds, ReadFromRepository copies
 * again, and WriteToRepository pushes the property values back into the object's class data.
 * Layout mirrors the members with one-byte packing, ClassId scopes name lookups, and the static
 * ids identify each member.
 */
using Access;
using Access.Base;
using Access.Interop;
using Access.Interop.Native;
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace CalveDor
{
    namespace Structures
    {
        // Wrapper for "Asset".
        // Note: Use instances of this class only temporary unless pinned.
        // Note2: The Ref property will not be read or written.
        [GenerateMemberIds]
        public class Asset : IElravoObject, IAsset
        {
            /// <summary>
            /// Stays unbound until AttachTo is called. Until then the repository methods throw
            /// RepositoryException and Ref cannot be read.
            /// </summary>
            public             Asset                                 ()
            {
                ObjectHandle  = null;
            }
            public             Asset                                 (uint        aObjectId)
            {
                // Only the id and name constructors check for a missing object; id 4096 would fail
                // with "Object 0x1000 could not be found.".
                ObjectHandle                                          = Repository.       GetObject (                            aObjectId);
                if (ObjectHandle == null)
                    throw new Exception (string.Format ("Object 0x{0:X} could not be found.",                            aObjectId));

                // Only class data is copied here, unlike ArrestDialog and BaseArrest, which copy
                // template data.
                ObjectHandle.CopyClassDataToManaged<Asset>            (this, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
            }
            public             Asset                                 (string      aName)
            {
                // Passes ClassId together with the name to the repository lookup.
                ObjectHandle = Repository.GetObjectByName (             ClassId, aName);
                if (ObjectHandle == null)
                    throw new Exception (string.Format ("Object {0} could not be found.",                            aName));

                ObjectHandle.CopyClassDataToManaged<Asset>            (this, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
            }
            public             Asset                                 (Access.Interop.Native.Reference aReference)
            {
                ObjectHandle                                          = Access.Interop.Convert.ReferenceToDataObject (                    aReference);
                ObjectHandle.CopyClassDataToManaged<Asset>            (this, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
            }
            public             Asset                                 (Access.Base.Reference    aReference)
            {
                ObjectHandle                                          = aReference.ToObject;
                ObjectHandle.CopyClassDataToManaged<Asset>            (this, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
            }
            public             Asset                                 (Access.Base.IDataObject  aObject)
            {
                ObjectHandle                                          = aObject;
                ObjectHandle.CopyClassDataToManaged<Asset>            (this, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
            }

            public Access.Base.IDataObject ObjectHandle                    { get; private set; }
            /// <summary>
            /// Read from the handle each time, so it needs a bound handle.
            /// </summary>
            public Access.Interop.Native.Reference Ref                     { get { return ObjectHandle.Ref; } }

            /// <summary>
            /// Properties list the byte array first, then the strings, then the byte, matching the
            /// Layout fields.
            /// </summary>
            public byte[]                Data                      { get; set; }
            public string                FilePath                  { get; set; }
            public string                Name                      { get; set; }
            public string                TechnicalName             { get; set; }
            public byte                  AssetType                 { get; set; }

                      public void AttachTo       (Access.Interop.Native.Reference aReference)
            {
                ObjectHandle                                          = Access.Interop.Convert.ReferenceToDataObject (          aReference);
                ObjectHandle.                     CopyClassDataToManaged<Asset>     (this, System.Reflection.BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
            }

            public void WriteToRepository      ()
            {
                if (ObjectHandle == null)
                    throw new RepositoryException ("The object is not bound to the repository.");
                // Writing needs an Access.Base.Instance handle; any other IDataObject raises
                // ConstMemberException and nothing is written.
                var asInstance = ObjectHandle as Access.Base.Instance;
                if (asInstance == null)
                    throw new Access.Base.ConstMemberException ();
                // Copies the property values into the object's class data, the reverse direction
                // of CopyClassDataToManaged.
                asInstance.       SetClassDataFromManaged     <Asset>           (this, System.Reflection.BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
            }
            public void ReadFromRepository     ()
            {
                if (ObjectHandle == null)
                    throw new RepositoryException ("The object is not bound to the repository.");
                ObjectHandle.CopyClassDataToManaged<Asset>            (this, System.Reflection.BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
            }

            public const ushort                                ClassId                            = 65445;

            /// <summary>
            /// Fields are packed with no alignment gaps. AssetType's single byte plus the 3 pad
            /// bytes makes a 4-byte tail.
            /// </summary>
            [StructLayout (LayoutKind.Sequential,     Pack =               1)]
            public struct Layout
            {
                /// <summary>
                /// Data is declared as a managed byte array, while the strings appear as uint
                /// fields.
                /// </summary>
                public byte[]      Data;
                public uint        FilePath;
                public uint        Name;
                public uint        TechnicalName;
                public byte        AssetType;
                [MarshalAs (UnmanagedType.ByValArray, SizeConst = 3)]
                private   byte[] _padc_ffa5_0;
            }

            /// <summary>
            /// These are class member ids rather than template member ids, one per property in
            /// declaration order.
            /// </summary>
            public static Access.Base.ClassMemberId            sData;
            public static Access.Base.ClassMemberId            sFilePath;
            public static Access.Base.ClassMemberId            sName;
            public static Access.Base.ClassMemberId            sTechnicalName;
            public static Access.Base.ClassMemberId            sAssetType;
        };
    }
}
