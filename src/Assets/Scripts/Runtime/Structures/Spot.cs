/*
 * Binds a managed Spot to a repository object of class 0xff59 and moves its class data both ways.
 * Every constructor except the default one gets an IDataObject and hands this instance to
 * CopyClassDataToManaged. ReadFromRepository repeats that copy, and WriteToRepository passes the
 * properties to SetClassDataFromManaged on an Instance handle. ObjectHandle is the shared state,
 * set only by the constructors and AttachTo. Its members place it with a parent reference and a
 * position given as two floats.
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
	// The reference must have the constant name "ClassId" representing the value "0xff59"
	// to generate a working class id.
	// </summary>
	[GenerateMemberIdsAttribute]
	public class Spot : IElravoObject, ISpot
	{
		public const UInt16 ClassId = 0xff59;
		
		/// <summary>
		/// There are eight ids, one per property from sParent to sPositionY. Nothing in this class
		/// assigns them.
		/// </summary>
		public static ClassMemberId sParent;
		public static ClassMemberId sImage;
		public static ClassMemberId sName;
		public static ClassMemberId sTechnicalName;
		public static ClassMemberId sDescription;
		public static ClassMemberId sColor;
		public static ClassMemberId sPositionX;
		public static ClassMemberId sPositionY;

		public Spot() // Default constructor
		{
			ObjectHandle = null;
		}
		public Spot(UInt32 aObjectId) // Work with existing object
		{
			ObjectHandle = Repository.GetObject(aObjectId);
			if (ObjectHandle == null)
			{
				// Id 10 gives "Object 0xA could not be found."
				throw new Exception("Object 0x" + aObjectId.ToString("X") + " could not be found.");
			}
			ObjectHandle.CopyClassDataToManaged(this);
		}
		public Spot(String aName) // Work with existing object
		{
			// The name is looked up with Spot.ClassId, and a null result throws with the name in
			// the message.
			ObjectHandle = Repository.GetObjectByName(Spot.ClassId, aName);
			if (ObjectHandle == null)
			{
				throw new Exception("Object " + aName + " could not be found.");
			}
			ObjectHandle.CopyClassDataToManaged(this);
		}
		public Spot(Reference aReference) // Work with existing object
		{
			// No null check follows the conversion, unlike the id and name constructors.
			ObjectHandle = Convert.ReferenceToDataObject(aReference);
			ObjectHandle.CopyClassDataToManaged(this);
		}
		public Spot(Access.Base.Reference aReference) // Work with existing object
		{
			ObjectHandle = aReference.ToObject;
			ObjectHandle.CopyClassDataToManaged(this);
		}
		public Spot(IDataObject aObject) // Work with existing object
		{
			ObjectHandle = aObject;
			ObjectHandle.CopyClassDataToManaged(this);
		}
		public IDataObject ObjectHandle { get; private set; }
		/// <summary>
		/// Reads through ObjectHandle, so it throws NullReferenceException while the Spot is
		/// unbound.
		/// </summary>
		public Reference Ref { get { return ObjectHandle.Ref; } }

		
		public Access.Base.Reference Parent { get; set; }
		public Access.Base.Reference Image { get; set; }
		public string Name { get; set; }
		public string TechnicalName { get; set; }
		public string Description { get; set; }
		public Access.Base.Byte4 Color { get; set; }
		/// <summary>
		/// PositionX and PositionY are plain floats, and nothing here checks their range.
		/// </summary>
		public float PositionX { get; set; }
		public float PositionY { get; set; }

		
		/// <summary>
		/// Replaces the handle and re-reads from the new object. Unwritten edits never reach the
		/// old one.
		/// </summary>
		public void AttachTo(Reference aReference) // Work with existing object
		{
			ObjectHandle = Convert.ReferenceToDataObject(aReference);
			ObjectHandle.CopyClassDataToManaged(this);
		}

		/// <summary>
		/// An unbound Spot throws RepositoryException, and a handle that is not an Instance throws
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
		/// Color's four inline bytes come before the floats, so PositionX starts 4 bytes after
		/// Color and PositionY 4 bytes after PositionX. Moving Color shifts both.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct Layout
		{
			public Reference Parent;
			public Reference Image;
			public UInt32 Name;
			public UInt32 TechnicalName;
			public UInt32 Description;
			[MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 4)]
			public byte[] Color;
			public float PositionX;
			public float PositionY;
		} // Layout
	} // Spot
} // CalveDor.Structures
