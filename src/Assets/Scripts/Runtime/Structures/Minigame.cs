/*
 * Binds one repository object and mirrors its template data in managed properties. Binding happens
 * in a constructor or in AttachTo, each of which sets ObjectHandle and then copies the template
 * data in. After that, WriteToRepository and ReadFromRepository move the values back and forth.
 * Layout gives the native shape of the same members in matching order, with uint fields where the
 * properties are strings.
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
	public class Minigame : IElravoObject, IElravoTemplate, IMinigame
	{
		public const ushort TemplateId = 21925;
		/// <summary>
		/// Field order here is the memory order, because the layout is Sequential, and Pack = 1
		/// allows no automatic gaps between fields.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct Layout
		{
			public Access.Interop.Native.ListReference InputObjects;
			public Access.Interop.Native.ListReference OutputObjects;
			public Access.Interop.Native.ListReference References;
			public uint FragmentName;
			public uint MinigameDescription;
			public uint Notes;
			public uint ToDoDetails;
			public uint ToDoDetailsOverride;
			public uint ToDoSummary;
			public uint ToDoSummaryOverride;
			public uint WallID;
			public sbyte MinigameType;
			public sbyte Side;
			/// <summary>
			/// Pads MinigameType and Side, two one-byte fields, out to four bytes.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
			private byte[] _padt_55a5_0;
		}
		
		/// <summary>
		/// Constructs an unbound wrapper: until AttachTo binds it, Ref throws a
		/// NullReferenceException and both repository methods throw RepositoryException.
		/// </summary>
		public Minigame()
		{
			ObjectHandle = null;
		}
		
		/// <summary>
		/// Throws when the repository has no object for the id, and the message prints the id in
		/// hex, so 4096 reads "Object 0x1000 could not be found."
		/// </summary>
		public Minigame(uint aObjectId)
		{
			ObjectHandle = Repository.GetObject(aObjectId);
			if(ObjectHandle == null)
				throw new Exception($"Object 0x{aObjectId:X} could not be found.");
			ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}
		
		public Minigame(Access.Interop.Native.Reference aReference)
		{
			ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
			ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}
		
		public Minigame(Access.Base.Reference aReference)
		{
			ObjectHandle = aReference.ToObject;
			ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}
		
		public Minigame(Access.Base.IDataObject aObject)
		{
			ObjectHandle = aObject;
			ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}
		
		public Access.Base.IDataObject ObjectHandle { get; private set; }

		public Access.Interop.Native.Reference Ref { get { return ObjectHandle.Ref; } }

		public Access.Base.ListReference InputObjects { get; set; }
		public Access.Base.ListReference OutputObjects { get; set; }
		public Access.Base.ListReference References { get; set; }
		public string FragmentName { get; set; }
		public string MinigameDescription { get; set; }
		public string Notes { get; set; }
		public string ToDoDetails { get; set; }
		public string ToDoDetailsOverride { get; set; }
		public string ToDoSummary { get; set; }
		public string ToDoSummaryOverride { get; set; }
		public string WallID { get; set; }
		public sbyte MinigameType { get; set; }
		public sbyte Side { get; set; }

		/// <summary>
		/// Holds one TemplateMemberId per property, named with an s prefix and kept in the Layout
		/// order.
		/// </summary>
		public static TemplateMemberId sInputObjects;
		public static TemplateMemberId sOutputObjects;
		public static TemplateMemberId sReferences;
		public static TemplateMemberId sFragmentName;
		public static TemplateMemberId sMinigameDescription;
		public static TemplateMemberId sNotes;
		public static TemplateMemberId sToDoDetails;
		public static TemplateMemberId sToDoDetailsOverride;
		public static TemplateMemberId sToDoSummary;
		public static TemplateMemberId sToDoSummaryOverride;
		public static TemplateMemberId sWallID;
		public static TemplateMemberId sMinigameType;
		public static TemplateMemberId sSide;

		/// <summary>
		/// Switches the binding to another object and copies its values over the properties, so
		/// unsaved changes made against the earlier object are dropped.
		/// </summary>
		public void AttachTo(Access.Interop.Native.Reference aReference)
		{
			ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
			ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		/// <summary>
		/// Writing requires a handle, and one of type Instance. The first check raises
		/// RepositoryException, the second ConstMemberException, and only after both pass are the
		/// properties copied out.
		/// </summary>
		public void WriteToRepository()
		{
			if(ObjectHandle == null) throw new RepositoryException("The object is not bound to the repository.");
			if(!(ObjectHandle is Instance)) throw new ConstMemberException();
			(ObjectHandle as Instance).SetTemplateDataFromManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}
		/// <summary>
		/// Only checks that a handle exists, so a handle that WriteToRepository refuses can still
		/// be read.
		/// </summary>
		public void ReadFromRepository()
		{
			if(ObjectHandle == null) throw new RepositoryException("The object is not bound to the repository.");
			ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}
	}
}
