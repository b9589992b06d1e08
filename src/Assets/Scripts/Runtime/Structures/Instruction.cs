/*
 * Maps an instruction object of class 65292, whose Expression holds a script, to managed
 * properties and back. Constructors and AttachTo bind ObjectHandle and copy class data in.
 * ReadFromRepository refreshes from the bound object. WriteToRepository stores the properties, but
 * only for an Instance handle. Layout shows the packed order of the six members, with Expression
 * held as a script reference rather than a string slot.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Access;
using Access.Base;
using Access.Draft;
using Access.Interop;
using Native = Access.Interop.Native;

namespace CalveDor.Structures
{	
	#region ElravoObjects
	
	[GenerateMemberIds]
	public class Instruction : IElravoObject, IConnectable, IInstruction
	{
		public const ushort ClassId = 65292;

		/// <summary>
		/// One s-prefixed static per property, in the same order as the properties and Layout
		/// fields; none is assigned in this class.
		/// </summary>
		public static ClassMemberId sConnections;
		public static ClassMemberId sParent;
		public static ClassMemberId sName;
		public static ClassMemberId sTechnicalName;
		public static ClassMemberId sExpression;
		public static ClassMemberId sColor;
		
		public Instruction()
		{
			ObjectHandle = null;
		}
		
		/// <summary>
		/// Throws with the hex id when no object exists for it, before any data is copied.
		/// </summary>
		public Instruction( uint aObjectId )
		{
			ObjectHandle = Repository.GetObject( aObjectId );
			if ( ObjectHandle == null )
			{
				throw new Exception( string.Format("Object 0x{0:X} could not be found.", aObjectId) );
			}
			
			ObjectHandle.CopyClassDataToManaged( this );
		}
		
		public Instruction( string aName )
		{
			// Lookup uses Instruction.ClassId; no template is involved for this type.
			ObjectHandle = Repository.GetObjectByName( Instruction.ClassId, aName );
			if ( ObjectHandle == null )
			{
				throw new Exception( string.Format("Object {0} could not be found.", aName) );
			}
			
			ObjectHandle.CopyClassDataToManaged( this );
		}
		
		public Instruction( Native.Reference aReference )
		{
			ObjectHandle = Access.Interop.Convert.ReferenceToDataObject( aReference );
			ObjectHandle.CopyClassDataToManaged( this );
		}
		
		public Instruction( Reference aReference )
		{
			ObjectHandle = aReference.ToObject;
			ObjectHandle.CopyClassDataToManaged( this );
		}
		
		public Instruction( IDataObject aObject )
		{
			ObjectHandle = aObject;
			ObjectHandle.CopyClassDataToManaged( this );
		}
		
		public IDataObject ObjectHandle
		{
			get;
			private set;
		}
		
		public Native.Reference Ref
		{
			// Read from the handle directly, so it throws a NullReferenceException on an unbound
			// Instruction.
			get { return ObjectHandle.Ref; }
		}
		
		public List<Connection> Connections { get; set; }
		public Reference Parent { get; set; }
		public string Name { get; set; }
		public string TechnicalName { get; set; }
		public string Expression { get; set; }
		public Byte4 Color { get; set; }
		
		/// <summary>
		/// Replaces the bound object and reloads all six properties from it.
		/// </summary>
		public void AttachTo( Native.Reference aReference )
		{
			ObjectHandle = Access.Interop.Convert.ReferenceToDataObject( aReference );
			ObjectHandle.CopyClassDataToManaged( this );
		}
		
		/// <summary>
		/// Writes nothing and throws if unbound or if the handle is not an Instance; the check
		/// order means an unbound wrapper always reports RepositoryException first.
		/// </summary>
		public void WriteToRepository()
		{
			if ( ObjectHandle == null )
			{
				throw new RepositoryException( "The object is not bound to the repository." );
			}
			Instance lInstance = ObjectHandle as Instance;
			if ( lInstance == null )
			{
				throw new ConstMemberException();
			}
	
			lInstance.SetClassDataFromManaged( this );
		}
		
		/// <summary>
		/// Reloads the properties from the bound object, losing any unsaved edits.
		/// </summary>
		public void ReadFromRepository()
		{
			if ( ObjectHandle == null )
			{
				throw new RepositoryException( "The object is not bound to the repository." );
			}
			ObjectHandle.CopyClassDataToManaged( this );
		}
		
		#region Native structure
		
		[StructLayout( LayoutKind.Sequential, Pack = 1 )]
		public struct Layout
		{
			public Native.ListReference Connections;
			public Native.Reference Parent;
			public uint Name;
			public uint TechnicalName;
			/// <summary>
			/// Expression is the one member stored as Native.ScriptReference instead of a uint slot
			/// like Name and TechnicalName.
			/// </summary>
			public Native.ScriptReference Expression;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
			public byte[] Color;
		}
		#endregion
	}
	#endregion
}
