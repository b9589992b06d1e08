/*
 * Binds a flow fragment in the repository and loads both its class data and its Minigame template
 * data into managed properties. Each binding constructor assigns ObjectHandle once and copies
 * class data, then template data. The setter is private and only the constructors set it, so the
 * binding is fixed for the life of the instance.
 */
using System;
using System.Reflection;
using Access;
using Access.Base;
using Access.Interop;
using Access.Interop.Native;
using Access.Draft;

namespace CalveDor.Structures
{
	public class MinigameFlowFragment : IElravoObject, IConnectable, IFlowFragment, IMinigame
	{
		/// <summary>
		/// Same ClassId as NextCaseFlowFragment; the TemplateId, equal to Minigame.TemplateId, is
		/// what separates the two.
		/// </summary>
		public const ushort ClassId = 65521;
		public const ushort TemplateId = 21925;
		/// <summary>
		/// Leaves ObjectHandle null, with no way in this class to bind it afterwards.
		/// </summary>
		public MinigameFlowFragment()
		{
			ObjectHandle = null;
		}
		
		public MinigameFlowFragment(uint aObjectId)
		{
			ObjectHandle = Repository.GetObject(aObjectId);
			if(ObjectHandle == null)
				throw new Exception($"Object 0x{aObjectId:X} could not be found.");
			// The two copies run in a fixed order, class data first, with identical flags for
			// public and non-public instance members.
			ObjectHandle.CopyClassDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}
		
		/// <summary>
		/// Searches by ClassId plus name, and an empty result throws with aName in the message.
		/// </summary>
		public MinigameFlowFragment(string aName)
		{
			ObjectHandle = Repository.GetObjectByName(ClassId, aName);
			if(ObjectHandle == null)
				throw new Exception($"Object {aName} could not be found.");
			ObjectHandle.CopyClassDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}
		
		public MinigameFlowFragment(Access.Interop.Native.Reference aReference)
		{
			ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
			ObjectHandle.CopyClassDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}
		
		public MinigameFlowFragment(Access.Base.Reference aReference)
		{
			ObjectHandle = aReference.ToObject;
			ObjectHandle.CopyClassDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}
		
		public MinigameFlowFragment(Access.Base.IDataObject aObject)
		{
			ObjectHandle = aObject;
			ObjectHandle.CopyClassDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			ObjectHandle.CopyTemplateDataToManaged(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}
		
		public Access.Base.IDataObject ObjectHandle { get; private set; }

		/// <summary>
		/// Built from the handle by Convert.DataObjectToReference each time it is read.
		/// </summary>
		public Access.Interop.Native.Reference Ref => Access.Interop.Convert.DataObjectToReference(ObjectHandle);

		/// <summary>
		/// These nine members, Connections through Color, have no counterpart in Minigame;
		/// InputObjects onward mirror Minigame's properties in the same order.
		/// </summary>
		public System.Collections.Generic.List<Connection> Connections { get; set; }
		public Access.Base.Reference Parent { get; set; }
		public Access.Base.ListReference Children { get; set; }
		public Access.Base.ListReference Attachments { get; set; }
		public Access.Base.Reference Image { get; set; }
		public string Name { get; set; }
		public string TechnicalName { get; set; }
		public string Description { get; set; }
		public Access.Base.Byte4 Color { get; set; }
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
	}
}
