/*
 * Reads one repository object both as a dialogue fragment and through the phone-call template.
 * Each constructor except the default one gets an IDataObject, copies class data into this
 * instance, then template data. The class-side properties (Connections, Parent, Speaker, texts,
 * Color) sit beside the same template properties PhoneCall declares. There is no AttachTo,
 * ReadFromRepository or WriteToRepository. The only way to bind or refresh an instance is to
 * construct a new one.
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
	public class PhoneCallDialogueFragment : IElravoObject, IElravoSubDialog, IElravoTemplate, IConnectable, IDialogueFragment, IPhoneCall
	{
		/// <summary>
		/// SubDialogBackDialogueFragment uses the same ClassId, and TemplateId equals
		/// PhoneCall.TemplateId.
		/// </summary>
		public const UInt16 ClassId = 0xffdf;
		public const UInt16 TemplateId = 0xba69;
		public PhoneCallDialogueFragment() // Default constructor
		{
			ObjectHandle = null;
		}
		public PhoneCallDialogueFragment(UInt32 aObjectId) // Work with existing object
		{
			ObjectHandle = Repository.GetObject(aObjectId);
			if (ObjectHandle == null)
			{
				throw new Exception("Object 0x" + aObjectId.ToString("X") + " could not be found.");
			}
			// Every constructor copies class data first and template data second.
			ObjectHandle.CopyClassDataToManaged(this);
			ObjectHandle.CopyTemplateDataToManaged(this);
		}
		public PhoneCallDialogueFragment(String aName) // Work with existing object
		{
			// Only ClassId is passed, and SubDialogBackDialogueFragment shares it, so this lookup
			// does not check TemplateId.
			ObjectHandle = Repository.GetObjectByName(PhoneCallDialogueFragment.ClassId, aName);
			if (ObjectHandle == null)
			{
				throw new Exception("Object " + aName + " could not be found.");
			}
			ObjectHandle.CopyClassDataToManaged(this);
			ObjectHandle.CopyTemplateDataToManaged(this);
		}
		public PhoneCallDialogueFragment(Reference aReference) // Work with existing object
		{
			// The converted handle is used without a null check.
			ObjectHandle = Convert.ReferenceToDataObject(aReference);
			ObjectHandle.CopyClassDataToManaged(this);
			ObjectHandle.CopyTemplateDataToManaged(this);
		}
		public PhoneCallDialogueFragment(Access.Base.Reference aReference) // Work with existing object
		{
			ObjectHandle = aReference.ToObject;
			ObjectHandle.CopyClassDataToManaged(this);
			ObjectHandle.CopyTemplateDataToManaged(this);
		}
		public PhoneCallDialogueFragment(IDataObject aObject) // Work with existing object
		{
			ObjectHandle = aObject;
			ObjectHandle.CopyClassDataToManaged(this);
			ObjectHandle.CopyTemplateDataToManaged(this);
		}
		public IDataObject ObjectHandle { get; private set; }
		/// <summary>
		/// Built through Convert.DataObjectToReference instead of reading ObjectHandle.Ref as the
		/// non-fragment structures do.
		/// </summary>
		public Reference Ref { get { return Convert.DataObjectToReference(ObjectHandle); } }
		public List<Connection> Connections { get; set; }
		public Access.Base.Reference Parent { get; set; }
		public Access.Base.Reference Speaker { get; set; }
		public string TechnicalName { get; set; }
		public string StageDirections { get; set; }
		public string Text { get; set; }
		public string MenuText { get; set; }
		public Access.Base.Byte4 Color { get; set; }

		/// <summary>
		/// These have the same names and types as PhoneCall's template properties, including the
		/// sbyte Emotion and VignetteType values.
		/// </summary>
		public Access.Base.ListReference Listeners { get; set; }
		public Access.Base.ListReference Vignettes { get; set; }
		public string GenericCharacterName { get; set; }
		public string VignetteName1 { get; set; }
		public string VignetteName2 { get; set; }
		public string VignetteName3 { get; set; }
		public sbyte Emotion { get; set; }
		public sbyte VignetteType1 { get; set; }
		public sbyte VignetteType2 { get; set; }
		public sbyte VignetteType3 { get; set; }
	} // PhoneCallDialogueFragment
} // CalveDor.Structures
