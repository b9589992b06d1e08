using System;
using System.Reflection;

using Access;
using Access.Base;
using Access.Interop;

namespace CalveDor.Structures
{
    /// <summary>
    /// Mapping class for struct {BaseStartingPoint} in elravo.
    /// </summary>
    [GenerateMemberIds]
    public class BaseStartingPoint : IElravoObject, IBaseStartingPoint
    {
        #region Construction

        /// <summary>
        /// Holds the template id of {BaseStartingPoint}.
        /// </summary>
        public const ushort TemplateId = 61404;


        /// <summary>
        /// Creates a new unbound struct of type {BaseStartingPoint}.
        /// </summary>
        public BaseStartingPoint()
        {
            // Unbound until AttachTo is called. ReadFromRepository and WriteToRepository throw
            // RepositoryException while the handle is null.
            ObjectHandle = null;
        }

        /// <summary>
        /// Creates a new struct of type {BaseStartingPoint} by id.
        /// </summary>
        public BaseStartingPoint(uint aObjectId)
        {
			ObjectHandle = Repository.GetObject(aObjectId);
			if (ObjectHandle == null)
			{
				// The id is shown in hex, so id 255 reports "Object 0xFF could not be found."
				throw new Exception(string.Format("Object 0x{0:X} could not be found.", aObjectId));
			}

            // The flags cover both public and non-public instance members.
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        /// <summary>
        /// Creates a new struct of type {BaseStartingPoint} from a native article reference.
        /// </summary>
        public BaseStartingPoint(Access.Interop.Native.Reference aReference)
        {
			ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        /// <summary>
        /// Creates a new struct of type {BaseStartingPoint} from a repository dao reference.
        /// </summary>
        public BaseStartingPoint(Access.Base.Reference aReference)
        {
			ObjectHandle = aReference.ToObject;
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        /// <summary>
        /// Creates a new struct of type {BaseStartingPoint} from a repository dao object.
        /// </summary>
        public BaseStartingPoint(Access.Base.IDataObject aObject)
        {
			ObjectHandle = aObject;
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        #endregion
        #region IElravoObject

        public Access.Base.IDataObject ObjectHandle { get; private set; }

        public Access.Interop.Native.Reference Ref
        {
            // Needs a bound handle. After the parameterless constructor, ObjectHandle is null
            // here.
            get { return ObjectHandle.Ref; }
        }

        #endregion
        #region Data Manipulation

        public void AttachTo(Access.Interop.Native.Reference aReference)
        {
			// Rebinding overwrites every mapped value with the new object's data, so unsaved local
			// changes are lost.
			ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public void WriteToRepository ()
        {
            // Checked before the cast so that an unbound object reports RepositoryException, not
            // ConstMemberException.
            if (ObjectHandle == null)
            {
                throw new RepositoryException("The object is not bound to the repository.");
            }

            // Only an Instance handle accepts writes. For any other handle type the cast yields
            // null.
            Access.Base.Instance lInstance = ObjectHandle as Access.Base.Instance;
            if (lInstance == null)
            {
                throw new Access.Base.ConstMemberException();
            }

            lInstance.SetTemplateDataFromManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public void ReadFromRepository ()
        {
            if (ObjectHandle == null)
            {
                throw new RepositoryException("The object is not bound to the repository.");
            }

            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        #endregion
    }
}
