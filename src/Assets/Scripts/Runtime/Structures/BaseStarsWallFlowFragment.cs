using System;
using System.Reflection;
using System.Collections.Generic;
using Access;
using Access.Interop;

namespace CalveDor.Structures
{
    /// <summary>
    /// Mapping class for struct {BaseStarsWallFlowFragment} in elravo.
    /// </summary>
    public class BaseStarsWallFlowFragment : IElravoObject, Access.Draft.IConnectable, IBaseStarsWall, IFlowFragment
    {
        /// <summary>
        /// Holds the class id of {BaseStarsWallFlowFragment}.
        /// </summary>
        public const ushort ClassId = 65521;

        /// <summary>
        /// Holds the template id of {BaseStarsWallFlowFragment}.
        /// </summary>
        public const ushort TemplateId = 3044;

        #region Construction


        /// <summary>
        /// Creates a new unbound struct of type {BaseStarsWallFlowFragment}.
        /// </summary>
        public BaseStarsWallFlowFragment()
        {
            // ObjectHandle has a private setter and there is no AttachTo, so this object stays
            // unbound. Ref then passes null to the converter.
            ObjectHandle = null;
        }

        /// <summary>
        /// Creates a new struct of type {BaseStarsWallFlowFragment} by id.
        /// </summary>
        public BaseStarsWallFlowFragment(uint aObjectId)
        {
			ObjectHandle = Repository.GetObject(aObjectId);
			if (ObjectHandle == null)
			{
				// The id appears in hex; for example, 4096 gives "Object 0x1000 could not be
				// found."
				throw new Exception(string.Format("Object 0x{0:X} could not be found.", aObjectId));
			}

            // The class copy fills Connections to Color and the template copy fills References to
            // Side. The flags reach non-public members as well as public ones.
            ObjectHandle.CopyClassDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        /// <summary>
        /// Creates a new struct of type {BaseStarsWallFlowFragment} by alternative name.
        /// </summary>
        public BaseStarsWallFlowFragment(string aName)
        {
			// Only ClassId is passed, and 65521 is shared with BaseStartingPointFlowFragment and
			// BaseTimeWallFlowFragment. TemplateId (3044 here) is what tells the three apart.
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
        /// Creates a new struct of type {BaseStarsWallFlowFragment} from a native article reference.
        /// </summary>
        public BaseStarsWallFlowFragment(Access.Interop.Native.Reference aReference)
        {
			// Loads the same two data sets as the id constructor, in the same order.
			ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
            ObjectHandle.CopyClassDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        /// <summary>
        /// Creates a new struct of type {BaseStarsWallFlowFragment} from a repository dao reference.
        /// </summary>
        public BaseStarsWallFlowFragment(Access.Base.Reference aReference)
        {
			ObjectHandle = aReference.ToObject;
            ObjectHandle.CopyClassDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        /// <summary>
        /// Creates a new struct of type {BaseStarsWallFlowFragment} from a repository dao object.
        /// </summary>
        public BaseStarsWallFlowFragment(Access.Base.IDataObject aObject)
        {
			ObjectHandle = aObject;
            ObjectHandle.CopyClassDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        #endregion
        #region IElravoObject

        /// <summary>
        /// Assigned only by the constructors; nothing rebinds it afterwards.
        /// </summary>
        public Access.Base.IDataObject ObjectHandle { get; private set; }

        public Access.Interop.Native.Reference Ref
        {
            // Goes through the converter rather than ObjectHandle.Ref, which the types with
            // AttachTo use.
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


        #endregion
        #endregion
    }
}
