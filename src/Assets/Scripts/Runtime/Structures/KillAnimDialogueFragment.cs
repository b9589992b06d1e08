/*
 * Wraps a dialogue-fragment object whose template carries the same fields as KillAnim. It exposes
 * both its fragment data (speaker, stage directions, text, menu text, connections) and those
 * template fields as managed properties. Each binding constructor obtains a handle, then calls the
 * class-data copy followed by the template-data copy, passing public and non-public instance
 * binding flags. Loading happens only there: the class has no AttachTo, reload or write, and the
 * handle setter is private.
 */
namespace CalveDor.Structures
{
    using System.Collections.Generic;
    using System.Reflection;
    using Access.Base;
    using Access.Draft;
    using Access.Interop.Native;

    public class KillAnimDialogueFragment : IElravoObject, IElravoSubDialog, IElravoTemplate, IConnectable, IDialogueFragment, IKillAnim
    {
        /// <summary>
        /// Shared with KillZoomOutDialogueFragment, so a name lookup here searches the same class
        /// of objects as that type. The template id is not part of the search.
        /// </summary>
        public const ushort ClassId = 65503;

        /// <summary>
        /// Same literal as KillAnim.TemplateId, which ties this fragment to that template.
        /// </summary>
        public const ushort TemplateId = 47735;

        /// <summary>
        /// Stays unbound for its whole life, since nothing outside the constructors can set the
        /// handle.
        /// </summary>
        public KillAnimDialogueFragment()
        {
            this.ObjectHandle = null;
        }

        /// <summary>
        /// Fails with the id in hex; for example, 4096 gives "Object 0x1000 could not be found."
        /// </summary>
        public KillAnimDialogueFragment(uint aObjectId)
        {
            this.ObjectHandle = Access.Repository.GetObject(aObjectId);
            if (this.ObjectHandle == null)
            {
                throw new System.Exception(string.Format("Object 0x{0:X} could not be found.", aObjectId));
            }

            // The flags cover public and non-public instance members, and the same set is passed
            // to both copies.
            this.ObjectHandle.CopyClassDataToManaged<KillAnimDialogueFragment>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            this.ObjectHandle.CopyTemplateDataToManaged<KillAnimDialogueFragment>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public KillAnimDialogueFragment(string aName)
        {
            this.ObjectHandle = Access.Repository.GetObjectByName(ClassId, aName);
            if (this.ObjectHandle == null)
            {
                throw new System.Exception(string.Format("Object {0} could not be found.", aName));
            }

            this.ObjectHandle.CopyClassDataToManaged<KillAnimDialogueFragment>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            this.ObjectHandle.CopyTemplateDataToManaged<KillAnimDialogueFragment>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public KillAnimDialogueFragment(Access.Interop.Native.Reference aReference)
        {
            this.ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
            this.ObjectHandle.CopyClassDataToManaged<KillAnimDialogueFragment>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            this.ObjectHandle.CopyTemplateDataToManaged<KillAnimDialogueFragment>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public KillAnimDialogueFragment(Access.Base.Reference aReference)
        {
            this.ObjectHandle = aReference.ToObject;
            this.ObjectHandle.CopyClassDataToManaged<KillAnimDialogueFragment>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            this.ObjectHandle.CopyTemplateDataToManaged<KillAnimDialogueFragment>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public KillAnimDialogueFragment(Access.Base.IDataObject aObject)
        {
            this.ObjectHandle = aObject;
            this.ObjectHandle.CopyClassDataToManaged<KillAnimDialogueFragment>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            this.ObjectHandle.CopyTemplateDataToManaged<KillAnimDialogueFragment>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public Access.Base.IDataObject ObjectHandle { get; private set; }

        public Access.Interop.Native.Reference Ref
        {
            // Computed from the handle on every read, so after the default constructor it converts
            // a null handle.
            get { return Access.Interop.Convert.DataObjectToReference(this.ObjectHandle); }
        }

        public List<Connection> Connections { get; set; }

        public Access.Base.Reference Parent { get; set; }

        public Access.Base.Reference Speaker { get; set; }

        public string TechnicalName { get; set; }

        public string StageDirections { get; set; }

        public string Text { get; set; }

        public string MenuText { get; set; }

        public Byte4 Color { get; set; }

        /// <summary>
        /// The members from here on share their names and types with KillAnim's properties.
        /// </summary>
        public Access.Base.ListReference Listeners { get; set; }

        public Access.Base.ListReference Vignettes { get; set; }

        public string VignetteName1 { get; set; }

        public string VignetteName2 { get; set; }

        public string VignetteName3 { get; set; }

        public sbyte Emotion { get; set; }

        public sbyte VignetteType1 { get; set; }

        public sbyte VignetteType2 { get; set; }

        public sbyte VignetteType3 { get; set; }
    }
}
