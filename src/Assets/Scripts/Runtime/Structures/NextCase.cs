/*
 * Mirrors the template data of one repository object in managed properties and writes edits back.
 * ObjectHandle is set by a constructor or by AttachTo, which copy the template data in straight
 * away. WriteToRepository sends the properties back and ReadFromRepository reloads them. Layout is
 * the native counterpart of the same members, with a uint where the managed side has a string.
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
	public class NextCase : IElravoObject, IElravoTemplate, INextCase
	{
		public const ushort TemplateId = 47737;
		/// <summary>
		/// Sequential with Pack = 1: offsets follow declaration order exactly, with no padding
		/// added between fields.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct Layout
		{
			public Access.Interop.Native.ListReference Tutorials;
			public uint FragmentName;
			public uint ToDoDetails;
			public uint ToDoDetailsOverride;
			public uint ToDoSummary;
			public uint ToDoSummaryOverride;
			public uint WallID;
			public sbyte Side;
			/// <summary>
			/// Side is the only one-byte field, so three bytes follow it to make a four-byte tail.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
			private byte[] _padt_ba79_0;
		}
		
		/// <summary>
		/// Unbound until AttachTo runs; until then Ref throws a NullReferenceException and the
		/// repository methods throw RepositoryException.
		/// </summary>
		public NextCase()
		{
			ObjectHandle = null;
		}
		
		/// <summary>
		/// An id with no object throws; with id 10 the message is "Object 0xA could not be found."
		/// </summary>
		public NextCase(uint aObjectId)
		{
			ObjectHandle = Repository.GetObject(aObjectId);
			if(ObjectHandle == null)
				throw new Exception($"Object 0x{aObjectId:X} could not be found.");
			ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}
		
		public NextCase(Access.Interop.Native.Reference aReference)
		{
			ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
			ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}
		
		public NextCase(Access.Base.Reference aReference)
		{
			ObjectHandle = aReference.ToObject;
			ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}
		
		public NextCase(Access.Base.IDataObject aObject)
		{
			ObjectHandle = aObject;
			ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}
		
		public Access.Base.IDataObject ObjectHandle { get; private set; }

		public Access.Interop.Native.Reference Ref { get { return ObjectHandle.Ref; } }

		public Access.Base.ListReference Tutorials { get; set; }
		public string FragmentName { get; set; }
		public string ToDoDetails { get; set; }
		public string ToDoDetailsOverride { get; set; }
		public string ToDoSummary { get; set; }
		public string ToDoSummaryOverride { get; set; }
		public string WallID { get; set; }
		public sbyte Side { get; set; }

		/// <summary>
		/// One static id per property, prefixed with s and listed in Layout order.
		/// </summary>
		public static TemplateMemberId sTutorials;
		public static TemplateMemberId sFragmentName;
		public static TemplateMemberId sToDoDetails;
		public static TemplateMemberId sToDoDetailsOverride;
		public static TemplateMemberId sToDoSummary;
		public static TemplateMemberId sToDoSummaryOverride;
		public static TemplateMemberId sWallID;
		public static TemplateMemberId sSide;

		/// <summary>
		/// Rebinding replaces the property values with those of the new object, losing any edits
		/// not yet written.
		/// </summary>
		public void AttachTo(Access.Interop.Native.Reference aReference)
		{
			ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
			ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		/// <summary>
		/// Only an Instance handle accepts writes: a null handle throws RepositoryException and any
		/// other IDataObject throws ConstMemberException.
		/// </summary>
		public void WriteToRepository()
		{
			if(ObjectHandle == null) throw new RepositoryException("The object is not bound to the repository.");
			if(!(ObjectHandle is Instance)) throw new ConstMemberException();
			(ObjectHandle as Instance).SetTemplateDataFromManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}
		/// <summary>
		/// Needs only a bound handle, of any kind.
		/// </summary>
		public void ReadFromRepository()
		{
			if(ObjectHandle == null) throw new RepositoryException("The object is not bound to the repository.");
			ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}
	}
}
