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
			ObjectHandle = Repository.GetObject(aObjectId);
			if (ObjectHandle == null)
			{
				throw new Exception("Object 0x" + aObjectId.ToString("X") + " could not be found.");
			}
			ObjectHandle.CopyClassDataToManaged(this);
		}
		public Path(String aName) // Work with existing object
		{
			ObjectHandle = Repository.GetObjectByName(Path.ClassId, aName);
			if (ObjectHandle == null)
			{
				throw new Exception("Object " + aName + " could not be found.");
			}
			ObjectHandle.CopyClassDataToManaged(this);
		}
		public Path(Reference aReference) // Work with existing object
		{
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

		
		public void AttachTo(Reference aReference) // Work with existing object
		{
			ObjectHandle = Convert.ReferenceToDataObject(aReference);
			ObjectHandle.CopyClassDataToManaged(this);
		}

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


	// <summary>
	// The reference must have the constant name "TemplateId" representing the value "0xba69"
	// to generate a working template id.
	// </summary>
	[GenerateMemberIdsAttribute]
	public class PhoneCall : IElravoObject, IPhoneCall
	{
		public const UInt16 TemplateId = 0xba69;
		
		public static TemplateMemberId sListeners;
		public static TemplateMemberId sVignettes;
		public static TemplateMemberId sGenericCharacterName;
		public static TemplateMemberId sVignetteName1;
		public static TemplateMemberId sVignetteName2;
		public static TemplateMemberId sVignetteName3;
		public static TemplateMemberId sEmotion;
		public static TemplateMemberId sVignetteType1;
		public static TemplateMemberId sVignetteType2;
		public static TemplateMemberId sVignetteType3;

		public PhoneCall() // Default constructor
		{
			ObjectHandle = null;
		}
		public PhoneCall(UInt32 aObjectId) // Work with existing object
		{
			ObjectHandle = Repository.GetObject(aObjectId);
			if (ObjectHandle == null)
			{
				throw new Exception("Object 0x" + aObjectId.ToString("X") + " could not be found.");
			}
			ObjectHandle.CopyTemplateDataToManaged(this);
		}
		public PhoneCall(Reference aReference) // Work with existing object
		{
			ObjectHandle = Convert.ReferenceToDataObject(aReference);
			ObjectHandle.CopyTemplateDataToManaged(this);
		}
		public PhoneCall(Access.Base.Reference aReference) // Work with existing object
		{
			ObjectHandle = aReference.ToObject;
			ObjectHandle.CopyTemplateDataToManaged(this);
		}
		public PhoneCall(IDataObject aObject) // Work with existing object
		{
			ObjectHandle = aObject;
			ObjectHandle.CopyTemplateDataToManaged(this);
		}
		public IDataObject ObjectHandle { get; private set; }
		public Reference Ref { get { return ObjectHandle.Ref; } }

		
		public Access.Base.ListReference Listeners { get; set; }
		public Access.Base.ListReference Vignettes { get; set; }
		public string GenericCharacterName { get; set; }
		public string VignetteName1 { get; set; }
		public string VignetteName2 { get; set; }
		public string VignetteName3 { get; set; }
		public sbyte Emotion { get; set; }
		public sbyte VignetteType1 { get; set; }
		public sbyte VignetteType2 { get; set; }
		public sbyte VignetteType3 { get; set; }

		
		public void AttachTo(Reference aReference) // Work with existing object
		{
			ObjectHandle = Convert.ReferenceToDataObject(aReference);
			ObjectHandle.CopyTemplateDataToManaged(this);
		}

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
			instance.SetTemplateDataFromManaged(this);
		}
		public void ReadFromRepository()
		{
			if (ObjectHandle == null)
			{
				throw new RepositoryException("The object is not bound to the repository.");
			}
			ObjectHandle.CopyTemplateDataToManaged(this);
		}

		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct Layout
		{
			public ListReference Listeners;
			public ListReference Vignettes;
			public UInt32 GenericCharacterName;
			public UInt32 VignetteName1;
			public UInt32 VignetteName2;
			public UInt32 VignetteName3;
			public sbyte Emotion;
			public sbyte VignetteType1;
			public sbyte VignetteType2;
			public sbyte VignetteType3;
		} // Layout
	} // PhoneCall

	public class PhoneCallDialogueFragment : IElravoObject, IElravoSubDialog, IElravoTemplate, IConnectable, IDialogueFragment, IPhoneCall
	{
		public const UInt16 ClassId = 0xffdf;
		public const UInt16 TemplateId = 0xba69;
		public PhoneCallDialogueFragment() // Default constructor
		{
			ObjectHandle = null;
		}
		public PhoneCallDialogueFragment(UInt32 aObjectId) // Work with existing object
		{
			ObjectHandle = Repository.GetObject(aObjectId);
			if (ObjectHandle == null)
			{
				throw new Exception("Object 0x" + aObjectId.ToString("X") + " could not be found.");
			}
			ObjectHandle.CopyClassDataToManaged(this);
			ObjectHandle.CopyTemplateDataToManaged(this);
		}
		public PhoneCallDialogueFragment(String aName) // Work with existing object
		{
			ObjectHandle = Repository.GetObjectByName(PhoneCallDialogueFragment.ClassId, aName);
			if (ObjectHandle == null)
			{
				throw new Exception("Object " + aName + " could not be found.");
			}
			ObjectHandle.CopyClassDataToManaged(this);
			ObjectHandle.CopyTemplateDataToManaged(this);
		}
		public PhoneCallDialogueFragment(Reference aReference) // Work with existing object
		{
			ObjectHandle = Convert.ReferenceToDataObject(aReference);
			ObjectHandle.CopyClassDataToManaged(this);
			ObjectHandle.CopyTemplateDataToManaged(this);
		}
		public PhoneCallDialogueFragment(Access.Base.Reference aReference) // Work with existing object
		{
			ObjectHandle = aReference.ToObject;
			ObjectHandle.CopyClassDataToManaged(this);
			ObjectHandle.CopyTemplateDataToManaged(this);
		}
		public PhoneCallDialogueFragment(IDataObject aObject) // Work with existing object
		{
			ObjectHandle = aObject;
			ObjectHandle.CopyClassDataToManaged(this);
			ObjectHandle.CopyTemplateDataToManaged(this);
		}
		public IDataObject ObjectHandle { get; private set; }
		public Reference Ref { get { return Convert.DataObjectToReference(ObjectHandle); } }
		public List<Connection> Connections { get; set; }
		public Access.Base.Reference Parent { get; set; }
		public Access.Base.Reference Speaker { get; set; }
		public string TechnicalName { get; set; }
		public string StageDirections { get; set; }
		public string Text { get; set; }
		public string MenuText { get; set; }
		public Access.Base.Byte4 Color { get; set; }

		public Access.Base.ListReference Listeners { get; set; }
		public Access.Base.ListReference Vignettes { get; set; }
		public string GenericCharacterName { get; set; }
		public string VignetteName1 { get; set; }
		public string VignetteName2 { get; set; }
		public string VignetteName3 { get; set; }
		public sbyte Emotion { get; set; }
		public sbyte VignetteType1 { get; set; }
		public sbyte VignetteType2 { get; set; }
		public sbyte VignetteType3 { get; set; }
	} // PhoneCallDialogueFragment

	// <summary>
	// The reference must have the constant name "ClassId" representing the value "0xff59"
	// to generate a working class id.
	// </summary>
	[GenerateMemberIdsAttribute]
	public class Spot : IElravoObject, ISpot
	{
		public const UInt16 ClassId = 0xff59;
		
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
				throw new Exception("Object 0x" + aObjectId.ToString("X") + " could not be found.");
			}
			ObjectHandle.CopyClassDataToManaged(this);
		}
		public Spot(String aName) // Work with existing object
		{
			ObjectHandle = Repository.GetObjectByName(Spot.ClassId, aName);
			if (ObjectHandle == null)
			{
				throw new Exception("Object " + aName + " could not be found.");
			}
			ObjectHandle.CopyClassDataToManaged(this);
		}
		public Spot(Reference aReference) // Work with existing object
		{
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
		public Reference Ref { get { return ObjectHandle.Ref; } }

		
		public Access.Base.Reference Parent { get; set; }
		public Access.Base.Reference Image { get; set; }
		public string Name { get; set; }
		public string TechnicalName { get; set; }
		public string Description { get; set; }
		public Access.Base.Byte4 Color { get; set; }
		public float PositionX { get; set; }
		public float PositionY { get; set; }

		
		public void AttachTo(Reference aReference) // Work with existing object
		{
			ObjectHandle = Convert.ReferenceToDataObject(aReference);
			ObjectHandle.CopyClassDataToManaged(this);
		}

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


	// <summary>
	// The reference must have the constant name "TemplateId" representing the value "BA67"
	// to generate a working template id.
	// </summary>
	[GenerateMemberIdsAttribute]
	public class SubDialog : IElravoObject, ISubDialog
	{
		public const UInt16 TemplateId = 0xba67;
		
		public static TemplateMemberId sListeners;
		public static TemplateMemberId sVignettes;
		public static TemplateMemberId sVignetteName1;
		public static TemplateMemberId sVignetteName2;
		public static TemplateMemberId sVignetteName3;
		public static TemplateMemberId sEmotion;
		public static TemplateMemberId sVignetteType1;
		public static TemplateMemberId sVignetteType2;
		public static TemplateMemberId sVignetteType3;

		public SubDialog() // Default constructor
		{
			ObjectHandle = null;
		}
		public SubDialog(UInt32 aObjectId) // Work with existing object
		{
			ObjectHandle = Repository.GetObject(aObjectId);
			if (ObjectHandle == null)
			{
				throw new Exception("Object 0x" + aObjectId.ToString("X") + " could not be found.");
			}
			ObjectHandle.CopyTemplateDataToManaged(this);
		}
		public SubDialog(Reference aReference) // Work with existing object
		{
			ObjectHandle = Convert.ReferenceToDataObject(aReference);
			ObjectHandle.CopyTemplateDataToManaged(this);
		}
		public SubDialog(Access.Base.Reference aReference) // Work with existing object
		{
			ObjectHandle = aReference.ToObject;
			ObjectHandle.CopyTemplateDataToManaged(this);
		}
		public SubDialog(IDataObject aObject) // Work with existing object
		{
			ObjectHandle = aObject;
			ObjectHandle.CopyTemplateDataToManaged(this);
		}
		public IDataObject ObjectHandle { get; private set; }
		public Reference Ref { get { return ObjectHandle.Ref; } }

		
		public Access.Base.ListReference Listeners { get; set; }
		public Access.Base.ListReference Vignettes { get; set; }
		public string VignetteName1 { get; set; }
		public string VignetteName2 { get; set; }
		public string VignetteName3 { get; set; }
		public sbyte Emotion { get; set; }
		public sbyte VignetteType1 { get; set; }
		public sbyte VignetteType2 { get; set; }
		public sbyte VignetteType3 { get; set; }

		
		public void AttachTo(Reference aReference) // Work with existing object
		{
			ObjectHandle = Convert.ReferenceToDataObject(aReference);
			ObjectHandle.CopyTemplateDataToManaged(this);
		}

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
			instance.SetTemplateDataFromManaged(this);
		}
		public void ReadFromRepository()
		{
			if (ObjectHandle == null)
			{
				throw new RepositoryException("The object is not bound to the repository.");
			}
			ObjectHandle.CopyTemplateDataToManaged(this);
		}

		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct Layout
		{
			public ListReference Listeners;
			public ListReference Vignettes;
			public UInt32 VignetteName1;
			public UInt32 VignetteName2;
			public UInt32 VignetteName3;
			public sbyte Emotion;
			public sbyte VignetteType1;
			public sbyte VignetteType2;
			public sbyte VignetteType3;
		} // Layout
	} // SubDialog


	// <summary>
	// The reference must have the constant name "TemplateId" representing the value "BA74"
	// to generate a working template id.
	// </summary>
	[GenerateMemberIdsAttribute]
	public class SubDialogBack : IElravoObject, ISubDialogBack
	{
		public const UInt16 TemplateId = 0xba74;
		
		public static TemplateMemberId sListeners;
		public static TemplateMemberId sVignettes;
		public static TemplateMemberId sVignetteName1;
		public static TemplateMemberId sVignetteName2;
		public static TemplateMemberId sVignetteName3;
		public static TemplateMemberId sEmotion;
		public static TemplateMemberId sVignetteType1;
		public static TemplateMemberId sVignetteType2;
		public static TemplateMemberId sVignetteType3;

		public SubDialogBack() // Default constructor
		{
			ObjectHandle = null;
		}
		public SubDialogBack(UInt32 aObjectId) // Work with existing object
		{
			ObjectHandle = Repository.GetObject(aObjectId);
			if (ObjectHandle == null)
			{
				throw new Exception("Object 0x" + aObjectId.ToString("X") + " could not be found.");
			}
			ObjectHandle.CopyTemplateDataToManaged(this);
		}
		public SubDialogBack(Reference aReference) // Work with existing object
		{
			ObjectHandle = Convert.ReferenceToDataObject(aReference);
			ObjectHandle.CopyTemplateDataToManaged(this);
		}
		public SubDialogBack(Access.Base.Reference aReference) // Work with existing object
		{
			ObjectHandle = aReference.ToObject;
			ObjectHandle.CopyTemplateDataToManaged(this);
		}
		public SubDialogBack(IDataObject aObject) // Work with existing object
		{
			ObjectHandle = aObject;
			ObjectHandle.CopyTemplateDataToManaged(this);
		}
		public IDataObject ObjectHandle { get; private set; }
		public Reference Ref { get { return ObjectHandle.Ref; } }

		
		public Access.Base.ListReference Listeners { get; set; }
		public Access.Base.ListReference Vignettes { get; set; }
		public string VignetteName1 { get; set; }
		public string VignetteName2 { get; set; }
		public string VignetteName3 { get; set; }
		public sbyte Emotion { get; set; }
		public sbyte VignetteType1 { get; set; }
		public sbyte VignetteType2 { get; set; }
		public sbyte VignetteType3 { get; set; }

		
		public void AttachTo(Reference aReference) // Work with existing object
		{
			ObjectHandle = Convert.ReferenceToDataObject(aReference);
			ObjectHandle.CopyTemplateDataToManaged(this);
		}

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
			instance.SetTemplateDataFromManaged(this);
		}
		public void ReadFromRepository()
		{
			if (ObjectHandle == null)
			{
				throw new RepositoryException("The object is not bound to the repository.");
			}
			ObjectHandle.CopyTemplateDataToManaged(this);
		}

		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct Layout
		{
			public ListReference Listeners;
			public ListReference Vignettes;
			public UInt32 VignetteName1;
			public UInt32 VignetteName2;
			public UInt32 VignetteName3;
			public sbyte Emotion;
			public sbyte VignetteType1;
			public sbyte VignetteType2;
			public sbyte VignetteType3;
		} // Layout
	} // SubDialogBack

	public class SubDialogBackDialogueFragment : IElravoObject, IElravoSubDialog, IElravoTemplate, IConnectable, IDialogueFragment, ISubDialogBack
	{
		public const UInt16 ClassId = 0xffdf;
		public const UInt16 TemplateId = 0xba74;
		public SubDialogBackDialogueFragment() // Default constructor
		{
			ObjectHandle = null;
		}
		public SubDialogBackDialogueFragment(UInt32 aObjectId) // Work with existing object
		{
			ObjectHandle = Repository.GetObject(aObjectId);
			if (ObjectHandle == null)
			{
				throw new Exception("Object 0x" + aObjectId.ToString("X") + " could not be found.");
			}
			ObjectHandle.CopyClassDataToManaged(this);
			ObjectHandle.CopyTemplateDataToManaged(this);
		}
		public SubDialogBackDialogueFragment(String aName) // Work with existing object
		{
			ObjectHandle = Repository.GetObjectByName(SubDialogBackDialogueFragment.ClassId, aName);
			if (ObjectHandle == null)
			{
				throw new Exception("Object " + aName + " could not be found.");
			}
			ObjectHandle.CopyClassDataToManaged(this);
			ObjectHandle.CopyTemplateDataToManaged(this);
		}
		public SubDialogBackDialogueFragment(Reference aReference) // Work with existing object
		{
			ObjectHandle = Convert.ReferenceToDataObject(aReference);
			ObjectHandle.CopyClassDataToManaged(this);
			ObjectHandle.CopyTemplateDataToManaged(this);
		}
		public SubDialogBackDialogueFragment(Access.Base.Reference aReference) // Work with existing object
		{
			ObjectHandle = aReference.ToObject;
			ObjectHandle.CopyClassDataToManaged(this);
			ObjectHandle.CopyTemplateDataToManaged(this);
		}
		public SubDialogBackDialogueFragment(IDataObject aObject) // Work with existing object
		{
			ObjectHandle = aObject;
			ObjectHandle.CopyClassDataToManaged(this);
			ObjectHandle.CopyTemplateDataToManaged(this);
		}
		public IDataObject ObjectHandle { get; private set; }
		public Reference Ref { get { return Convert.DataObjectToReference(ObjectHandle); } }
		public List<Connection> Connections { get; set; }
		public Access.Base.Reference Parent { get; set; }
		public Access.Base.Reference Speaker { get; set; }
		public string TechnicalName { get; set; }
		public string StageDirections { get; set; }
		public string Text { get; set; }
		public string MenuText { get; set; }
		public Access.Base.Byte4 Color { get; set; }

		public Access.Base.ListReference Listeners { get; set; }
		public Access.Base.ListReference Vignettes { get; set; }
		public string VignetteName1 { get; set; }
		public string VignetteName2 { get; set; }
		public string VignetteName3 { get; set; }
		public sbyte Emotion { get; set; }
		public sbyte VignetteType1 { get; set; }
		public sbyte VignetteType2 { get; set; }
		public sbyte VignetteType3 { get; set; }
	} // SubDialogBackDialogueFragment
} // CalveDor.Structures
