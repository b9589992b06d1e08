using System;
using System.Reflection;
using System.Collections.Generic;
using Access;
using Access.Interop;

namespace CalveDor.Structures
{
    /// <summary>
    /// Mapping class for struct {BaseStartingPointFlowFragment} in elravo.
    /// </summary>
    public class BaseStartingPointFlowFragment : IElravoObject, Access.Draft.IConnectable, IBaseStartingPoint, IFlowFragment
    {
        /// <summary>
        /// Holds the class id of {BaseStartingPointFlowFragment}.
        /// </summary>
        public const ushort ClassId = 65521;

        /// <summary>
        /// Holds the template id of {BaseStartingPointFlowFragment}.
        /// </summary>
        public const ushort TemplateId = 61404;

        #region Construction


        /// <summary>
        /// Creates a new unbound struct of type {BaseStartingPointFlowFragment}.
        /// </summary>
        public BaseStartingPointFlowFragment()
        {
            // ObjectHandle has a private setter and there is no AttachTo, so an object made here
            // never becomes bound.
            ObjectHandle = null;
        }

        /// <summary>
        /// Creates a new struct of type {BaseStartingPointFlowFragment} by id.
        /// </summary>
        public BaseStartingPointFlowFragment(uint aObjectId)
        {
			ObjectHandle = Repository.GetObject(aObjectId);
			if (ObjectHandle == null)
			{
				// The id appears in hex; for example, 255 gives "Object 0xFF could not be found."
				throw new Exception(string.Format("Object 0x{0:X} could not be found.", aObjectId));
			}

            // Class data fills Connections to Color. The template copy is still made, although
            // this type declares no template properties of its own to receive it.
            ObjectHandle.CopyClassDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        /// <summary>
        /// Creates a new struct of type {BaseStartingPointFlowFragment} by alternative name.
        /// </summary>
        public BaseStartingPointFlowFragment(string aName)
        {
			// The lookup passes only ClassId 65521, which the stars wall and time wall fragments
			// also use. TemplateId 61404 is what sets this type apart.
			ObjectHandle = Repository.GetObjectByName(ClassId, aName);
			if (ObjectHandle == null)
			{
				// The message quotes the name exactly as passed in.
				throw new Exception(string.Format("Object {0} could not be found.", aName));
			}

            ObjectHandle.CopyClassDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        /// <summary>
        /// Creates a new struct of type {BaseStartingPointFlowFragment} from a native article reference.
        /// </summary>
        public BaseStartingPointFlowFragment(Access.Interop.Native.Reference aReference)
        {
			// Follows the same class-then-template copy order as the other loading constructors,
			// so all flow fragment types load alike.
			ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
            ObjectHandle.CopyClassDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        /// <summary>
        /// Creates a new struct of type {BaseStartingPointFlowFragment} from a repository dao reference.
        /// </summary>
        public BaseStartingPointFlowFragment(Access.Base.Reference aReference)
        {
			ObjectHandle = aReference.ToObject;
            ObjectHandle.CopyClassDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        /// <summary>
        /// Creates a new struct of type {BaseStartingPointFlowFragment} from a repository dao object.
        /// </summary>
        public BaseStartingPointFlowFragment(Access.Base.IDataObject aObject)
        {
			ObjectHandle = aObject;
            ObjectHandle.CopyClassDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        #endregion
        #region IElravoObject

        /// <summary>
        /// Assigned only by the constructors; no method rebinds it.
        /// </summary>
        public Access.Base.IDataObject ObjectHandle { get; private set; }

        public Access.Interop.Native.Reference Ref
        {
            // Converts the handle instead of reading ObjectHandle.Ref.
            get { return Access.Interop.Convert.DataObjectToReference(ObjectHandle); }
        }
        #endregion
        #region Members
        #region Class Members
        /// <summary>
        /// Connections: 
        /// </summary>
        public List<Access.Draft.Connection> Connections { get; set; }

        /// <summary>
        /// Parent: 
        /// </summary>
        public Access.Base.Reference Parent { get; set; }

        /// <summary>
        /// Children: 
        /// </summary>
        public Access.Base.ListReference Children { get; set; }

        /// <summary>
        /// Attachments: 
        /// </summary>
        public Access.Base.ListReference Attachments { get; set; }

        /// <summary>
        /// Image: 
        /// </summary>
        public Access.Base.Reference Image { get; set; }

        /// <summary>
        /// Name: 
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// TechnicalName: 
        /// </summary>
        public string TechnicalName { get; set; }

        /// <summary>
        /// Description: 
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Color: 
        /// </summary>
        public Access.Base.Byte4 Color { get; set; }
        #endregion

        #region Template Members

        #endregion
        #endregion
    }
}
