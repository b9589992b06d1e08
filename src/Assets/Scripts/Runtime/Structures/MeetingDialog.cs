/*
 * Wraps one repository object and exposes its template data as managed properties. Each binding
 * constructor, and AttachTo, sets ObjectHandle and then copies the template data into this
 * instance. Callers then edit the properties and call WriteToRepository to push them back, or
 * ReadFromRepository to copy the stored values in again. The nested Layout struct lists the same
 * members in native form, with a uint wherever the managed class has a string.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Access;
using Access.Base;
using Access.Interop;
using Access.Interop.Native;
using Access.Draft;

namespace CalveDor.Structures
{
	[GenerateMemberIds]
	public class MeetingDialog : IElravoDialog, IElravoObject, IElravoTemplate, IMeetingDialog
	{
		public const ushort TemplateId = 47731;
		/// <summary>
		/// Sequential layout with Pack = 1 puts the fields at consecutive offsets in declaration
		/// order, with no implicit gaps, so inserting, removing or reordering a field shifts every
		/// field after it.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct Layout
		{
			public Access.Interop.Native.ListReference Backgrounds;
			public Access.Interop.Native.ListReference References;
			public Access.Interop.Native.Reference TodoReference;
			public uint FragmentName;
			public uint Notes;
			public uint ToDoDetails;
			public uint ToDoDetailsOverride;
			public uint TodoSuffix;
			public uint ToDoSummary;
			public uint ToDoSummaryOverride;
			public uint WallID;
			public sbyte DialogType;
			public sbyte Side;
			/// <summary>
			/// DialogType and Side are one byte each, and these two bytes round that tail up to
			/// four, a gap that Pack = 1 never inserts by itself.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
			private byte[] _padt_ba73_0;
		}
		
		public MeetingDialog()
		{
			ObjectHandle = null;
		}
		
		public MeetingDialog(uint aObjectId)
		{
			ObjectHandle = Repository.GetObject(aObjectId);
			if(ObjectHandle == null)
				throw new Exception($"Object 0x{aObjectId:X} could not be found.");
			ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}
		
		public MeetingDialog(Access.Interop.Native.Reference aReference)
		{
			ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
			ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}
		
		public MeetingDialog(Access.Base.Reference aReference)
		{
			ObjectHandle = aReference.ToObject;
			ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}
		
		public MeetingDialog(Access.Base.IDataObject aObject)
		{
			ObjectHandle = aObject;
			ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}
		
		public Access.Base.IDataObject ObjectHandle { get; private set; }

		public Access.Interop.Native.Reference Ref { get { return ObjectHandle.Ref; } }

		public Access.Base.ListReference Backgrounds { get; set; }
		public Access.Base.ListReference References { get; set; }
		public Access.Base.Reference TodoReference { get; set; }
		public string FragmentName { get; set; }
		public string Notes { get; set; }
		public string ToDoDetails { get; set; }
		public string ToDoDetailsOverride { get; set; }
		public string TodoSuffix { get; set; }
		public string ToDoSummary { get; set; }
		public string ToDoSummaryOverride { get; set; }
		public string WallID { get; set; }
		public sbyte DialogType { get; set; }
		public sbyte Side { get; set; }

		/// <summary>
		/// One static member id per template property, with an s prefix and in the same order as
		/// Layout and the property list.
		/// </summary>
		public static TemplateMemberId sBackgrounds;
		public static TemplateMemberId sReferences;
		public static TemplateMemberId sTodoReference;
		public static TemplateMemberId sFragmentName;
		public static TemplateMemberId sNotes;
		public static TemplateMemberId sToDoDetails;
		public static TemplateMemberId sToDoDetailsOverride;
		public static TemplateMemberId sTodoSuffix;
		public static TemplateMemberId sToDoSummary;
		public static TemplateMemberId sToDoSummaryOverride;
		public static TemplateMemberId sWallID;
		public static TemplateMemberId sDialogType;
		public static TemplateMemberId sSide;

		/// <summary>
		/// Rebinds to another object and copies its template data over the current property values,
		/// so edits not yet written to the old object are lost.
		/// </summary>
		public void AttachTo(Access.Interop.Native.Reference aReference)
		{
			ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
			ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		/// <summary>
		/// Needs a bound handle that is an Instance: an unbound wrapper throws RepositoryException,
		/// and any other IDataObject throws ConstMemberException before anything is written.
		/// </summary>
		public void WriteToRepository()
		{
			if(ObjectHandle == null) throw new RepositoryException("The object is not bound to the repository.");
			if(!(ObjectHandle is Instance)) throw new ConstMemberException();
			(ObjectHandle as Instance).SetTemplateDataFromManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}
		/// <summary>
		/// Makes the same null check as WriteToRepository but accepts any handle kind, so it still
		/// refreshes the properties where writing is refused.
		/// </summary>
		public void ReadFromRepository()
		{
			if(ObjectHandle == null) throw new RepositoryException("The object is not bound to the repository.");
			ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}
	}
}
