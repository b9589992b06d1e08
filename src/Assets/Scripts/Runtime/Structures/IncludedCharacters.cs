/*
 * Maps the template members of an included-characters object, the active and inactive character
 * lists, to managed properties. Data flows in through the constructors, AttachTo and
 * ReadFromRepository, which all copy template data only. Data flows back out through
 * WriteToRepository, which requires the handle to be an Instance. There is no ClassId and no
 * constructor taking a name, so objects are reached only by id, reference or data object.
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
	public class IncludedCharacters : IElravoObject, IElravoTemplate, IIncludedCharacters
	{
		/// <summary>
		/// IncludedCharactersFlowFragment reuses this value as its own TemplateId, so changing it
		/// changes both types.
		/// </summary>
		public const ushort TemplateId = 47720;

		public static TemplateMemberId sActiveCharacters;
		public static TemplateMemberId sInactiveCharacters;
		
		public IncludedCharacters()
		{
			ObjectHandle = null;
		}
		
		/// <summary>
		/// Throws when the id resolves to nothing; the reference and object constructors have no
		/// such check.
		/// </summary>
		public IncludedCharacters( uint aObjectId )
		{
			ObjectHandle = Repository.GetObject( aObjectId );
			if ( ObjectHandle == null )
			{
				throw new Exception( string.Format("Object 0x{0:X} could not be found.", aObjectId) );
			}
			
			ObjectHandle.CopyTemplateDataToManaged( this );
		}
		
		public IncludedCharacters( Native.Reference aReference )
		{
			ObjectHandle = Access.Interop.Convert.ReferenceToDataObject( aReference );
			ObjectHandle.CopyTemplateDataToManaged( this );
		}
		
		public IncludedCharacters( Reference aReference )
		{
			ObjectHandle = aReference.ToObject;
			ObjectHandle.CopyTemplateDataToManaged( this );
		}
		
		public IncludedCharacters( IDataObject aObject )
		{
			ObjectHandle = aObject;
			ObjectHandle.CopyTemplateDataToManaged( this );
		}
		
		public IDataObject ObjectHandle
		{
			get;
			private set;
		}
		
		public Native.Reference Ref
		{
			get { return ObjectHandle.Ref; }
		}
		
		public ListReference ActiveCharacters { get; set; }
		public ListReference InactiveCharacters { get; set; }
		
		/// <summary>
		/// Rebinds to another object and replaces both lists with that object's template data.
		/// </summary>
		public void AttachTo( Native.Reference aReference )
		{
			ObjectHandle = Access.Interop.Convert.ReferenceToDataObject( aReference );
			ObjectHandle.CopyTemplateDataToManaged( this );
		}
		
		/// <summary>
		/// Throws RepositoryException when unbound and ConstMemberException when the handle is not
		/// an Instance; otherwise template data is set from the properties.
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
		
		/// <summary>
		/// Discards local changes to both lists by re-copying them from the bound object.
		/// </summary>
		public void ReadFromRepository()
		{
			if ( ObjectHandle == null )
			{
				throw new RepositoryException( "The object is not bound to the repository." );
			}
			ObjectHandle.CopyTemplateDataToManaged( this );
		}
		
		#region Native structure
		
		/// <summary>
		/// Two list references laid out back to back with Pack = 1, in the same order as the
		/// properties.
		/// </summary>
		[StructLayout( LayoutKind.Sequential, Pack = 1 )]
		public struct Layout
		{
			public Native.ListReference ActiveCharacters;
			public Native.ListReference InactiveCharacters;
		}
		#endregion
	}
	#endregion
}
