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
			get { return ObjectHandle.Ref; }
		}
		
		public List<Connection> Connections { get; set; }
		public Reference Parent { get; set; }
		public string Name { get; set; }
		public string TechnicalName { get; set; }
		public string Expression { get; set; }
		public Byte4 Color { get; set; }
		
		public void AttachTo( Native.Reference aReference )
		{
			ObjectHandle = Access.Interop.Convert.ReferenceToDataObject( aReference );
			ObjectHandle.CopyClassDataToManaged( this );
		}
		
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
			public Native.ScriptReference Expression;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
			public byte[] Color;
		}
		#endregion
	}
	
	[GenerateMemberIds]
	public class IncludedCharacters : IElravoObject, IElravoTemplate, IIncludedCharacters
	{
		public const ushort TemplateId = 47720;

		public static TemplateMemberId sActiveCharacters;
		public static TemplateMemberId sInactiveCharacters;
		
		public IncludedCharacters()
		{
			ObjectHandle = null;
		}
		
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
			public Native.ListReference ActiveCharacters;
			public Native.ListReference InactiveCharacters;
		}
		#endregion
	}
	
	public class IncludedCharactersFlowFragment : IElravoObject, IConnectable, IFlowFragment, IIncludedCharacters
	{
		public const ushort ClassId = 65521;
		public const ushort TemplateId = IncludedCharacters.TemplateId;
		
		public IncludedCharactersFlowFragment()
		{
			ObjectHandle = null;
		}
		
		public IncludedCharactersFlowFragment( uint aObjectId )
		{
			ObjectHandle = Repository.GetObject( aObjectId );
			if ( ObjectHandle == null )
			{
				throw new Exception( string.Format("Object 0x{0:X} could not be found.", aObjectId) );
			}

			ObjectHandle.CopyClassDataToManaged( this );
			ObjectHandle.CopyTemplateDataToManaged( this );
		}
		
		public IncludedCharactersFlowFragment( string aName )
		{
			ObjectHandle = Repository.GetObjectByName( IncludedCharactersFlowFragment.ClassId, aName );
			if ( ObjectHandle == null )
			{
				throw new Exception( string.Format("Object {0} could not be found.", aName) );
			}

			ObjectHandle.CopyClassDataToManaged( this );
			ObjectHandle.CopyTemplateDataToManaged( this );
		}
		
		public IncludedCharactersFlowFragment( Native.Reference aReference )
		{
			ObjectHandle = Access.Interop.Convert.ReferenceToDataObject( aReference );
			ObjectHandle.CopyClassDataToManaged( this );
			ObjectHandle.CopyTemplateDataToManaged( this );
		}
		
		public IncludedCharactersFlowFragment( Reference aReference )
		{
			ObjectHandle = aReference.ToObject;
			ObjectHandle.CopyClassDataToManaged( this );
			ObjectHandle.CopyTemplateDataToManaged( this );
		}
		
		public IncludedCharactersFlowFragment( IDataObject aObject )
		{
			ObjectHandle = aObject;
			ObjectHandle.CopyClassDataToManaged( this );
			ObjectHandle.CopyTemplateDataToManaged( this );
		}
		
		public IDataObject ObjectHandle
		{
			get;
			private set;
		}
		
		public Native.Reference Ref
		{
			get { return Access.Interop.Convert.DataObjectToReference( ObjectHandle ); }
		}
		
		public List<Connection> Connections { get; set; }
		public Reference Parent { get; set; }
		public ListReference Children { get; set; }
		public ListReference Attachments { get; set; }
		public Reference Image { get; set; }
		public string Name { get; set; }
		public string TechnicalName { get; set; }
		public string Description { get; set; }
		public Byte4 Color { get; set; }		
		public ListReference ActiveCharacters { get; set; }
		public ListReference InactiveCharacters { get; set; }
	}
	
	[GenerateMemberIds]
	public class Hub : IElravoObject, IConnectable, IHub
	{
		public const ushort ClassId = 65295;

		public static ClassMemberId sConnections;
		public static ClassMemberId sParent;
		public static ClassMemberId sName;
		public static ClassMemberId sTechnicalName;
		public static ClassMemberId sDescription;
		public static ClassMemberId sColor;
		
		public Hub()
		{
			ObjectHandle = null;
		}
		
		public Hub( uint aObjectId )
		{
			ObjectHandle = Repository.GetObject( aObjectId );
			if ( ObjectHandle == null )
			{
				throw new Exception( string.Format("Object 0x{0:X} could not be found.", aObjectId) );
			}
			
			ObjectHandle.CopyClassDataToManaged( this );
		}
		
		public Hub( string aName )
		{
			ObjectHandle = Repository.GetObjectByName( Hub.ClassId, aName );
			if ( ObjectHandle == null )
			{
				throw new Exception( string.Format("Object {0} could not be found.", aName) );
			}
			
			ObjectHandle.CopyClassDataToManaged( this );
		}
		
		public Hub( Native.Reference aReference )
		{
			ObjectHandle = Access.Interop.Convert.ReferenceToDataObject( aReference );
			ObjectHandle.CopyClassDataToManaged( this );
		}
		
		public Hub( Reference aReference )
		{
			ObjectHandle = aReference.ToObject;
			ObjectHandle.CopyClassDataToManaged( this );
		}
		
		public Hub( IDataObject aObject )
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
			get { return ObjectHandle.Ref; }
		}
		
		public List<Connection> Connections { get; set; }
		public Reference Parent { get; set; }
		public string Name { get; set; }
		public string TechnicalName { get; set; }
		public string Description { get; set; }
		public Byte4 Color { get; set; }
		
		public void AttachTo( Native.Reference aReference )
		{
			ObjectHandle = Access.Interop.Convert.ReferenceToDataObject( aReference );
			ObjectHandle.CopyClassDataToManaged( this );
		}
		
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
			public uint Description;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
			public byte[] Color;
		}
		#endregion
	}
	
	[GenerateMemberIds]
	public class Jump : IElravoObject, IJump
	{
		public const ushort ClassId = 65520;

		public static ClassMemberId sParent;
		public static ClassMemberId sConnection;
		public static ClassMemberId sName;
		public static ClassMemberId sTechnicalName;
		public static ClassMemberId sDescription;
		public static ClassMemberId sColor;
		
		public Jump()
		{
			ObjectHandle = null;
		}
		
		public Jump( uint aObjectId )
		{
			ObjectHandle = Repository.GetObject( aObjectId );
			if ( ObjectHandle == null )
			{
				throw new Exception( string.Format("Object 0x{0:X} could not be found.", aObjectId) );
			}
			
			ObjectHandle.CopyClassDataToManaged( this );
		}
		
		public Jump( string aName )
		{
			ObjectHandle = Repository.GetObjectByName( Jump.ClassId, aName );
			if ( ObjectHandle == null )
			{
				throw new Exception( string.Format("Object {0} could not be found.", aName) );
			}
			
			ObjectHandle.CopyClassDataToManaged( this );
		}
		
		public Jump( Native.Reference aReference )
		{
			ObjectHandle = Access.Interop.Convert.ReferenceToDataObject( aReference );
			ObjectHandle.CopyClassDataToManaged( this );
		}
		
		public Jump( Reference aReference )
		{
			ObjectHandle = aReference.ToObject;
			ObjectHandle.CopyClassDataToManaged( this );
		}
		
		public Jump( IDataObject aObject )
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
			get { return ObjectHandle.Ref; }
		}
		
		public Reference Parent { get; set; }
		public Reference Connection { get; set; }
		public string Name { get; set; }
		public string TechnicalName { get; set; }
		public string Description { get; set; }
		public Byte4 Color { get; set; }
		
		public void AttachTo( Native.Reference aReference )
		{
			ObjectHandle = Access.Interop.Convert.ReferenceToDataObject( aReference );
			ObjectHandle.CopyClassDataToManaged( this );
		}
		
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
			public Native.Reference Parent;
			public Native.Reference Connection;
			public uint Name;
			public uint TechnicalName;
			public uint Description;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
			public byte[] Color;
		}
		#endregion
	}
	
	[GenerateMemberIds]
	public class JumpToScene : IElravoObject, IElravoTemplate, IJumpToScene
	{
		public const ushort TemplateId = 47734;

		public static TemplateMemberId sTutorials;
		public static TemplateMemberId sFragmentName;
		public static TemplateMemberId sScene;
		
		public JumpToScene()
		{
			ObjectHandle = null;
		}
		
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
		
		public Native.Reference Ref
		{
			get { return ObjectHandle.Ref; }
		}
		
		public ListReference Tutorials { get; set; }
		public string FragmentName { get; set; }
		public sbyte Scene { get; set; }
		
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
			[MarshalAs(UnmanagedType.ByValArray, SizeConst=3)]
			byte[] _padt_ba76_0; //implicit struct padding
		}
		#endregion
	}


	public class JumpToSceneFlowFragment : IElravoObject, IConnectable, IFlowFragment, IJumpToScene
	{
		public const ushort ClassId = 65521;
		public const ushort TemplateId = JumpToScene.TemplateId;
		
		public JumpToSceneFlowFragment()
		{
			ObjectHandle = null;
		}
		
		public JumpToSceneFlowFragment( uint aObjectId )
		{
			ObjectHandle = Repository.GetObject( aObjectId );
			if ( ObjectHandle == null )
			{
				throw new Exception( string.Format("Object 0x{0:X} could not be found.", aObjectId) );
			}

			ObjectHandle.CopyClassDataToManaged( this );
			ObjectHandle.CopyTemplateDataToManaged( this );
		}
		
		public JumpToSceneFlowFragment( string aName )
		{
			ObjectHandle = Repository.GetObjectByName( JumpToSceneFlowFragment.ClassId, aName );
			if ( ObjectHandle == null )
			{
				throw new Exception( string.Format("Object {0} could not be found.", aName) );
			}

			ObjectHandle.CopyClassDataToManaged( this );
			ObjectHandle.CopyTemplateDataToManaged( this );
		}
		
		public JumpToSceneFlowFragment( Native.Reference aReference )
		{
			ObjectHandle = Access.Interop.Convert.ReferenceToDataObject( aReference );
			ObjectHandle.CopyClassDataToManaged( this );
			ObjectHandle.CopyTemplateDataToManaged( this );
		}
		
		public JumpToSceneFlowFragment( Reference aReference )
		{
			ObjectHandle = aReference.ToObject;
			ObjectHandle.CopyClassDataToManaged( this );
			ObjectHandle.CopyTemplateDataToManaged( this );
		}
		
		public JumpToSceneFlowFragment( IDataObject aObject )
		{
			ObjectHandle = aObject;
			ObjectHandle.CopyClassDataToManaged( this );
			ObjectHandle.CopyTemplateDataToManaged( this );
		}
		
		public IDataObject ObjectHandle
		{
			get;
			private set;
		}
		
		public Native.Reference Ref
		{
			get { return Access.Interop.Convert.DataObjectToReference( ObjectHandle ); }
		}
		
		public List<Connection> Connections { get; set; }
		public Reference Parent { get; set; }
		public ListReference Children { get; set; }
		public ListReference Attachments { get; set; }
		public Reference Image { get; set; }
		public string Name { get; set; }
		public string TechnicalName { get; set; }
		public string Description { get; set; }
		public Byte4 Color { get; set; }
		public ListReference Tutorials { get; set; }
		public string FragmentName { get; set; }
		public sbyte Scene { get; set; }
	}
	
	[GenerateMemberIds]
	public class KillAnim : IElravoObject, IKillAnim
	{
		public const ushort TemplateId = 47735;

		public static TemplateMemberId sListeners;
		public static TemplateMemberId sVignettes;
		public static TemplateMemberId sVignetteName1;
		public static TemplateMemberId sVignetteName2;
		public static TemplateMemberId sVignetteName3;
		public static TemplateMemberId sEmotion;
		public static TemplateMemberId sVignetteType1;
		public static TemplateMemberId sVignetteType2;
		public static TemplateMemberId sVignetteType3;
		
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
			public Native.ListReference Listeners;
			public Native.ListReference Vignettes;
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
