using System;
using System.Reflection;
using System.Runtime.InteropServices;

using Access;
using Access.Base;
using Access.Interop;

namespace CalveDor.Structures
{
    /// <summary>
    /// Mapping class for struct {BreakingChange} in elravo.
    /// </summary>
    [GenerateMemberIds]
    public class BreakingChange : IElravoObject, IElravoTemplate, IBreakingChange
    {
        #region Construction

        /// <summary>
        /// Holds the template id of {BreakingChange}.
        /// </summary>
        public const ushort TemplateId = 47745; //BreakingChange

        /// <summary>
        /// There is one static id per template member, matching the property and Layout order.
        /// Static fields are outside the Instance flags used when copying.
        /// </summary>
        public static Access.Base.TemplateMemberId sResourceValue;
        public static Access.Base.TemplateMemberId sBreakingChangeState;
        public static Access.Base.TemplateMemberId sResourceType;


        /// <summary>
        /// Creates a new unbound struct of type {BreakingChange}.
        /// </summary>
        public BreakingChange()
        {
            ObjectHandle = null;
        }

        /// <summary>
        /// Creates a new struct of type {BreakingChange} by id.
        /// </summary>
        public BreakingChange(uint aObjectId)
        {
			// A null result means no object has that id. For example, id 47 reports "Object 0x2F
			// could not be found."
			ObjectHandle = Repository.GetObject(aObjectId);
			if (ObjectHandle == null)
			{
				throw new Exception(string.Format("Object 0x{0:X} could not be found.", aObjectId));
			}

            // The flags put both public and non-public instance members in scope.
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        /// <summary>
        /// Creates a new struct of type {BreakingChange} from a native article reference.
        /// </summary>
        public BreakingChange(Access.Interop.Native.Reference aReference)
        {
			ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        /// <summary>
        /// Creates a new struct of type {BreakingChange} from a repository dao reference.
        /// </summary>
        public BreakingChange(Access.Base.Reference aReference)
        {
			ObjectHandle = aReference.ToObject;
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        /// <summary>
        /// Creates a new struct of type {BreakingChange} from a repository dao object.
        /// </summary>
        public BreakingChange(Access.Base.IDataObject aObject)
        {
			ObjectHandle = aObject;
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        #endregion
        #region IElravoObject

        public Access.Base.IDataObject ObjectHandle { get; private set; }

        public Access.Interop.Native.Reference Ref
        {
            // Requires a bound handle. After the parameterless constructor, ObjectHandle is null
            // here.
            get { return ObjectHandle.Ref; }
        }
        #endregion
        #region Members
        #region Template Members
        /// <summary>
        /// ResourceValue:
        /// </summary>
        public int ResourceValue { get; set; }

        /// <summary>
        /// BreakingChangeState:
        /// </summary>
        public sbyte BreakingChangeState { get; set; }

        /// <summary>
        /// ResourceType:
        /// </summary>
        public sbyte ResourceType { get; set; }


        #endregion

        #region Layout

        /// <summary>
        /// With Pack = 1 no implicit padding is inserted. Offsets are ResourceValue 0,
        /// BreakingChangeState 4, ResourceType 5, and padding 6.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Layout
        {
			//ResourceValue
			public int ResourceValue;
			//BreakingChangeState
			public sbyte BreakingChangeState;
			//ResourceType
			public sbyte ResourceType;
			/// <summary>
			/// Two explicit bytes bring the struct from 6 to 8 bytes, a multiple of 4. Removing
			/// them changes its marshalled size.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
			private byte[] _padt_ba81_0;
        }
        #endregion
        #endregion


        #region Data Manipulation

        public void AttachTo(Access.Interop.Native.Reference aReference)
        {
			// Replaces every mapped value with the new object's data, discarding unsaved edits.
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

            // Handles that are not an Instance cannot be written, because the cast yields null for
            // them.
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
