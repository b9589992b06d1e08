/*
 * Mirrors an object's template data (listeners, vignettes, three named and typed vignette slots,
 * and an emotion) as managed properties that can be reloaded and saved. A constructor or AttachTo
 * binds a handle and loads the template data at once. ReadFromRepository loads it again, and
 * WriteToRepository pushes the managed values back. Both refuse an unbound object, and writing
 * also needs the handle to be an Instance. The nested Layout struct lists the same members in the
 * same order, packed without gaps.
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
	public class KillAnim : IElravoObject, IKillAnim
	{
		public const ushort TemplateId = 47735;

		/// <summary>
		/// One static id per mirrored property, named by putting 's' before the property name and
		/// kept in the same order as the properties and the Layout fields.
		/// </summary>
		public static TemplateMemberId sListeners;
		public static TemplateMemberId sVignettes;
		public static TemplateMemberId sVignetteName1;
		public static TemplateMemberId sVignetteName2;
		public static TemplateMemberId sVignetteName3;
		public static TemplateMemberId sEmotion;
		public static TemplateMemberId sVignetteType1;
		public static TemplateMemberId sVignetteType2;
		public static TemplateMemberId sVignetteType3;
		
		/// <summary>
		/// Creates an unbound object. Call AttachTo before reading, writing or using Ref, because
		/// Ref dereferences the handle directly.
		/// </summary>
		public KillAnim()
		{
			ObjectHandle = null;
		}
		
		public KillAnim( uint aObjectId )
		{
			ObjectHandle = Repository.GetObject( aObjectId );
			if ( ObjectHandle == null )
			{
				throw new Exception( string.Format("Object 0x{0:X} could not be found.", aObjectId) );
			}
			
			ObjectHandle.CopyTemplateDataToManaged( this );
		}

		public KillAnim( Native.Reference aReference )
		{
			ObjectHandle = Access.Interop.Convert.ReferenceToDataObject( aReference );
			ObjectHandle.CopyTemplateDataToManaged( this );
		}

		public KillAnim( Reference aReference )
		{
			ObjectHandle = aReference.ToObject;
			ObjectHandle.CopyTemplateDataToManaged( this );
		}
		
		public KillAnim( IDataObject aObject )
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
			// Unlike the fragment classes, reads Ref straight from the handle instead of
			// converting it.
			get { return ObjectHandle.Ref; }
		}
		
		public ListReference Listeners { get; set; }
		public ListReference Vignettes { get; set; }
		public string VignetteName1 { get; set; }
		public string VignetteName2 { get; set; }
		public string VignetteName3 { get; set; }
		public sbyte Emotion { get; set; }
		public sbyte VignetteType1 { get; set; }
		public sbyte VignetteType2 { get; set; }
		public sbyte VignetteType3 { get; set; }
		
		/// <summary>
		/// Replaces any earlier handle and loads the template data from the new one.
		/// </summary>
		public void AttachTo( Native.Reference aReference )
		{
			ObjectHandle = Access.Interop.Convert.ReferenceToDataObject( aReference );
			ObjectHandle.CopyTemplateDataToManaged( this );
		}
		
		public void WriteToRepository()
		{
			if ( ObjectHandle == null )
			{
				throw new RepositoryException( "The object is not bound to the repository." );
			}
			// A handle that is not an Instance is refused, so such objects can be read but never
			// written.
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
		
		/// <summary>
		/// Pack = 1 places the fields one after another with no padding between them.
		/// </summary>
		[StructLayout( LayoutKind.Sequential, Pack = 1 )]
		public struct Layout
		{
			public Native.ListReference Listeners;
			public Native.ListReference Vignettes;
			/// <summary>
			/// The three name members are held as uint values in the native record, not as text.
			/// </summary>
			public uint VignetteName1;
			public uint VignetteName2;
			public uint VignetteName3;
			public sbyte Emotion;
			public sbyte VignetteType1;
			public sbyte VignetteType2;
			public sbyte VignetteType3;
		}
		#endregion
	}
	#endregion
}
