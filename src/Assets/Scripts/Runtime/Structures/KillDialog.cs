/*
 * Mirrors the template data of a dialog object as managed properties that can be loaded, reloaded
 * and saved. The data covers background and reference lists, a to-do reference, note and to-do
 * texts with override variants, a wall id, a dialog type and a side. A constructor or AttachTo
 * binds an IDataObject and copies the template data in. ReadFromRepository copies it in again, and
 * WriteToRepository sends the managed values back through an Instance. Every copy passes public
 * and non-public instance binding flags, and the nested Layout struct lists the same members in
 * packed native form.
 */
namespace CalveDor.Structures
{
    using Access.Base;
    using Access.Interop;
    using Access.Interop.Native;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Collections.Generic;
    using Access.Draft;

    [GenerateMemberIds]
    public class KillDialog : IElravoDialog, IElravoObject, IElravoTemplate, IKillDialog
    {


        /// <summary>
        /// No ClassId is defined, so unlike KillDialogDialogue this type has no lookup by name.
        /// </summary>
        public const ushort TemplateId = 47729;

        /// <summary>
        /// Static ids, one per property, kept in the same order as the properties and the Layout
        /// fields.
        /// </summary>
        public static TemplateMemberId sBackgrounds;

        public static TemplateMemberId sReferences;

        public static TemplateMemberId sTodoReference;

        public static TemplateMemberId sFragmentName;

        public static TemplateMemberId sNotes;

        public static TemplateMemberId sToDoDetails;

        public static TemplateMemberId sToDoDetailsOverride;

        public static TemplateMemberId sTodoSuffix;

        public static TemplateMemberId sToDoSummary;

        public static TemplateMemberId sToDoSummaryOverride;

        public static TemplateMemberId sWallID;

        public static TemplateMemberId sDialogType;

        public static TemplateMemberId sSide;

        /// <summary>
        /// Leaves the object unbound. Until AttachTo runs, Read and Write throw RepositoryException
        /// and Ref dereferences a null handle.
        /// </summary>
        public KillDialog()
        {
            this.ObjectHandle = null;
        }

        /// <summary>
        /// An id that resolves to nothing throws with the id in hex; for example, 47729 is reported
        /// as "Object 0xBA71 could not be found."
        /// </summary>
        public KillDialog(uint aObjectId)
        {
            this.ObjectHandle = Access.Repository.GetObject(aObjectId);
            if (this.ObjectHandle == null)
            {
                throw new System.Exception(string.Format("Object 0x{0:X} could not be found.", aObjectId));
            }

            this.ObjectHandle.CopyTemplateDataToManaged<KillDialog>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public KillDialog(Access.Interop.Native.Reference aReference)
        {
            this.ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
            this.ObjectHandle.CopyTemplateDataToManaged<KillDialog>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public KillDialog(Access.Base.Reference aReference)
        {
            this.ObjectHandle = aReference.ToObject;
            this.ObjectHandle.CopyTemplateDataToManaged<KillDialog>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public KillDialog(Access.Base.IDataObject aObject)
        {
            this.ObjectHandle = aObject;
            this.ObjectHandle.CopyTemplateDataToManaged<KillDialog>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public Access.Base.IDataObject ObjectHandle { get; private set; }

        public Access.Interop.Native.Reference Ref
        {
            get { return this.ObjectHandle.Ref; }
        }

        public Access.Base.ListReference Backgrounds { get; set; }

        public Access.Base.ListReference References { get; set; }

        public Access.Base.Reference TodoReference { get; set; }

        public string FragmentName { get; set; }

        public string Notes { get; set; }

        public string ToDoDetails { get; set; }

        public string ToDoDetailsOverride { get; set; }

        public string TodoSuffix { get; set; }

        public string ToDoSummary { get; set; }

        public string ToDoSummaryOverride { get; set; }

        public string WallID { get; set; }

        public sbyte DialogType { get; set; }

        public sbyte Side { get; set; }

        /// <summary>
        /// Rebinds to the given reference and reloads the template data from it. The previous
        /// handle is dropped.
        /// </summary>
        public void AttachTo(Access.Interop.Native.Reference aReference)
        {
            this.ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
            this.ObjectHandle.CopyTemplateDataToManaged<KillDialog>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public void WriteToRepository()
        {
            if (this.ObjectHandle == null)
            {
                throw new Access.RepositoryException("The object is not bound to the repository.");
            }

            // Only an Instance handle can be written; any other IDataObject raises
            // ConstMemberException, while reading still works.
            var lInstance = this.ObjectHandle as Instance;
            if (lInstance == null)
            {
                throw new ConstMemberException();
            }

            lInstance.SetTemplateDataFromManaged<KillDialog>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public void ReadFromRepository()
        {
            if (this.ObjectHandle == null)
            {
                throw new Access.RepositoryException("The object is not bound to the repository.");
            }

            this.ObjectHandle.CopyTemplateDataToManaged<KillDialog>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        /// <summary>
        /// With Pack = 1 the fields follow one another with no gaps, so the explicit padding below
        /// is the only spacing.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Layout
        {


            public Access.Interop.Native.ListReference Backgrounds;

            public Access.Interop.Native.ListReference References;

            public Access.Interop.Native.Reference TodoReference;

            /// <summary>
            /// Text members appear as uint values in the native record.
            /// </summary>
            public uint FragmentName;

            public uint Notes;

            public uint ToDoDetails;

            public uint ToDoDetailsOverride;

            public uint TodoSuffix;

            public uint ToDoSummary;

            public uint ToDoSummaryOverride;

            public uint WallID;

            public sbyte DialogType;

            public sbyte Side;

            /// <summary>
            /// These two bytes, together with the two sbyte fields before them, make a four-byte
            /// tail. The ba71 in the name is TemplateId 47729 written in hex.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            private byte[] _padt_ba71_0;
        }
    }
}
