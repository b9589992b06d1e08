/*
 * Wraps a dialogue object that carries flow-fragment class data together with the template fields
 * of KillDialog. The class data covers name, description, children, attachments, image and
 * connections. Each binding constructor gets a handle by id, by name within ClassId, from a native
 * or managed reference, or directly, and then runs the class-data copy before the template-data
 * copy. Loading happens only in these constructors. Nothing here reloads the properties or writes
 * them back, and the private setter keeps the handle fixed after construction.
 */
namespace CalveDor.Structures
{
    using System.Collections.Generic;
    using System.Reflection;
    using Access.Base;
    using Access.Draft;
    using Access.Interop.Native;

    public class KillDialogDialogue : IElravoDialog, IElravoObject, IConnectable, IDialogue, IFlowFragment, IKillDialog
    {
        /// <summary>
        /// Filter for the name constructor; it differs from the 65503 used by the dialogue-fragment
        /// classes.
        /// </summary>
        public const ushort ClassId = 65489;

        /// <summary>
        /// Matches KillDialog.TemplateId; that type's properties are repeated here from Backgrounds
        /// onward.
        /// </summary>
        public const ushort TemplateId = 47729;

        /// <summary>
        /// Unbound for good, and Ref then hands a null handle to the converter.
        /// </summary>
        public KillDialogDialogue()
        {
            this.ObjectHandle = null;
        }

        public KillDialogDialogue(uint aObjectId)
        {
            this.ObjectHandle = Access.Repository.GetObject(aObjectId);
            if (this.ObjectHandle == null)
            {
                throw new System.Exception(string.Format("Object 0x{0:X} could not be found.", aObjectId));
            }

            this.ObjectHandle.CopyClassDataToManaged<KillDialogDialogue>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            this.ObjectHandle.CopyTemplateDataToManaged<KillDialogDialogue>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public KillDialogDialogue(string aName)
        {
            // Only objects of ClassId are searched, and a missing name throws with the name in the
            // message.
            this.ObjectHandle = Access.Repository.GetObjectByName(ClassId, aName);
            if (this.ObjectHandle == null)
            {
                throw new System.Exception(string.Format("Object {0} could not be found.", aName));
            }

            this.ObjectHandle.CopyClassDataToManaged<KillDialogDialogue>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            this.ObjectHandle.CopyTemplateDataToManaged<KillDialogDialogue>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public KillDialogDialogue(Access.Interop.Native.Reference aReference)
        {
            this.ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
            this.ObjectHandle.CopyClassDataToManaged<KillDialogDialogue>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            this.ObjectHandle.CopyTemplateDataToManaged<KillDialogDialogue>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public KillDialogDialogue(Access.Base.Reference aReference)
        {
            this.ObjectHandle = aReference.ToObject;
            this.ObjectHandle.CopyClassDataToManaged<KillDialogDialogue>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            this.ObjectHandle.CopyTemplateDataToManaged<KillDialogDialogue>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public KillDialogDialogue(Access.Base.IDataObject aObject)
        {
            this.ObjectHandle = aObject;
            this.ObjectHandle.CopyClassDataToManaged<KillDialogDialogue>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            this.ObjectHandle.CopyTemplateDataToManaged<KillDialogDialogue>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public Access.Base.IDataObject ObjectHandle { get; private set; }

        public Access.Interop.Native.Reference Ref
        {
            // Recomputed from the current handle on each access.
            get { return Access.Interop.Convert.DataObjectToReference(this.ObjectHandle); }
        }

        public List<Connection> Connections { get; set; }

        public Access.Base.Reference Parent { get; set; }

        public Access.Base.ListReference Children { get; set; }

        public Access.Base.ListReference Attachments { get; set; }

        public Access.Base.Reference Image { get; set; }

        public string Name { get; set; }

        public string TechnicalName { get; set; }

        public string Description { get; set; }

        public Byte4 Color { get; set; }

        /// <summary>
        /// Template members with the same names and types as in KillDialog.
        /// </summary>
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
    }
}
