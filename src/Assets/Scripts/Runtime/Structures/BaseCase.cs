/*
 * Binds a managed object with one String property, CaseName, to a repository data object held in
 * ObjectHandle. Each binding constructor and AttachTo first obtain the handle from an object id, a
 * native or base Reference, or an IDataObject. They then call CopyTemplateDataToManaged on that
 * handle with this object. ReadFromRepository repeats that call later, and WriteToRepository sends
 * the properties back through SetTemplateDataFromManaged, which requires the handle to be an
 * Instance. The parameterless constructor leaves the object unbound until AttachTo is called.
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
    public partial class BaseCase 
    {
      public const UInt16 TemplateId = (UInt16)0x9AA1;
#region Member Ids
      /// <summary>
      /// Member id for CaseName; every id field in these classes is named with an s prefix followed
      /// by its property name.
      /// </summary>
      public static TemplateMemberId sCaseName;
#endregion
    }
    #endregion //Object

    #region BaseCase
    public partial class BaseCase : IElravoObject, IElravoTemplate, IBaseCase
    {
        #region Constructors
        public BaseCase()
        {
            ObjectHandle = null;
        }

        public BaseCase(UInt32 aObjectId) 
        {
            ObjectHandle = Repository.GetObject(aObjectId);

            if (ObjectHandle == null) {
                // The id is formatted as uppercase hex without padding, so an id of 26 gives
                // "Object 0x1A could not be found."
                throw new Exception(String.Format("Object 0x{0:X} could not be found.", aObjectId));
            }

            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlagsEx.AllInstance);
        }

        public BaseCase(Access.Interop.Native.Reference aReference)
        {
            ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlagsEx.AllInstance);
        }

        public BaseCase(Access.Base.Reference aReference)
        {
            ObjectHandle = aReference.ToObject;
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlagsEx.AllInstance);
        }

        public BaseCase(Access.Base.IDataObject aObject)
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
            // Reading Ref on an object built with the parameterless constructor, before AttachTo,
            // dereferences a null ObjectHandle and throws NullReferenceException.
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

            // The null check above must come first: the as cast also turns a null handle into
            // null, which would report ConstMemberException instead of RepositoryException. Only
            // an Instance handle accepts writes; any other IDataObject is rejected here.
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
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    public struct Layout 
    {
        /// <summary>
        /// With Pack = 1 this Layout is 4 bytes; the String property CaseName is paired with this
        /// UInt32 slot.
        /// </summary>
        public UInt32 CaseName;
    }
#endregion

        #region Members
        public String CaseName { get; set; }
        #endregion Members
    }
    #endregion //BaseCase
}
