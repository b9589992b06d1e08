/*
 * Binds a repository object to managed properties that hold the base arrest template's references,
 * notes and side. Constructors set ObjectHandle and copy the template data. AttachTo rebinds,
 * ReadFromRepository copies again, and WriteToRepository writes the properties back into the
 * template data of an Access.Base.Instance handle. Layout and the static member ids follow the
 * same three members in the same order.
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
        // Wrapper for "BaseArrest".
        // Note: Use instances of this class only temporary unless pinned.
        // Note2: The Ref property will not be read or written.
        [GenerateMemberIds]
        public class BaseArrest : IElravoObject, IBaseArrest
        {
            /// <summary>
            /// Leaves the wrapper unbound; the read and write methods throw RepositoryException
            /// until AttachTo binds a handle.
            /// </summary>
            public             BaseArrest                            ()
            {
                ObjectHandle  = null;
            }
            public             BaseArrest                            (uint        aObjectId)
            {
                // A missing id throws; id 16, for example, gives "Object 0x10 could not be
                // found.".
                ObjectHandle                                          = Repository.       GetObject (                            aObjectId);
                if (ObjectHandle == null)
                    throw new Exception (string.Format ("Object 0x{0:X} could not be found.",                            aObjectId));

                // Only the template data is copied; the object's class members are not wrapped by
                // this type.
                ObjectHandle.CopyTemplateDataToManaged<BaseArrest>    (this, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
            }
            public             BaseArrest                            (Access.Interop.Native.Reference aReference)
            {
                ObjectHandle                                          = Access.Interop.Convert.ReferenceToDataObject (                aReference);
                ObjectHandle.CopyTemplateDataToManaged<BaseArrest>    (this, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
            }
            public             BaseArrest                            (Access.Base.Reference    aReference)
            {
                // There is no null check, so the reference must point at an existing object.
                ObjectHandle                                          = aReference.ToObject;
                ObjectHandle.CopyTemplateDataToManaged<BaseArrest>    (this, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
            }
            public             BaseArrest                            (Access.Base.IDataObject  aObject)
            {
                ObjectHandle                                          = aObject;
                ObjectHandle.CopyTemplateDataToManaged<BaseArrest>    (this, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
            }

            public Access.Base.IDataObject ObjectHandle                    { get; private set; }
            /// <summary>
            /// Taken from the handle on each read.
            /// </summary>
            public Access.Interop.Native.Reference Ref                     { get { return ObjectHandle.Ref; } }

            /// <summary>
            /// References, Notes and Side are the template members, which BaseArrestFlowFragment
            /// also exposes.
            /// </summary>
            public Access.Base.ListReference     References                { get; set; }
            public string                        Notes                     { get; set; }
            public sbyte                         Side                      { get; set; }

                      public void AttachTo       (Access.Interop.Native.Reference aReference)
            {
                ObjectHandle                                          = Access.Interop.Convert.ReferenceToDataObject (          aReference);
                ObjectHandle.                     CopyTemplateDataToManaged    <BaseArrest>    (this, System.Reflection.BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
            }

            public void WriteToRepository      ()
            {
                if (ObjectHandle == null)
                    throw new RepositoryException ("The object is not bound to the repository.");
                // A handle that is not an Access.Base.Instance is rejected with
                // ConstMemberException before any data is written.
                var asInstance = ObjectHandle as Access.Base.Instance;
                if (asInstance == null)
                    throw new Access.Base.ConstMemberException ();
                // Pushes the three properties into the object's template data.
                asInstance.       SetTemplateDataFromManaged  <BaseArrest>    (this, System.Reflection.BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
            }
            public void ReadFromRepository     ()
            {
                if (ObjectHandle == null)
                    throw new RepositoryException ("The object is not bound to the repository.");
                ObjectHandle.CopyTemplateDataToManaged<BaseArrest>    (this, System.Reflection.BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
            }

            /// <summary>
            /// Same value as BaseArrestFlowFragment.TemplateId.
            /// </summary>
            public const ushort                 TemplateId                = 3572;

            /// <summary>
            /// One-byte packing: after the reference list and the uint for Notes, the sbyte Side
            /// plus 3 pad bytes forms a 4-byte tail.
            /// </summary>
            [StructLayout (LayoutKind.Sequential,     Pack =               1)]
            public struct Layout
            {
                public Access.Interop.Native.ListReference References;
                public uint                                Notes;
                public sbyte                               Side;
                [MarshalAs (UnmanagedType.ByValArray, SizeConst = 3)]
                private   byte[] _padt_0df4_0;
            }

            /// <summary>
            /// One template member id per property, in declaration order.
            /// </summary>
            public static Access.Base.TemplateMemberId         sReferences;
            public static Access.Base.TemplateMemberId         sNotes;
            public static Access.Base.TemplateMemberId         sSide;
        };
    }
}
