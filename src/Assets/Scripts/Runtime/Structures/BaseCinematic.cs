/*
 * Binds a managed cinematic record, a list of references plus three String properties, to a
 * repository data object held in ObjectHandle. The constructors and AttachTo obtain the handle and
 * call CopyTemplateDataToManaged on it with this object, and ReadFromRepository repeats that call.
 * WriteToRepository returns the values through SetTemplateDataFromManaged once it has checked that
 * the handle is non-null and an Instance. An object made with the parameterless constructor has no
 * handle until AttachTo is called.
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
    public partial class BaseCinematic 
    {
      public const UInt16 TemplateId = (UInt16)0xBA75;
#region Member Ids
      /// <summary>
      /// Member ids follow the Layout field order, with References first, and each is named s plus
      /// its property name.
      /// </summary>
      public static TemplateMemberId sReferences;
      public static TemplateMemberId sFragmentName;
      public static TemplateMemberId sNotes;
      public static TemplateMemberId sVideoName;
#endregion
    }
    #endregion //Object

    #region BaseCinematic
    public partial class BaseCinematic : IElravoObject, IElravoTemplate, IBaseCinematic
    {
        #region Constructors
        public BaseCinematic()
        {
            ObjectHandle = null;
        }

        public BaseCinematic(UInt32 aObjectId) 
        {
            ObjectHandle = Repository.GetObject(aObjectId);

            if (ObjectHandle == null) {
                // Formatting uses uppercase hex, so id 255 gives "Object 0xFF could not be
                // found."; this plain Exception differs from the RepositoryException thrown by the
                // read and write methods.
                throw new Exception(String.Format("Object 0x{0:X} could not be found.", aObjectId));
            }

            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlagsEx.AllInstance);
        }

        public BaseCinematic(Access.Interop.Native.Reference aReference)
        {
            ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlagsEx.AllInstance);
        }

        public BaseCinematic(Access.Base.Reference aReference)
        {
            ObjectHandle = aReference.ToObject;
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlagsEx.AllInstance);
        }

        public BaseCinematic(Access.Base.IDataObject aObject)
        {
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
            // With no handle, from the parameterless constructor before AttachTo, this throws
            // NullReferenceException.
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
                throw new RepositoryException("The object is not bound to the repository.");
            }

            // A null handle is caught above; here any non-Instance handle is refused with
            // ConstMemberException before SetTemplateDataFromManaged is reached.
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

            // Reading needs only a non-null handle, so it also works for handles that
            // WriteToRepository rejects.
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlagsEx.AllInstance);
        }
        #endregion //Methods
        
#region Structs
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    public struct Layout 
    {
        /// <summary>
        /// This native ListReference field corresponds to the Access.Base.ListReference property
        /// References, while each String property pairs with a UInt32 slot.
        /// </summary>
        public Access.Interop.Native.ListReference References;
        public UInt32 FragmentName;
        public UInt32 Notes;
        public UInt32 VideoName;
    }
#endregion

        #region Members
        public Access.Base.ListReference References { get; set; }
        public String FragmentName { get; set; }
        public String Notes { get; set; }
        public String VideoName { get; set; }
        #endregion Members
    }
    #endregion //BaseCinematic
}
