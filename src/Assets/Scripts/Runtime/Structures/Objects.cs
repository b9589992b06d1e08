/*
 * Exposes one repository object's template data, a list of links and two strings, as managed
 * properties. A constructor or AttachTo binds ObjectHandle and copies the data in.
 * WriteToRepository pushes edited properties back and ReadFromRepository reloads them. Layout
 * holds the same three members in native order, each string as a uint.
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
	public class Objects : IElravoObject, IObjects
	{
		public const ushort TemplateId = 47718;
		/// <summary>
		/// With Sequential layout and Pack = 1 the fields sit back to back in this order, so their
		/// order fixes their offsets.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct Layout
		{
			public Access.Interop.Native.ListReference Links;
			public uint NameOverride;
			public uint Notes;
		}
		
		/// <summary>
		/// Unbound: until AttachTo runs, Ref throws a NullReferenceException and the repository
		/// methods throw RepositoryException.
		/// </summary>
		public Objects()
		{
			ObjectHandle = null;
		}
		
		/// <summary>
		/// A missing object throws, with the id in hex: 47 becomes "Object 0x2F could not be
		/// found."
		/// </summary>
		public Objects(uint aObjectId)
		{
			ObjectHandle = Repository.GetObject(aObjectId);
			if(ObjectHandle == null)
				throw new Exception($"Object 0x{aObjectId:X} could not be found.");
			ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}
		
		public Objects(Access.Interop.Native.Reference aReference)
		{
			ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
			ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}
		
		public Objects(Access.Base.Reference aReference)
		{
			ObjectHandle = aReference.ToObject;
			ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}
		
		public Objects(Access.Base.IDataObject aObject)
		{
			ObjectHandle = aObject;
			ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}
		
		public Access.Base.IDataObject ObjectHandle { get; private set; }

		public Access.Interop.Native.Reference Ref { get { return ObjectHandle.Ref; } }

		public Access.Base.ListReference Links { get; set; }
		public string NameOverride { get; set; }
		public string Notes { get; set; }

		public static TemplateMemberId sLinks;
		public static TemplateMemberId sNameOverride;
		public static TemplateMemberId sNotes;

		/// <summary>
		/// Rebinds and copies Links, NameOverride and Notes from the new object, so unsaved edits
		/// are lost.
		/// </summary>
		public void AttachTo(Access.Interop.Native.Reference aReference)
		{
			ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
			ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		/// <summary>
		/// Writes only through an Instance handle: a null handle throws RepositoryException and any
		/// other handle throws ConstMemberException.
		/// </summary>
		public void WriteToRepository()
		{
			if(ObjectHandle == null) throw new RepositoryException("The object is not bound to the repository.");
			if(!(ObjectHandle is Instance)) throw new ConstMemberException();
			(ObjectHandle as Instance).SetTemplateDataFromManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}
		public void ReadFromRepository()
		{
			if(ObjectHandle == null) throw new RepositoryException("The object is not bound to the repository.");
			ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}
	}
}
