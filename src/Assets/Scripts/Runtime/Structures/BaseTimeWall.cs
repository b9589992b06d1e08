/*
 * Maps one repository template object onto managed properties. Each constructor binds ObjectHandle
 * to a source object, then copies that object's template data into the properties. An instance
 * made with the parameterless constructor stays unbound until AttachTo is called.
 * WriteToRepository pushes property values back through the handle, and ReadFromRepository repeats
 * the initial copy. The nested Layout struct lists the same members, in the same order, as a
 * packed sequential record.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

using Access;
using Access.Base;
using Access.Interop;

namespace CalveDor.Structures
{
    /// <summary>
    /// Mapping class for struct {BaseTimeWall} in elravo.
    /// </summary>
    [GenerateMemberIds]
    public class BaseTimeWall : IElravoObject, IElravoTemplate, IBaseTimeWall
    {
        #region Construction

        /// <summary>
        /// Holds the template id of {BaseTimeWall}.
        /// </summary>
        public const ushort TemplateId = 44675;

        /// <summary>
        /// One static template member id per property, named after it with an s prefix and declared
        /// in the property order; none has an initializer here.
        /// </summary>
        public static Access.Base.TemplateMemberId sReferences;
        public static Access.Base.TemplateMemberId sTodoReference;
        public static Access.Base.TemplateMemberId sTutorials;
        public static Access.Base.TemplateMemberId sFragmentName;
        public static Access.Base.TemplateMemberId sNotes;
        public static Access.Base.TemplateMemberId sToDoDetails;
        public static Access.Base.TemplateMemberId sToDoDetailsOverride;
        public static Access.Base.TemplateMemberId sToDoSummary;
        public static Access.Base.TemplateMemberId sToDoSummaryOverride;
        public static Access.Base.TemplateMemberId sWallID;
        public static Access.Base.TemplateMemberId sSide;
        public static Access.Base.TemplateMemberId sType;


        /// <summary>
        /// Creates a new unbound struct of type {BaseTimeWall}.
        /// </summary>
        public BaseTimeWall()
        {
            // Unbound: Ref, WriteToRepository and ReadFromRepository all need a handle, so
            // AttachTo must run first.
            ObjectHandle = null;
        }

        /// <summary>
        /// Creates a new struct of type {BaseTimeWall} by id.
        /// </summary>
        public BaseTimeWall(uint aObjectId)
        {
			// Looks the object up by numeric id.
			ObjectHandle = Repository.GetObject(aObjectId);
			// A failed lookup throws here, before the copy can dereference a null handle.
			if (ObjectHandle == null)
			{
				// The id is printed in hex, so id 255 yields "Object 0xFF could not be found.".
				throw new Exception(string.Format("Object 0x{0:X} could not be found.", aObjectId));
			}

            // Passing instance, public and non-public flags puts members of any visibility within
            // reach of the copy.
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        /// <summary>
        /// Creates a new struct of type {BaseTimeWall} from a native article reference.
        /// </summary>
        public BaseTimeWall(Access.Interop.Native.Reference aReference)
        {
			// No null check follows, so the conversion must yield a handle or the next line
			// throws.
			ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        /// <summary>
        /// Creates a new struct of type {BaseTimeWall} from a repository dao reference.
        /// </summary>
        public BaseTimeWall(Access.Base.Reference aReference)
        {
			// aReference must be non-null and must resolve to an object, as the copy below
			// dereferences the result directly.
			ObjectHandle = aReference.ToObject;
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        /// <summary>
        /// Creates a new struct of type {BaseTimeWall} from a repository dao object.
        /// </summary>
        public BaseTimeWall(Access.Base.IDataObject aObject)
        {
			// The caller's object becomes the handle as is, so it must not be null.
			ObjectHandle = aObject;
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        #endregion
        #region IElravoObject

        /// <summary>
        /// Only the constructors and AttachTo set this, through the private setter.
        /// </summary>
        public Access.Base.IDataObject ObjectHandle { get; private set; }

        public Access.Interop.Native.Reference Ref
        {
            // Dereferences the handle, so reading Ref on an unbound instance throws
            // NullReferenceException.
            get { return ObjectHandle.Ref; }
        }
        #endregion
        #region Members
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

        #region Layout

        /// <summary>
        /// Pack = 1 stops the marshaller from inserting alignment gaps, so field offsets follow
        /// declaration order byte for byte.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Layout
        {
			//References
			public Access.Interop.Native.ListReference References;
			//TodoReference
			public Access.Interop.Native.Reference TodoReference;
			//Tutorials
			public Access.Interop.Native.ListReference Tutorials;
			//FragmentName
			public uint FragmentName;
			//Notes
			public uint Notes;
			//ToDoDetails
			public uint ToDoDetails;
			//ToDoDetailsOverride
			public uint ToDoDetailsOverride;
			//ToDoSummary
			public uint ToDoSummary;
			//ToDoSummaryOverride
			public uint ToDoSummaryOverride;
			//WallID
			public uint WallID;
			//Side
			public sbyte Side;
			//Type
			public sbyte Type;
			/// <summary>
			/// Seven uint fields take 28 bytes, Side and Type take 2, and these 2 bytes bring that
			/// tail to 32, a multiple of 4.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
			private byte[] _padt_ae83_0;
        }
        #endregion
        #endregion


        #region Data Manipulation

        /// <summary>
        /// Rebinds any instance, bound or not, to the referenced object and replaces all template
        /// properties with its data.
        /// </summary>
        public void AttachTo(Access.Interop.Native.Reference aReference)
        {
			ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
            // The previous handle is dropped without writing back, so unsaved property edits are
            // lost.
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public void WriteToRepository ()
        {
            // Writing needs a bound handle.
            if (ObjectHandle == null)
            {
                throw new RepositoryException("The object is not bound to the repository.");
            }

            // Only an Access.Base.Instance handle accepts writes.
            Access.Base.Instance lInstance = ObjectHandle as Access.Base.Instance;
            if (lInstance == null)
            {
                // Any other IDataObject implementation is rejected with ConstMemberException.
                throw new Access.Base.ConstMemberException();
            }

            // Template values go from the managed properties into the bound instance, the reverse
            // direction of the constructors' copy.
            lInstance.SetTemplateDataFromManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public void ReadFromRepository ()
        {
            // Reading needs a bound handle, like writing.
            if (ObjectHandle == null)
            {
                throw new RepositoryException("The object is not bound to the repository.");
            }

            // Repeats the constructors' copy, so property values set since the last write are
            // replaced by what the handle holds.
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        #endregion
    }
}
