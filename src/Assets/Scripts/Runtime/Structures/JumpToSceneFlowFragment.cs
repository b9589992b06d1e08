/*
 * Wraps one repository object as a flow fragment that carries a scene jump, and exposes its data
 * as plain managed properties. Each binding constructor resolves or receives an IDataObject
 * handle, then runs the class-data copy before the template-data copy. The properties are loaded
 * only during construction. No member here reloads them or writes them back.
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
	
	public class JumpToSceneFlowFragment : IElravoObject, IConnectable, IFlowFragment, IJumpToScene
	{
		/// <summary>
		/// Used as the class filter when the name constructor searches the repository.
		/// </summary>
		public const ushort ClassId = 65521;
		/// <summary>
		/// Taken from JumpToScene, so both types report the same template.
		/// </summary>
		public const ushort TemplateId = JumpToScene.TemplateId;
		
		/// <summary>
		/// Leaves the handle null. The setter is private and the class is not partial, so such an
		/// instance can never be bound, and Ref then passes a null handle to the converter.
		/// </summary>
		public JumpToSceneFlowFragment()
		{
			ObjectHandle = null;
		}
		
		/// <summary>
		/// Throws when the id resolves to nothing and prints the id in hex; for example, id 255
		/// gives "Object 0xFF could not be found."
		/// </summary>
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
		
		/// <summary>
		/// The search covers only objects of ClassId, and a name that matches none of them throws.
		/// </summary>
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
		
		/// <summary>
		/// Converted on every read rather than stored, so it always follows the current handle.
		/// </summary>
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
	#endregion
}
