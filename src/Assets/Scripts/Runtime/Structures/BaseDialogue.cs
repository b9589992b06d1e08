/*
 * Binds a managed dialogue record to a repository data object held in ObjectHandle, and implements
 * IElravoDialog in addition to the interfaces of BaseCinematic. Its data are two reference lists,
 * one single reference, eight String properties and two SByte values. The constructors and
 * AttachTo obtain the handle and then call CopyTemplateDataToManaged with this object, and
 * ReadFromRepository repeats that call. WriteToRepository sends the values back through
 * SetTemplateDataFromManaged only for an Instance handle. The parameterless constructor leaves the
 * object unbound, so Ref and the repository methods fail until AttachTo is called.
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
    #region Object
    [GenerateMemberIds]
    public partial class BaseDialogue 
    {
      public const UInt16 TemplateId = (UInt16)0xF0A9;
#region Member Ids
      /// <summary>
      /// Ids are listed in Layout order: the two list references and the single reference, then the
      /// UInt32-backed strings, then the two SByte fields.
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
#endregion
    }
    #endregion //Object

    #region BaseDialogue
    public partial class BaseDialogue : IElravoDialog, IElravoObject, IElravoTemplate, IBaseDialogue
    {
        #region Constructors
        public BaseDialogue()
        {
            ObjectHandle = null;
        }

        public BaseDialogue(UInt32 aObjectId) 
        {
            ObjectHandle = Repository.GetObject(aObjectId);

            // A missing object is reported with its id in uppercase hex, for example 0x10 for an
            // id of 16.
            if (ObjectHandle == null) {
                throw new Exception(String.Format("Object 0x{0:X} could not be found.", aObjectId));
            }

            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlagsEx.AllInstance);
        }

        public BaseDialogue(Access.Interop.Native.Reference aReference)
        {
            ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlagsEx.AllInstance);
        }

        public BaseDialogue(Access.Base.Reference aReference)
        {
            ObjectHandle = aReference.ToObject;
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlagsEx.AllInstance);
        }

        public BaseDialogue(Access.Base.IDataObject aObject)
        {
            // The given IDataObject is stored as is; if it is not an Instance, the object can
            // still be read, but WriteToRepository throws ConstMemberException.
            ObjectHandle = aObject;
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlagsEx.AllInstance);
        }
        #endregion //Constructors
        
        #region Properties
        public Access.Base.IDataObject ObjectHandle
        {
            get; private set;
        }
        
        public Access.Interop.Native.Reference Ref
        {
            get { return ObjectHandle.Ref; }
        }
        #endregion //Properties
        
        #region Methods
        public void AttachTo(Access.Interop.Native.Reference aReference) {
            ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlagsEx.AllInstance);
        }

        public void WriteToRepository()
        {
            if (ObjectHandle == null) {
                // Thrown for an unbound object, for example after the parameterless constructor
                // and before AttachTo.
                throw new RepositoryException("The object is not bound to the repository.");
            }

            Instance i = ObjectHandle as Instance;
            if (i == null) {
                throw new ConstMemberException();
            }

            i.SetTemplateDataFromManaged(this, BindingFlagsEx.AllInstance);
        }

        public void ReadFromRepository()
        {
            if (ObjectHandle == null) {
                throw new RepositoryException("The object is not bound to the repository.");
            }

            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlagsEx.AllInstance);
        }
        #endregion //Methods
        
#region Structs
    /// <summary>
    /// With Pack = 1, DialogType and Side occupy 2 consecutive bytes after the eight UInt32 fields,
    /// and the explicit 2-byte pad rounds that 34-byte tail up to 36.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    public struct Layout 
    {
        public Access.Interop.Native.ListReference Backgrounds;
        public Access.Interop.Native.ListReference References;
        public Access.Interop.Native.Reference TodoReference;
        public UInt32 FragmentName;
        public UInt32 Notes;
        public UInt32 ToDoDetails;
        public UInt32 ToDoDetailsOverride;
        public UInt32 TodoSuffix;
        public UInt32 ToDoSummary;
        public UInt32 ToDoSummaryOverride;
        public UInt32 WallID;
        public SByte DialogType;
        public SByte Side;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 2)]
        private Byte[] _padt_f0a9_0;
    }
#endregion

        #region Members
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
        /// <summary>
        /// DialogType and Side keep the SByte type used in Layout, so their range is -128 to 127 on
        /// both sides.
        /// </summary>
        public SByte DialogType { get; set; }
        public SByte Side { get; set; }
        #endregion Members
    }
    #endregion //BaseDialogue
}
