/*
 * Wraps one repository object as a dialogue flow fragment. The object comes from an object id, a
 * name looked up under ClassId 0xFFD1, a native or managed reference, or a data object passed in.
 * Each constructor stores that object in ObjectHandle and copies its class data and then its
 * template data into the properties. Because the type implements IElravoDialog, code that tests
 * for that interface, as the example's Play does, treats instances as dialogs. The handle has a
 * private setter and no method rebinds it, so a wrapper stays on one object. The class offers no
 * way to write the properties back.
 */
using System;
using System.Collections.Generic;

using Access;
using Access.Base;
using Access.Editor;
using Access.Interop;
using Access.Interop.Native;

namespace CalveDor.Structures 
{
    public class BaseDialogueDialogue : IElravoDialog, IElravoObject, IBaseDialogue, Access.Draft.IConnectable, IDialogue, IFlowFragment
    {
        /// <summary>
        /// This ClassId, 0xFFD1, differs from the 0xFFF1 used by the case, cinematic and
        /// included-characters flow fragments.
        /// </summary>
        public const UInt16 ClassId = (UInt16)0xFFD1;
        public const UInt16 TemplateId = (UInt16)0xF0A9;

        #region Constructors
        /// <summary>
        /// Leaves the wrapper unbound, with a null handle and all properties at their defaults.
        /// </summary>
        public BaseDialogueDialogue()
        {
            ObjectHandle = null;
        }

        /// <summary>
        /// Throws with the id in hex when the repository returns no object, before anything is
        /// copied.
        /// </summary>
        public BaseDialogueDialogue(UInt32 aObjectId) 
        {
            ObjectHandle = Repository.GetObject(aObjectId);

            if (ObjectHandle == null) {
                throw new Exception(String.Format("Object 0x{0:X} could not be found.", aObjectId));
            }

            ObjectHandle.CopyClassDataToManaged(this, BindingFlagsEx.AllInstance);
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlagsEx.AllInstance);
        }

        public BaseDialogueDialogue(String aName)
        {
            // Name lookup is scoped by ClassId only; TemplateId 0xF0A9 plays no part in finding
            // the object.
            ObjectHandle = Repository.GetObjectByName(ClassId, aName);

            if (ObjectHandle == null) {
                throw new Exception(String.Format("Object {0} could not be found.", aName));
            }

            ObjectHandle.CopyClassDataToManaged(this, BindingFlagsEx.AllInstance);
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlagsEx.AllInstance);
        }

        /// <summary>
        /// These three constructors copy from whatever handle they receive without the null check
        /// done by the id and name constructors.
        /// </summary>
        public BaseDialogueDialogue(Access.Interop.Native.Reference aReference)
        {
            ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
            ObjectHandle.CopyClassDataToManaged(this, BindingFlagsEx.AllInstance);
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlagsEx.AllInstance);
        }

        public BaseDialogueDialogue(Access.Base.Reference aReference)
        {
            ObjectHandle = aReference.ToObject;
            ObjectHandle.CopyClassDataToManaged(this, BindingFlagsEx.AllInstance);
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlagsEx.AllInstance);
        }

        public BaseDialogueDialogue(Access.Base.IDataObject aObject)
        {
            ObjectHandle = aObject;
            ObjectHandle.CopyClassDataToManaged(this, BindingFlagsEx.AllInstance);
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlagsEx.AllInstance);
        }
        #endregion //Constructors
        #region Properties
        public Access.Base.IDataObject ObjectHandle
        {
            get; private set;
        }
        
        /// <summary>
        /// Each read converts ObjectHandle again through Access.Interop.Convert rather than caching
        /// a value.
        /// </summary>
        public Access.Interop.Native.Reference Ref
        {
            get { return Access.Interop.Convert.DataObjectToReference(ObjectHandle); }
        }

#region Members
        public System.Collections.Generic.List<Access.Draft.Connection> Connections { get; set; }
        public Access.Base.Reference Parent { get; set; }
        public Access.Base.ListReference Children { get; set; }
        public Access.Base.ListReference Attachments { get; set; }
        public Access.Base.Reference Image { get; set; }
        public String Name { get; set; }
        public String TechnicalName { get; set; }
        public String Description { get; set; }
        public Access.Base.Byte4 Color { get; set; }
        public Access.Base.ListReference Backgrounds { get; set; }
        public Access.Base.ListReference References { get; set; }
        public Access.Base.Reference TodoReference { get; set; }
        public String FragmentName { get; set; }
        public String Notes { get; set; }
        public String ToDoDetails { get; set; }
        public String ToDoDetailsOverride { get; set; }
        public String TodoSuffix { get; set; }
        public String ToDoSummary { get; set; }
        public String ToDoSummaryOverride { get; set; }
        public String WallID { get; set; }
        public SByte DialogType { get; set; }
        public SByte Side { get; set; }
#endregion Members
        #endregion Properties
    }
}
