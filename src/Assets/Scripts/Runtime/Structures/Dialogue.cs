using System;
using System.Reflection;
using System.Runtime.InteropServices;

using Access;
using Access.Base;
using Access.Interop;

namespace CalveDor.Structures
{
    /// <summary>
    /// Mapping class for struct {Dialogue} in elravo.
    /// </summary>
    [GenerateMemberIds]
    public class Dialogue : IElravoClass, IElravoDialog, IElravoObject, Access.Draft.IConnectable, IDialogue, IFlowFragment
    {
        /// <summary>
        /// Holds the class id of {Dialogue}.
        /// </summary>
        public const ushort ClassId = 65489;

        /// <summary>
        /// Each id pairs with the class member property of the same name without the s prefix. The
        /// template members below have no ids here.
        /// </summary>
        public static Access.Base.ClassMemberId sConnections;
        public static Access.Base.ClassMemberId sParent;
        public static Access.Base.ClassMemberId sChildren;
        public static Access.Base.ClassMemberId sAttachments;
        public static Access.Base.ClassMemberId sImage;
        public static Access.Base.ClassMemberId sName;
        public static Access.Base.ClassMemberId sTechnicalName;
        public static Access.Base.ClassMemberId sDescription;
        public static Access.Base.ClassMemberId sColor;

        #region Construction


        /// <summary>
        /// Creates a new unbound struct of type {Dialogue}.
        /// </summary>
        public Dialogue()
        {
            // This instance is unbound. Ref throws on the null handle, and ReadFromRepository and
            // WriteToRepository throw RepositoryException until AttachTo binds it.
            ObjectHandle = null;
        }

        /// <summary>
        /// Creates a new struct of type {Dialogue} by id.
        /// </summary>
        public Dialogue(uint aObjectId)
        {
			// An unknown id throws here, so an instance built by this constructor is always bound.
			ObjectHandle = Repository.GetObject(aObjectId);
			if (ObjectHandle == null)
			{
				throw new Exception(string.Format("Object 0x{0:X} could not be found.", aObjectId));
			}

            // Every copy and write in this class passes these same binding flags, so all transfers
            // cover the same member set.
            ObjectHandle.CopyClassDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        /// <summary>
        /// Creates a new struct of type {Dialogue} by alternative name.
        /// </summary>
        public Dialogue(string aName)
        {
			// The lookup is given ClassId together with the name, and a miss throws instead of
			// leaving the handle null.
			ObjectHandle = Repository.GetObjectByName(ClassId, aName);
			if (ObjectHandle == null)
			{
				throw new Exception(string.Format("Object {0} could not be found.", aName));
			}

            ObjectHandle.CopyClassDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        /// <summary>
        /// Creates a new struct of type {Dialogue} from a native article reference.
        /// </summary>
        public Dialogue(Access.Interop.Native.Reference aReference)
        {
			// There is no null check here. If the conversion yields null, the copy below throws
			// NullReferenceException instead of the descriptive exception the id and name
			// constructors raise.
			ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
            ObjectHandle.CopyClassDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        /// <summary>
        /// Creates a new struct of type {Dialogue} from a repository dao reference.
        /// </summary>
        public Dialogue(Access.Base.Reference aReference)
        {
			ObjectHandle = aReference.ToObject;
            ObjectHandle.CopyClassDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        /// <summary>
        /// Creates a new struct of type {Dialogue} from a repository dao object.
        /// </summary>
        public Dialogue(Access.Base.IDataObject aObject)
        {
			ObjectHandle = aObject;
            ObjectHandle.CopyClassDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        #endregion
        #region IElravoObject

        public Access.Base.IDataObject ObjectHandle { get; private set; }

        public Access.Interop.Native.Reference Ref
        {
            // This dereferences the handle, so reading Ref on an unbound instance throws
            // NullReferenceException.
            get { return ObjectHandle.Ref; }
        }
        #endregion
        #region Members
        #region Class Members
        /// <summary>
        /// Connections:
        /// </summary>
        public System.Collections.Generic.List<Access.Draft.Connection> Connections { get; set; }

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
        /// DialogType:
        /// </summary>
        public sbyte DialogType { get; set; }

        /// <summary>
        /// Backgrounds:
        /// </summary>
        public Access.Base.ListReference Backgrounds { get; set; }

        /// <summary>
        /// Side:
        /// </summary>
        public sbyte Side { get; set; }

        /// <summary>
        /// ToDoDetails:
        /// </summary>
        public string ToDoDetails { get; set; }

        /// <summary>
        /// ToDoSummary:
        /// </summary>
        public string ToDoSummary { get; set; }

        /// <summary>
        /// WallID:
        /// </summary>
        public string WallID { get; set; }


        #endregion

        #region Layout

        /// <summary>
        /// Pack = 1 lays the fields end to end with no inserted padding. Order and types must match
        /// the native struct exactly, because moving or resizing one field shifts every later
        /// offset. Only class members have slots here; the template members above do not.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Layout
        {
			//Connections
			public Access.Interop.Native.ListReference Connections;
			//Parent
			public Access.Interop.Native.Reference Parent;
			//Children
			public Access.Interop.Native.ListReference Children;
			//Attachments
			public Access.Interop.Native.ListReference Attachments;
			//Image
			public Access.Interop.Native.Reference Image;
			//Name
			public uint Name;
			//TechnicalName
			public uint TechnicalName;
			//Description
			public uint Description;
			//Color
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
			public byte[] Color;
        }
        #endregion
        #endregion


        #region Data Manipulation

        /// <summary>
        /// This rebinds to another object and overwrites every member from it, so unsaved edits to
        /// this instance are lost.
        /// </summary>
        public void AttachTo(Access.Interop.Native.Reference aReference)
        {
			ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
            ObjectHandle.CopyClassDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public void WriteToRepository ()
        {
            // This check comes before the Instance cast so that an unbound object reports
            // RepositoryException rather than ConstMemberException.
            if (ObjectHandle == null)
            {
                throw new RepositoryException("The object is not bound to the repository.");
            }

            // Only Instance handles accept writes. Any other IDataObject throws
            // ConstMemberException.
            Access.Base.Instance lInstance = ObjectHandle as Access.Base.Instance;
            if (lInstance == null)
            {
                throw new Access.Base.ConstMemberException();
            }

            lInstance.SetClassDataFromManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        /// <summary>
        /// This overwrites the managed members with repository data and discards unsaved edits.
        /// </summary>
        public void ReadFromRepository ()
        {
            if (ObjectHandle == null)
            {
                throw new RepositoryException("The object is not bound to the repository.");
            }

            ObjectHandle.CopyClassDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        #endregion
    }
}
