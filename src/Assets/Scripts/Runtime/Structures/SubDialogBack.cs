/*
 * Gives managed access to the template data of a repository object using template 0xba74, the same
 * template SubDialogBackDialogueFragment reads. Every constructor except the default one gets an
 * IDataObject and passes this instance to CopyTemplateDataToManaged. ReadFromRepository repeats
 * that copy, and WriteToRepository sends the properties through SetTemplateDataFromManaged.
 * ObjectHandle is the only shared state. Both repository methods throw until a constructor or
 * AttachTo has set it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Access;
using Access.Base;
using Access.Draft;
using Access.Interop;
using Access.Interop.Native;
using Reference = Access.Interop.Native.Reference;
using ListReference = Access.Interop.Native.ListReference;
using Convert = Access.Interop.Convert;

namespace CalveDor.Structures
{
	// <summary>
	// The reference must have the constant name "TemplateId" representing the value "BA74"
	// to generate a working template id.
	// </summary>
	[GenerateMemberIdsAttribute]
	public class SubDialogBack : IElravoObject, ISubDialogBack
	{
		/// <summary>
		/// There is no ClassId, so the class has no name-based constructor.
		/// </summary>
		public const UInt16 TemplateId = 0xba74;
		
		/// <summary>
		/// There are nine template member ids, one per property. This class never assigns them.
		/// </summary>
		public static TemplateMemberId sListeners;
		public static TemplateMemberId sVignettes;
		public static TemplateMemberId sVignetteName1;
		public static TemplateMemberId sVignetteName2;
		public static TemplateMemberId sVignetteName3;
		public static TemplateMemberId sEmotion;
		public static TemplateMemberId sVignetteType1;
		public static TemplateMemberId sVignetteType2;
		public static TemplateMemberId sVignetteType3;

		public SubDialogBack() // Default constructor
		{
			ObjectHandle = null;
		}
		public SubDialogBack(UInt32 aObjectId) // Work with existing object
		{
			ObjectHandle = Repository.GetObject(aObjectId);
			if (ObjectHandle == null)
			{
				// Id 256 gives "Object 0x100 could not be found."
				throw new Exception("Object 0x" + aObjectId.ToString("X") + " could not be found.");
			}
			// Only template data is copied into this class.
			ObjectHandle.CopyTemplateDataToManaged(this);
		}
		public SubDialogBack(Reference aReference) // Work with existing object
		{
			// No null check follows the conversion.
			ObjectHandle = Convert.ReferenceToDataObject(aReference);
			ObjectHandle.CopyTemplateDataToManaged(this);
		}
		public SubDialogBack(Access.Base.Reference aReference) // Work with existing object
		{
			ObjectHandle = aReference.ToObject;
			ObjectHandle.CopyTemplateDataToManaged(this);
		}
		public SubDialogBack(IDataObject aObject) // Work with existing object
		{
			ObjectHandle = aObject;
			ObjectHandle.CopyTemplateDataToManaged(this);
		}
		public IDataObject ObjectHandle { get; private set; }
		/// <summary>
		/// Throws NullReferenceException while ObjectHandle is null.
		/// </summary>
		public Reference Ref { get { return ObjectHandle.Ref; } }

		
		public Access.Base.ListReference Listeners { get; set; }
		public Access.Base.ListReference Vignettes { get; set; }
		public string VignetteName1 { get; set; }
		public string VignetteName2 { get; set; }
		public string VignetteName3 { get; set; }
		/// <summary>
		/// These sbyte values range from -128 to 127 both here and in Layout.
		/// </summary>
		public sbyte Emotion { get; set; }
		public sbyte VignetteType1 { get; set; }
		public sbyte VignetteType2 { get; set; }
		public sbyte VignetteType3 { get; set; }

		
		/// <summary>
		/// Rebinds to a new object and re-reads from it. Changes not yet written leave with the old
		/// handle.
		/// </summary>
		public void AttachTo(Reference aReference) // Work with existing object
		{
			ObjectHandle = Convert.ReferenceToDataObject(aReference);
			ObjectHandle.CopyTemplateDataToManaged(this);
		}

		/// <summary>
		/// An unbound instance throws RepositoryException first. A non-Instance handle then throws
		/// ConstMemberException.
		/// </summary>
		public void WriteToRepository()
		{
			if (ObjectHandle == null)
			{
				throw new RepositoryException("The object is not bound to the repository.");
			}
			Instance instance = ObjectHandle as Instance;
			if (instance == null)
			{
				throw new ConstMemberException();
			}
			instance.SetTemplateDataFromManaged(this);
		}
		public void ReadFromRepository()
		{
			if (ObjectHandle == null)
			{
				throw new RepositoryException("The object is not bound to the repository.");
			}
			ObjectHandle.CopyTemplateDataToManaged(this);
		}

		/// <summary>
		/// Sequential with Pack = 1: two ListReferences, three uint text members, then four sbytes,
		/// in declared order with no padding.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct Layout
		{
			public ListReference Listeners;
			public ListReference Vignettes;
			public UInt32 VignetteName1;
			public UInt32 VignetteName2;
			public UInt32 VignetteName3;
			public sbyte Emotion;
			public sbyte VignetteType1;
			public sbyte VignetteType2;
			public sbyte VignetteType3;
		} // Layout
	} // SubDialogBack
} // CalveDor.Structures
