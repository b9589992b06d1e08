/*
 * Maps the template members of a jump-to-scene object, a tutorials list, a fragment name and a
 * one-byte scene value, to managed properties and back. Every path that reads data (the
 * constructors, AttachTo and ReadFromRepository) copies template data only. WriteToRepository sets
 * template data when the handle is an Instance. There is no ClassId and no name constructor.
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
	public class JumpToScene : IElravoObject, IElravoTemplate, IJumpToScene
	{
		/// <summary>
		/// Template-mapped: objects are identified by this TemplateId rather than a ClassId.
		/// </summary>
		public const ushort TemplateId = 47734;

		public static TemplateMemberId sTutorials;
		public static TemplateMemberId sFragmentName;
		public static TemplateMemberId sScene;
		
		public JumpToScene()
		{
			ObjectHandle = null;
		}
		
		/// <summary>
		/// Throws when the id finds no object; the other constructors skip that check.
		/// </summary>
		public JumpToScene( uint aObjectId )
		{
			ObjectHandle = Repository.GetObject( aObjectId );
			if ( ObjectHandle == null )
			{
				throw new Exception( string.Format("Object 0x{0:X} could not be found.", aObjectId) );
			}
			
			ObjectHandle.CopyTemplateDataToManaged( this );
		}

		public JumpToScene( Native.Reference aReference )
		{
			ObjectHandle = Access.Interop.Convert.ReferenceToDataObject( aReference );
			ObjectHandle.CopyTemplateDataToManaged( this );
		}

		public JumpToScene( Reference aReference )
		{
			ObjectHandle = aReference.ToObject;
			ObjectHandle.CopyTemplateDataToManaged( this );
		}
		
		public JumpToScene( IDataObject aObject )
		{
			ObjectHandle = aObject;
			ObjectHandle.CopyTemplateDataToManaged( this );
		}
		
		public IDataObject ObjectHandle
		{
			get;
			private set;
		}
		
		/// <summary>
		/// Reads ObjectHandle.Ref directly, so it throws a NullReferenceException when the wrapper
		/// is unbound.
		/// </summary>
		public Native.Reference Ref
		{
			get { return ObjectHandle.Ref; }
		}
		
		public ListReference Tutorials { get; set; }
		public string FragmentName { get; set; }
		public sbyte Scene { get; set; }
		
		/// <summary>
		/// Rebinds to another object and reloads the three template members from it.
		/// </summary>
		public void AttachTo( Native.Reference aReference )
		{
			ObjectHandle = Access.Interop.Convert.ReferenceToDataObject( aReference );
			ObjectHandle.CopyTemplateDataToManaged( this );
		}
		
		/// <summary>
		/// Throws RepositoryException when unbound and ConstMemberException for a non-Instance
		/// handle; otherwise sets template data from the properties.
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
	
			lInstance.SetTemplateDataFromManaged( this );
		}
		
		public void ReadFromRepository()
		{
			if ( ObjectHandle == null )
			{
				throw new RepositoryException( "The object is not bound to the repository." );
			}
			ObjectHandle.CopyTemplateDataToManaged( this );
		}
		
		#region Native structure
		
		[StructLayout( LayoutKind.Sequential, Pack = 1 )]
		public struct Layout
		{
			public Native.ListReference Tutorials;
			public uint FragmentName;
			public sbyte Scene;
			/// <summary>
			/// Pack = 1 adds no automatic padding, so the three bytes after the one-byte Scene are
			/// declared, making FragmentName, Scene and padding take 4 + 1 + 3 = 8 bytes.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=3)]
			byte[] _padt_ba76_0; //implicit struct padding
		}
		#endregion
	}
	#endregion
}
