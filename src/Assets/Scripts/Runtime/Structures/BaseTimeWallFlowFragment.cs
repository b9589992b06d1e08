using System;
using System.Reflection;
using System.Collections.Generic;
using Access;
using Access.Interop;

namespace CalveDor.Structures
{
    /// <summary>
    /// Mapping class for struct {BaseTimeWallFlowFragment} in elravo.
    /// </summary>
    public class BaseTimeWallFlowFragment : IElravoObject, Access.Draft.IConnectable, IBaseTimeWall, IFlowFragment
    {
        /// <summary>
        /// Holds the class id of {BaseTimeWallFlowFragment}.
        /// </summary>
        public const ushort ClassId = 65521;

        /// <summary>
        /// Holds the template id of {BaseTimeWallFlowFragment}.
        /// </summary>
        public const ushort TemplateId = 44675;

        #region Construction


        /// <summary>
        /// Creates a new unbound struct of type {BaseTimeWallFlowFragment}.
        /// </summary>
        public BaseTimeWallFlowFragment()
        {
            // ObjectHandle has a private setter and there is no AttachTo, so this object stays
            // unbound. Ref then passes null to the converter.
            ObjectHandle = null;
        }

        /// <summary>
        /// Creates a new struct of type {BaseTimeWallFlowFragment} by id.
        /// </summary>
        public BaseTimeWallFlowFragment(uint aObjectId)
        {
			ObjectHandle = Repository.GetObject(aObjectId);
			if (ObjectHandle == null)
			{
				// The id appears in hex; for example, 4096 gives "Object 0x1000 could not be
				// found."
				throw new Exception(string.Format("Object 0x{0:X} could not be found.", aObjectId));
			}

            ObjectHandle.CopyClassDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        /// <summary>
        /// Creates a new struct of type {BaseTimeWallFlowFragment} by alternative name.
        /// </summary>
        public BaseTimeWallFlowFragment(string aName)
        {
			// The lookup passes only ClassId 65521, which is shared with the other two flow
			// fragment types. TemplateId 44675 is what distinguishes this one.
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
        /// Creates a new struct of type {BaseTimeWallFlowFragment} from a native article reference.
        /// </summary>
        public BaseTimeWallFlowFragment(Access.Interop.Native.Reference aReference)
        {
			// Uses the same class-then-template order as every other loading constructor here.
			ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
            ObjectHandle.CopyClassDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        /// <summary>
        /// Creates a new struct of type {BaseTimeWallFlowFragment} from a repository dao reference.
        /// </summary>
        public BaseTimeWallFlowFragment(Access.Base.Reference aReference)
        {
			ObjectHandle = aReference.ToObject;
            ObjectHandle.CopyClassDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        /// <summary>
        /// Creates a new struct of type {BaseTimeWallFlowFragment} from a repository dao object.
        /// </summary>
        public BaseTimeWallFlowFragment(Access.Base.IDataObject aObject)
        {
			ObjectHandle = aObject;
            ObjectHandle.CopyClassDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        #endregion
        #region IElravoObject

        /// <summary>
        /// Assigned only by the constructors; nothing rebinds it later.
        /// </summary>
        public Access.Base.IDataObject ObjectHandle { get; private set; }

        public Access.Interop.Native.Reference Ref
        {
            // Converts the handle rather than reading ObjectHandle.Ref.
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
        /// <summary>
        /// References: 
        /// </summary>
        public Access.Base.ListReference References { get; set; }

        /// <summary>
        /// TodoReference: 
        /// </summary>
        public Access.Base.Reference TodoReference { get; set; }

        /// <summary>
        /// Tutorials: 
        /// </summary>
        public Access.Base.ListReference Tutorials { get; set; }

        /// <summary>
        /// FragmentName: 
        /// </summary>
        public string FragmentName { get; set; }

        /// <summary>
        /// Notes: 
        /// </summary>
        public string Notes { get; set; }

        /// <summary>
        /// ToDoDetails: 
        /// </summary>
        public string ToDoDetails { get; set; }

        /// <summary>
        /// ToDoDetailsOverride: 
        /// </summary>
        public string ToDoDetailsOverride { get; set; }

        /// <summary>
        /// ToDoSummary: 
        /// </summary>
        public string ToDoSummary { get; set; }

        /// <summary>
        /// ToDoSummaryOverride: 
        /// </summary>
        public string ToDoSummaryOverride { get; set; }

        /// <summary>
        /// WallID: 
        /// </summary>
        public string WallID { get; set; }

        /// <summary>
        /// Side: 
        /// </summary>
        public sbyte Side { get; set; }

        /// <summary>
        /// Type: 
        /// </summary>
        public sbyte Type { get; set; }


        #endregion
        #endregion
    }
}
