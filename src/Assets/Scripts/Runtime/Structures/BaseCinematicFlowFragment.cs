/*
 * Wraps one repository object as a cinematic flow fragment. Each constructor binds ObjectHandle to
 * a data object found by id, by name, from a native or managed reference, or given directly. It
 * then fills the managed properties from the object's class data and then its template data. The
 * type shares ClassId 0xFFF1 with the other flow fragments; its TemplateId, 0xBA75, is what sets
 * it apart. The properties are read-only copies in practice: the class offers no way to write them
 * back or refresh them. Ref is recomputed from the handle each time it is read.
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
    public class BaseCinematicFlowFragment : IElravoObject, IBaseCinematic, Access.Draft.IConnectable, IFlowFragment
    {
        public const UInt16 ClassId = (UInt16)0xFFF1;
        public const UInt16 TemplateId = (UInt16)0xBA75;

        #region Constructors
        /// <summary>
        /// An instance made this way has a null handle and default properties.
        /// </summary>
        public BaseCinematicFlowFragment()
        {
            ObjectHandle = null;
        }

        /// <summary>
        /// Throws when the id resolves to no object, so callers get either a filled wrapper or an
        /// exception.
        /// </summary>
        public BaseCinematicFlowFragment(UInt32 aObjectId) 
        {
            ObjectHandle = Repository.GetObject(aObjectId);

            if (ObjectHandle == null) {
                throw new Exception(String.Format("Object 0x{0:X} could not be found.", aObjectId));
            }

            ObjectHandle.CopyClassDataToManaged(this, BindingFlagsEx.AllInstance);
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlagsEx.AllInstance);
        }

        public BaseCinematicFlowFragment(String aName)
        {
            // Lookup by name uses the shared ClassId 0xFFF1 only, not TemplateId.
            ObjectHandle = Repository.GetObjectByName(ClassId, aName);

            if (ObjectHandle == null) {
                throw new Exception(String.Format("Object {0} could not be found.", aName));
            }

            ObjectHandle.CopyClassDataToManaged(this, BindingFlagsEx.AllInstance);
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlagsEx.AllInstance);
        }

        /// <summary>
        /// Unlike the id and name constructors, the reference, managed-reference and object
        /// constructors do not check the resolved handle before copying.
        /// </summary>
        public BaseCinematicFlowFragment(Access.Interop.Native.Reference aReference)
        {
            ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
            ObjectHandle.CopyClassDataToManaged(this, BindingFlagsEx.AllInstance);
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlagsEx.AllInstance);
        }

        public BaseCinematicFlowFragment(Access.Base.Reference aReference)
        {
            ObjectHandle = aReference.ToObject;
            ObjectHandle.CopyClassDataToManaged(this, BindingFlagsEx.AllInstance);
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlagsEx.AllInstance);
        }

        public BaseCinematicFlowFragment(Access.Base.IDataObject aObject)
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
        /// Converted from ObjectHandle on every read rather than stored.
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
        /// <summary>
        /// References, FragmentName, Notes and VideoName are the members this type adds over
        /// BaseCaseFlowFragment, which has CaseName in their place.
        /// </summary>
        public Access.Base.ListReference References { get; set; }
        public String FragmentName { get; set; }
        public String Notes { get; set; }
        public String VideoName { get; set; }
#endregion Members
        #endregion Properties
    }
}
