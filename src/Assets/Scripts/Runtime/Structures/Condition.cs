using System;
using System.Reflection;
using System.Runtime.InteropServices;

using Access;
using Access.Base;
using Access.Interop;

namespace CalveDor.Structures
{
    /// <summary>
    /// Mapping class for struct {Condition} in elravo.
    /// </summary>
    [GenerateMemberIds]
    public class Condition : IElravoObject, Access.Draft.IConnectable, ICondition
    {
        /// <summary>
        /// Holds the class id of {Condition}.
        /// </summary>
        public const ushort ClassId = 65485;

        /// <summary>
        /// These are class member ids, not template member ids, because Condition has no template
        /// data. The six ids match the six properties and Layout fields in the same order.
        /// </summary>
        public static Access.Base.ClassMemberId sConnections;
        public static Access.Base.ClassMemberId sParent;
        public static Access.Base.ClassMemberId sName;
        public static Access.Base.ClassMemberId sTechnicalName;
        public static Access.Base.ClassMemberId sExpression;
        public static Access.Base.ClassMemberId sColor;

        #region Construction


        /// <summary>
        /// Creates a new unbound struct of type {Condition}.
        /// </summary>
        public Condition()
        {
            // Unbound until AttachTo is called. Ref throws NullReferenceException and both
            // repository methods throw RepositoryException meanwhile.
            ObjectHandle = null;
        }

        /// <summary>
        /// Creates a new struct of type {Condition} by id.
        /// </summary>
        public Condition(uint aObjectId)
        {
			ObjectHandle = Repository.GetObject(aObjectId);
			if (ObjectHandle == null)
			{
				// The id appears in hex; for example, 255 gives "Object 0xFF could not be found."
				throw new Exception(string.Format("Object 0x{0:X} could not be found.", aObjectId));
			}

            // Only class data is copied, because this type has no TemplateId.
            ObjectHandle.CopyClassDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        /// <summary>
        /// Creates a new struct of type {Condition} by alternative name.
        /// </summary>
        public Condition(string aName)
        {
			// ClassId 65485 limits the name lookup to conditions.
			ObjectHandle = Repository.GetObjectByName(ClassId, aName);
			if (ObjectHandle == null)
			{
				throw new Exception(string.Format("Object {0} could not be found.", aName));
			}

            ObjectHandle.CopyClassDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        /// <summary>
        /// Creates a new struct of type {Condition} from a native article reference.
        /// </summary>
        public Condition(Access.Interop.Native.Reference aReference)
        {
			ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
            ObjectHandle.CopyClassDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        /// <summary>
        /// Creates a new struct of type {Condition} from a repository dao reference.
        /// </summary>
        public Condition(Access.Base.Reference aReference)
        {
			ObjectHandle = aReference.ToObject;
            ObjectHandle.CopyClassDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        /// <summary>
        /// Creates a new struct of type {Condition} from a repository dao object.
        /// </summary>
        public Condition(Access.Base.IDataObject aObject)
        {
			ObjectHandle = aObject;
            ObjectHandle.CopyClassDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        #endregion
        #region IElravoObject

        public Access.Base.IDataObject ObjectHandle { get; private set; }

        public Access.Interop.Native.Reference Ref
        {
            // Reads the handle directly, so an unbound object throws NullReferenceException here.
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
        /// Name:
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// TechnicalName:
        /// </summary>
        public string TechnicalName { get; set; }

        /// <summary>
        /// Expression:
        /// </summary>
        public string Expression { get; set; }

        /// <summary>
        /// Color:
        /// </summary>
        public Access.Base.Byte4 Color { get; set; }
        #endregion

        #region Layout

        /// <summary>
        /// Pack = 1 packs the fields with no gaps, so their order and sizes must match the stored
        /// record. Name and TechnicalName travel as uint and Expression as a ScriptReference. Color
        /// is four inline bytes that back the Byte4 property.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Layout
        {
			//Connections
			public Access.Interop.Native.ListReference Connections;
			//Parent
			public Access.Interop.Native.Reference Parent;
			//Name
			public uint Name;
			//TechnicalName
			public uint TechnicalName;
			//Expression
			public Access.Interop.Native.ScriptReference Expression;
			//Color
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
			public byte[] Color;
        }
        #endregion
        #endregion


        #region Data Manipulation

        /// <summary>
        /// Rebinding overwrites every managed property with the stored values, so unsaved edits are
        /// lost.
        /// </summary>
        public void AttachTo(Access.Interop.Native.Reference aReference)
        {
			ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
            ObjectHandle.CopyClassDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public void WriteToRepository ()
        {
            // This check runs before the cast, so an unbound object reports RepositoryException
            // rather than ConstMemberException.
            if (ObjectHandle == null)
            {
                throw new RepositoryException("The object is not bound to the repository.");
            }

            // Only an Instance accepts writes. Any other IDataObject is rejected.
            Access.Base.Instance lInstance = ObjectHandle as Access.Base.Instance;
            if (lInstance == null)
            {
                throw new Access.Base.ConstMemberException();
            }

            // Writes class data, the counterpart of the template-only write in BaseDialogue.
            lInstance.SetClassDataFromManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public void ReadFromRepository ()
        {
            if (ObjectHandle == null)
            {
                throw new RepositoryException("The object is not bound to the repository.");
            }

            // Replaces any local edits with the stored values.
            ObjectHandle.CopyClassDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        #endregion
    }
}
