/*
 * Binds a managed Path to a repository object of class 0xff9a and copies its class data in and
 * out. Every constructor except the default one gets an IDataObject and hands this instance to
 * CopyClassDataToManaged. ReadFromRepository repeats that copy, and WriteToRepository passes the
 * properties to SetClassDataFromManaged on an Instance handle. ObjectHandle is the shared state,
 * changed only by the constructors and AttachTo. Besides its texts and color, it holds references
 * named Parent, StartZone and TargetZone.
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
	// The reference must have the constant name "ClassId" representing the value "0xff9a"
	// to generate a working class id.
	// </summary>
	[GenerateMemberIdsAttribute]
	public class Path : IElravoObject, IPath
	{
		public const UInt16 ClassId = 0xff9a;
		
		/// <summary>
		/// There is one id per property, sParent through sColor, nine in all. This class never
		/// assigns them.
		/// </summary>
		public static ClassMemberId sParent;
		public static ClassMemberId sStartZone;
		public static ClassMemberId sTargetZone;
		public static ClassMemberId sImage;
		public static ClassMemberId sName;
		public static ClassMemberId sTechnicalName;
		public static ClassMemberId sDescription;
		public static ClassMemberId sPoints;
		public static ClassMemberId sColor;

		public Path() // Default constructor
		{
			ObjectHandle = null;
		}
		public Path(UInt32 aObjectId) // Work with existing object
		{
			// "X" formats without padding, so id 4096 gives "Object 0x1000 could not be found."
			ObjectHandle = Repository.GetObject(aObjectId);
			if (ObjectHandle == null)
			{
				throw new Exception("Object 0x" + aObjectId.ToString("X") + " could not be found.");
			}
			// Uses the overload without BindingFlags, unlike Location, which passes Instance,
			// Public and NonPublic explicitly. Which members this overload covers is left to
			// Access.
			ObjectHandle.CopyClassDataToManaged(this);
		}
		public Path(String aName) // Work with existing object
		{
			// The name is looked up together with ClassId, and a null result throws with the name
			// in the message.
			ObjectHandle = Repository.GetObjectByName(Path.ClassId, aName);
			if (ObjectHandle == null)
			{
				throw new Exception("Object " + aName + " could not be found.");
			}
			ObjectHandle.CopyClassDataToManaged(this);
		}
		public Path(Reference aReference) // Work with existing object
		{
			// No null check follows the conversion, so a reference that resolves to nothing is not
			// reported with the not-found message.
			ObjectHandle = Convert.ReferenceToDataObject(aReference);
			ObjectHandle.CopyClassDataToManaged(this);
		}
		public Path(Access.Base.Reference aReference) // Work with existing object
		{
			ObjectHandle = aReference.ToObject;
			ObjectHandle.CopyClassDataToManaged(this);
		}
		public Path(IDataObject aObject) // Work with existing object
		{
			ObjectHandle = aObject;
			ObjectHandle.CopyClassDataToManaged(this);
		}
		public IDataObject ObjectHandle { get; private set; }
		/// <summary>
		/// Dereferences ObjectHandle, so it throws NullReferenceException while the Path is
		/// unbound.
		/// </summary>
		public Reference Ref { get { return ObjectHandle.Ref; } }

		
		public Access.Base.Reference Parent { get; set; }
		public Access.Base.Reference StartZone { get; set; }
		public Access.Base.Reference TargetZone { get; set; }
		public Access.Base.Reference Image { get; set; }
		public string Name { get; set; }
		public string TechnicalName { get; set; }
		public string Description { get; set; }
		public byte[] Points { get; set; }
		public Access.Base.Byte4 Color { get; set; }

		
		/// <summary>
		/// Rebinds to another object and copies from it straight away. Edits meant for the previous
		/// object are dropped with the old handle unless WriteToRepository ran first.
		/// </summary>
		public void AttachTo(Reference aReference) // Work with existing object
		{
			ObjectHandle = Convert.ReferenceToDataObject(aReference);
			ObjectHandle.CopyClassDataToManaged(this);
		}

		/// <summary>
		/// An unbound Path throws RepositoryException. A bound handle that is not an Instance
		/// throws ConstMemberException.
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
			instance.SetClassDataFromManaged(this);
		}
		public void ReadFromRepository()
		{
			if (ObjectHandle == null)
			{
				throw new RepositoryException("The object is not bound to the repository.");
			}
			ObjectHandle.CopyClassDataToManaged(this);
		}

		/// <summary>
		/// Packed sequentially: the four References come first in declared order, and the three
		/// uint text members follow with no padding between them.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct Layout
		{
			public Reference Parent;
			public Reference StartZone;
			public Reference TargetZone;
			public Reference Image;
			public UInt32 Name;
			public UInt32 TechnicalName;
			public UInt32 Description;
			public byte[] Points;
			[MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 4)]
			public byte[] Color;
		} // Layout
	} // Path
} // CalveDor.Structures
