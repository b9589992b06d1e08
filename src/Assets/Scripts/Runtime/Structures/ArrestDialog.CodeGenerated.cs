/*
 * Binds a repository object to managed properties that hold the template data of an arrest dialog.
 * Each constructor except the parameterless one sets ObjectHandle and copies the template members
 * into the properties. AttachTo rebinds to another reference, ReadFromRepository copies the data
 * again, and WriteToRepository pushes the property values back. Layout mirrors the member order
 * with one-byte packing, and TemplateId and the static member ids identify the template and its
 * members.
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
        // Wrapper for "ArrestDialog".
        // Note: Use instances of this class only temporary unless pinned.
        // Note2: The Ref property will not be read or written.
        [GenerateMemberIds]
        public class ArrestDialog : IElravoDialog, IElravoObject, IElravoTemplate, IArrestDialog
        {
            /// <summary>
            /// Leaves the wrapper unbound. ReadFromRepository and WriteToRepository then throw
            /// RepositoryException, and Ref cannot be read until AttachTo binds a handle.
            /// </summary>
            public             ArrestDialog                          ()
            {
                ObjectHandle  = null;
            }
            public             ArrestDialog                          (uint        aObjectId)
            {
                // A missing id is reported in hex, so id 255 gives "Object 0xFF could not be
                // found.". This is the only constructor here that checks for a missing object.
                ObjectHandle                                          = Repository.       GetObject (                            aObjectId);
                if (ObjectHandle == null)
                    throw new Exception (string.Format ("Object 0x{0:X} could not be found.",                            aObjectId));

                // The binding flags let the copy reach non-public as well as public instance
                // members of this wrapper.
                ObjectHandle.CopyTemplateDataToManaged<ArrestDialog>  (this, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
            }
            public             ArrestDialog                          (Access.Interop.Native.Reference aReference)
            {
                ObjectHandle                                          = Access.Interop.Convert.ReferenceToDataObject (                        aReference);
                ObjectHandle.CopyTemplateDataToManaged<ArrestDialog>  (this, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
            }
            public             ArrestDialog                          (Access.Base.Reference    aReference)
            {
                // Takes the reference's ToObject as it is, so the reference must point at an
                // existing object.
                ObjectHandle                                          = aReference.ToObject;
                ObjectHandle.CopyTemplateDataToManaged<ArrestDialog>  (this, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
            }
            public             ArrestDialog                          (Access.Base.IDataObject  aObject)
            {
                ObjectHandle                                          = aObject;
                ObjectHandle.CopyTemplateDataToManaged<ArrestDialog>  (this, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
            }

            public Access.Base.IDataObject ObjectHandle                    { get; private set; }
            /// <summary>
            /// Derived from the handle on each read rather than stored.
            /// </summary>
            public Access.Interop.Native.Reference Ref                     { get { return ObjectHandle.Ref; } }

            /// <summary>
            /// Properties follow the same order as the Layout fields: list references, then
            /// references, then strings, then signed bytes.
            /// </summary>
            public Access.Base.ListReference     Backgrounds               { get; set; }
            public Access.Base.ListReference     References                { get; set; }
            public Access.Base.Reference         TodoReference             { get; set; }
            public string                        FragmentName              { get; set; }
            public string                        Notes                     { get; set; }
            public string                        ToDoDetails               { get; set; }
            public string                        ToDoDetailsOverride       { get; set; }
            public string                        TodoSuffix                { get; set; }
            public string                        ToDoSummary               { get; set; }
            public string                        ToDoSummaryOverride       { get; set; }
            public string                        WallID                    { get; set; }
            public sbyte                         DialogType                { get; set; }
            public sbyte                         Side                      { get; set; }

                      public void AttachTo       (Access.Interop.Native.Reference aReference)
            {
                // Replaces the handle, then copies the new object's template data into the
                // properties.
                ObjectHandle                                          = Access.Interop.Convert.ReferenceToDataObject (          aReference);
                ObjectHandle.                     CopyTemplateDataToManaged    <ArrestDialog>    (this, System.Reflection.BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
            }

            public void WriteToRepository      ()
            {
                // The handle must be bound and must be an Access.Base.Instance; any other
                // IDataObject handle raises ConstMemberException before anything is written.
                if (ObjectHandle == null)
                    throw new RepositoryException ("The object is not bound to the repository.");
                var asInstance = ObjectHandle as Access.Base.Instance;
                if (asInstance == null)
                    throw new Access.Base.ConstMemberException ();
                // Copies the current property values into the object's template data, the reverse
                // direction of CopyTemplateDataToManaged.
                asInstance.       SetTemplateDataFromManaged  <ArrestDialog>    (this, System.Reflection.BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
            }
            public void ReadFromRepository     ()
            {
                if (ObjectHandle == null)
                    throw new RepositoryException ("The object is not bound to the repository.");
                // Refreshes the properties from the bound object's template data.
                ObjectHandle.CopyTemplateDataToManaged<ArrestDialog>  (this, System.Reflection.BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
            }

            /// <summary>
            /// Same template id as ArrestDialogDialogue, which wraps this template on an object of
            /// the Dialogue class.
            /// </summary>
            public const ushort                 TemplateId                = 47730;

            /// <summary>
            /// Sequential layout with Pack = 1, so fields sit back to back with no inserted
            /// alignment. The two sbyte fields take 2 bytes, and the 2 trailing pad bytes round
            /// that tail up to 4.
            /// </summary>
            [StructLayout (LayoutKind.Sequential,     Pack =               1)]
            public struct Layout
            {
                public Access.Interop.Native.ListReference Backgrounds;
                public Access.Interop.Native.ListReference References;
                public Access.Interop.Native.Reference     TodoReference;
                /// <summary>
                /// String properties appear here as uint fields rather than as strings.
                /// </summary>
                public uint                                FragmentName;
                public uint                                Notes;
                public uint                                ToDoDetails;
                public uint                                ToDoDetailsOverride;
                public uint                                TodoSuffix;
                public uint                                ToDoSummary;
                public uint                                ToDoSummaryOverride;
                public uint                                WallID;
                public sbyte                               DialogType;
                public sbyte                               Side;
                [MarshalAs (UnmanagedType.ByValArray, SizeConst = 2)]
                private   byte[]                          _padt_ba72_0;
            }

            /// <summary>
            /// One member id per property, named with an s prefix and listed in the same order as
            /// the properties.
            /// </summary>
            public static Access.Base.TemplateMemberId         sBackgrounds;
            public static Access.Base.TemplateMemberId         sReferences;
            public static Access.Base.TemplateMemberId         sTodoReference;
            public static Access.Base.TemplateMemberId         sFragmentName;
            public static Access.Base.TemplateMemberId         sNotes;
            public static Access.Base.TemplateMemberId         sToDoDetails;
            public static Access.Base.TemplateMemberId         sToDoDetailsOverride;
            public static Access.Base.TemplateMemberId         sTodoSuffix;
            public static Access.Base.TemplateMemberId         sToDoSummary;
            public static Access.Base.TemplateMemberId         sToDoSummaryOverride;
            public static Access.Base.TemplateMemberId         sWallID;
            public static Access.Base.TemplateMemberId         sDialogType;
            public static Access.Base.TemplateMemberId         sSide;
        };
    }
}
