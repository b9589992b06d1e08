namespace CalveDor.Structures
{
    using System.Collections.Generic;
    using System.Reflection;
    using Access.Base;
    using Access.Draft;
    using Access.Interop.Native;

    public class KillAnimDialogueFragment : IElravoObject, IElravoSubDialog, IElravoTemplate, IConnectable, IDialogueFragment, IKillAnim
    {
        public const ushort ClassId = 65503;

        public const ushort TemplateId = 47735;

        public KillAnimDialogueFragment()
        {
            this.ObjectHandle = null;
        }

        public KillAnimDialogueFragment(uint aObjectId)
        {
            this.ObjectHandle = Access.Repository.GetObject(aObjectId);
            if (this.ObjectHandle == null)
            {
                throw new System.Exception(string.Format("Object 0x{0:X} could not be found.", aObjectId));
            }

            this.ObjectHandle.CopyClassDataToManaged<KillAnimDialogueFragment>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            this.ObjectHandle.CopyTemplateDataToManaged<KillAnimDialogueFragment>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public KillAnimDialogueFragment(string aName)
        {
            this.ObjectHandle = Access.Repository.GetObjectByName(65503, aName);
            if (this.ObjectHandle == null)
            {
                throw new System.Exception(string.Format("Object {0} could not be found.", aName));
            }

            this.ObjectHandle.CopyClassDataToManaged<KillAnimDialogueFragment>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            this.ObjectHandle.CopyTemplateDataToManaged<KillAnimDialogueFragment>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public KillAnimDialogueFragment(Access.Interop.Native.Reference aReference)
        {
            this.ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
            this.ObjectHandle.CopyClassDataToManaged<KillAnimDialogueFragment>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            this.ObjectHandle.CopyTemplateDataToManaged<KillAnimDialogueFragment>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public KillAnimDialogueFragment(Access.Base.Reference aReference)
        {
            this.ObjectHandle = aReference.ToObject;
            this.ObjectHandle.CopyClassDataToManaged<KillAnimDialogueFragment>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            this.ObjectHandle.CopyTemplateDataToManaged<KillAnimDialogueFragment>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public KillAnimDialogueFragment(Access.Base.IDataObject aObject)
        {
            this.ObjectHandle = aObject;
            this.ObjectHandle.CopyClassDataToManaged<KillAnimDialogueFragment>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            this.ObjectHandle.CopyTemplateDataToManaged<KillAnimDialogueFragment>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public Access.Base.IDataObject ObjectHandle { get; private set; }

        public Access.Interop.Native.Reference Ref
        {
            get { return Access.Interop.Convert.DataObjectToReference(this.ObjectHandle); }
        }

        public List<Connection> Connections { get; set; }

        public Access.Base.Reference Parent { get; set; }

        public Access.Base.Reference Speaker { get; set; }

        public string TechnicalName { get; set; }

        public string StageDirections { get; set; }

        public string Text { get; set; }

        public string MenuText { get; set; }

        public Byte4 Color { get; set; }

        public Access.Base.ListReference Listeners { get; set; }

        public Access.Base.ListReference Vignettes { get; set; }

        public string VignetteName1 { get; set; }

        public string VignetteName2 { get; set; }

        public string VignetteName3 { get; set; }

        public sbyte Emotion { get; set; }

        public sbyte VignetteType1 { get; set; }

        public sbyte VignetteType2 { get; set; }

        public sbyte VignetteType3 { get; set; }
    }
}
namespace CalveDor.Structures
{
    using Access.Base;
    using Access.Interop;
    using Access.Interop.Native;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Collections.Generic;
    using Access.Draft;

    [GenerateMemberIds]
    public class KillDialog : IElravoDialog, IElravoObject, IElravoTemplate, IKillDialog
    {


        public const ushort TemplateId = 47729;

        public static TemplateMemberId sBackgrounds;

        public static TemplateMemberId sReferences;

        public static TemplateMemberId sTodoReference;

        public static TemplateMemberId sFragmentName;

        public static TemplateMemberId sNotes;

        public static TemplateMemberId sToDoDetails;

        public static TemplateMemberId sToDoDetailsOverride;

        public static TemplateMemberId sTodoSuffix;

        public static TemplateMemberId sToDoSummary;

        public static TemplateMemberId sToDoSummaryOverride;

        public static TemplateMemberId sWallID;

        public static TemplateMemberId sDialogType;

        public static TemplateMemberId sSide;

        public KillDialog()
        {
            this.ObjectHandle = null;
        }

        public KillDialog(uint aObjectId)
        {
            this.ObjectHandle = Access.Repository.GetObject(aObjectId);
            if (this.ObjectHandle == null)
            {
                throw new System.Exception(string.Format("Object 0x{0:X} could not be found.", aObjectId));
            }

            this.ObjectHandle.CopyTemplateDataToManaged<KillDialog>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public KillDialog(Access.Interop.Native.Reference aReference)
        {
            this.ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
            this.ObjectHandle.CopyTemplateDataToManaged<KillDialog>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public KillDialog(Access.Base.Reference aReference)
        {
            this.ObjectHandle = aReference.ToObject;
            this.ObjectHandle.CopyTemplateDataToManaged<KillDialog>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public KillDialog(Access.Base.IDataObject aObject)
        {
            this.ObjectHandle = aObject;
            this.ObjectHandle.CopyTemplateDataToManaged<KillDialog>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public Access.Base.IDataObject ObjectHandle { get; private set; }

        public Access.Interop.Native.Reference Ref
        {
            get { return this.ObjectHandle.Ref; }
        }

        public Access.Base.ListReference Backgrounds { get; set; }

        public Access.Base.ListReference References { get; set; }

        public Access.Base.Reference TodoReference { get; set; }

        public string FragmentName { get; set; }

        public string Notes { get; set; }

        public string ToDoDetails { get; set; }

        public string ToDoDetailsOverride { get; set; }

        public string TodoSuffix { get; set; }

        public string ToDoSummary { get; set; }

        public string ToDoSummaryOverride { get; set; }

        public string WallID { get; set; }

        public sbyte DialogType { get; set; }

        public sbyte Side { get; set; }

        public void AttachTo(Access.Interop.Native.Reference aReference)
        {
            this.ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
            this.ObjectHandle.CopyTemplateDataToManaged<KillDialog>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public void WriteToRepository()
        {
            if (this.ObjectHandle == null)
            {
                throw new Access.RepositoryException("The object is not bound to the repository.");
            }

            var lInstance = this.ObjectHandle as Instance;
            if (lInstance == null)
            {
                throw new ConstMemberException();
            }

            lInstance.SetTemplateDataFromManaged<KillDialog>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public void ReadFromRepository()
        {
            if (this.ObjectHandle == null)
            {
                throw new Access.RepositoryException("The object is not bound to the repository.");
            }

            this.ObjectHandle.CopyTemplateDataToManaged<KillDialog>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Layout
        {


            public Access.Interop.Native.ListReference Backgrounds;

            public Access.Interop.Native.ListReference References;

            public Access.Interop.Native.Reference TodoReference;

            public uint FragmentName;

            public uint Notes;

            public uint ToDoDetails;

            public uint ToDoDetailsOverride;

            public uint TodoSuffix;

            public uint ToDoSummary;

            public uint ToDoSummaryOverride;

            public uint WallID;

            public sbyte DialogType;

            public sbyte Side;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            private byte[] _padt_ba71_0;
        }
    }
}
namespace CalveDor.Structures
{
    using System.Collections.Generic;
    using System.Reflection;
    using Access.Base;
    using Access.Draft;
    using Access.Interop.Native;

    public class KillDialogDialogue : IElravoDialog, IElravoObject, IConnectable, IDialogue, IFlowFragment, IKillDialog
    {
        public const ushort ClassId = 65489;

        public const ushort TemplateId = 47729;

        public KillDialogDialogue()
        {
            this.ObjectHandle = null;
        }

        public KillDialogDialogue(uint aObjectId)
        {
            this.ObjectHandle = Access.Repository.GetObject(aObjectId);
            if (this.ObjectHandle == null)
            {
                throw new System.Exception(string.Format("Object 0x{0:X} could not be found.", aObjectId));
            }

            this.ObjectHandle.CopyClassDataToManaged<KillDialogDialogue>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            this.ObjectHandle.CopyTemplateDataToManaged<KillDialogDialogue>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public KillDialogDialogue(string aName)
        {
            this.ObjectHandle = Access.Repository.GetObjectByName(65489, aName);
            if (this.ObjectHandle == null)
            {
                throw new System.Exception(string.Format("Object {0} could not be found.", aName));
            }

            this.ObjectHandle.CopyClassDataToManaged<KillDialogDialogue>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            this.ObjectHandle.CopyTemplateDataToManaged<KillDialogDialogue>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public KillDialogDialogue(Access.Interop.Native.Reference aReference)
        {
            this.ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
            this.ObjectHandle.CopyClassDataToManaged<KillDialogDialogue>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            this.ObjectHandle.CopyTemplateDataToManaged<KillDialogDialogue>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public KillDialogDialogue(Access.Base.Reference aReference)
        {
            this.ObjectHandle = aReference.ToObject;
            this.ObjectHandle.CopyClassDataToManaged<KillDialogDialogue>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            this.ObjectHandle.CopyTemplateDataToManaged<KillDialogDialogue>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public KillDialogDialogue(Access.Base.IDataObject aObject)
        {
            this.ObjectHandle = aObject;
            this.ObjectHandle.CopyClassDataToManaged<KillDialogDialogue>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            this.ObjectHandle.CopyTemplateDataToManaged<KillDialogDialogue>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public Access.Base.IDataObject ObjectHandle { get; private set; }

        public Access.Interop.Native.Reference Ref
        {
            get { return Access.Interop.Convert.DataObjectToReference(this.ObjectHandle); }
        }

        public List<Connection> Connections { get; set; }

        public Access.Base.Reference Parent { get; set; }

        public Access.Base.ListReference Children { get; set; }

        public Access.Base.ListReference Attachments { get; set; }

        public Access.Base.Reference Image { get; set; }

        public string Name { get; set; }

        public string TechnicalName { get; set; }

        public string Description { get; set; }

        public Byte4 Color { get; set; }

        public Access.Base.ListReference Backgrounds { get; set; }

        public Access.Base.ListReference References { get; set; }

        public Access.Base.Reference TodoReference { get; set; }

        public string FragmentName { get; set; }

        public string Notes { get; set; }

        public string ToDoDetails { get; set; }

        public string ToDoDetailsOverride { get; set; }

        public string TodoSuffix { get; set; }

        public string ToDoSummary { get; set; }

        public string ToDoSummaryOverride { get; set; }

        public string WallID { get; set; }

        public sbyte DialogType { get; set; }

        public sbyte Side { get; set; }
    }
}
namespace CalveDor.Structures
{
    using Access.Base;
    using Access.Interop;
    using Access.Interop.Native;
    using System.Reflection;
    using System.Runtime.InteropServices;

    [GenerateMemberIds]
    public class KillZoomOut : IElravoObject, IKillZoomOut
    {


        public const ushort TemplateId = 47744;

        public KillZoomOut()
        {
            this.ObjectHandle = null;
        }

        public KillZoomOut(uint aObjectId)
        {
            this.ObjectHandle = Access.Repository.GetObject(aObjectId);
            if (this.ObjectHandle == null)
            {
                throw new System.Exception(string.Format("Object 0x{0:X} could not be found.", aObjectId));
            }

            this.ObjectHandle.CopyTemplateDataToManaged<KillZoomOut>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public KillZoomOut(Access.Interop.Native.Reference aReference)
        {
            this.ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
            this.ObjectHandle.CopyTemplateDataToManaged<KillZoomOut>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public KillZoomOut(Access.Base.Reference aReference)
        {
            this.ObjectHandle = aReference.ToObject;
            this.ObjectHandle.CopyTemplateDataToManaged<KillZoomOut>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public KillZoomOut(Access.Base.IDataObject aObject)
        {
            this.ObjectHandle = aObject;
            this.ObjectHandle.CopyTemplateDataToManaged<KillZoomOut>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public Access.Base.IDataObject ObjectHandle { get; private set; }

        public Access.Interop.Native.Reference Ref
        {
            get { return this.ObjectHandle.Ref; }
        }

        public void AttachTo(Access.Interop.Native.Reference aReference)
        {
            this.ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
            this.ObjectHandle.CopyTemplateDataToManaged<KillZoomOut>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public void WriteToRepository()
        {
            if (this.ObjectHandle == null)
            {
                throw new Access.RepositoryException("The object is not bound to the repository.");
            }

            var lInstance = this.ObjectHandle as Instance;
            if (lInstance == null)
            {
                throw new ConstMemberException();
            }

            lInstance.SetTemplateDataFromManaged<KillZoomOut>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public void ReadFromRepository()
        {
            if (this.ObjectHandle == null)
            {
                throw new Access.RepositoryException("The object is not bound to the repository.");
            }

            this.ObjectHandle.CopyTemplateDataToManaged<KillZoomOut>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }
    }
}
namespace CalveDor.Structures
{
    using System.Collections.Generic;
    using System.Reflection;
    using Access.Base;
    using Access.Draft;
    using Access.Interop.Native;

    public class KillZoomOutDialogueFragment : IElravoObject, IElravoSubDialog, IElravoTemplate, IConnectable, IDialogueFragment, IKillZoomOut
    {
        public const ushort ClassId = 65503;

        public const ushort TemplateId = 47744;

        public KillZoomOutDialogueFragment()
        {
            this.ObjectHandle = null;
        }

        public KillZoomOutDialogueFragment(uint aObjectId)
        {
            this.ObjectHandle = Access.Repository.GetObject(aObjectId);
            if (this.ObjectHandle == null)
            {
                throw new System.Exception(string.Format("Object 0x{0:X} could not be found.", aObjectId));
            }

            this.ObjectHandle.CopyClassDataToManaged<KillZoomOutDialogueFragment>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            this.ObjectHandle.CopyTemplateDataToManaged<KillZoomOutDialogueFragment>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public KillZoomOutDialogueFragment(string aName)
        {
            this.ObjectHandle = Access.Repository.GetObjectByName(65503, aName);
            if (this.ObjectHandle == null)
            {
                throw new System.Exception(string.Format("Object {0} could not be found.", aName));
            }

            this.ObjectHandle.CopyClassDataToManaged<KillZoomOutDialogueFragment>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            this.ObjectHandle.CopyTemplateDataToManaged<KillZoomOutDialogueFragment>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public KillZoomOutDialogueFragment(Access.Interop.Native.Reference aReference)
        {
            this.ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
            this.ObjectHandle.CopyClassDataToManaged<KillZoomOutDialogueFragment>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            this.ObjectHandle.CopyTemplateDataToManaged<KillZoomOutDialogueFragment>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public KillZoomOutDialogueFragment(Access.Base.Reference aReference)
        {
            this.ObjectHandle = aReference.ToObject;
            this.ObjectHandle.CopyClassDataToManaged<KillZoomOutDialogueFragment>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            this.ObjectHandle.CopyTemplateDataToManaged<KillZoomOutDialogueFragment>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public KillZoomOutDialogueFragment(Access.Base.IDataObject aObject)
        {
            this.ObjectHandle = aObject;
            this.ObjectHandle.CopyClassDataToManaged<KillZoomOutDialogueFragment>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            this.ObjectHandle.CopyTemplateDataToManaged<KillZoomOutDialogueFragment>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public Access.Base.IDataObject ObjectHandle { get; private set; }

        public Access.Interop.Native.Reference Ref
        {
            get { return Access.Interop.Convert.DataObjectToReference(this.ObjectHandle); }
        }

        public List<Connection> Connections { get; set; }

        public Access.Base.Reference Parent { get; set; }

        public Access.Base.Reference Speaker { get; set; }

        public string TechnicalName { get; set; }

        public string StageDirections { get; set; }

        public string Text { get; set; }

        public string MenuText { get; set; }

        public Byte4 Color { get; set; }
        public Access.Base.ListReference Listeners
        {
            get { return null; }
            set { }
        }

        public Access.Base.ListReference Vignettes
        {
            get { return null; }
            set { }
        }

        public sbyte Emotion
        {
            get { return 0; }
            set { }
        }

        public sbyte VignetteType1
        {
            get { return 0; }
            set { }
        }

        public sbyte VignetteType2
        {
            get { return 0; }
            set { }
        }

        public sbyte VignetteType3
        {
            get { return 0; }
            set { }
        }


        public string VignetteName1
        {
            get { return string.Empty; }
            set { }
        }

        public string VignetteName2
        {
            get { return string.Empty; }
            set { }
        }

        public string VignetteName3
        {
            get { return string.Empty; }
            set { }
        }

    }
}
namespace CalveDor.Structures
{
    using Access.Base;
    using Access.Interop;
    using Access.Interop.Native;
    using System.Reflection;
    using System.Runtime.InteropServices;

    [GenerateMemberIds]
    public class Link : IElravoObject, ILink
    {
        public const ushort ClassId = 65297;

        public static ClassMemberId sParent;

        public static ClassMemberId sTarget;

        public static ClassMemberId sName;

        public static ClassMemberId sTechnicalName;

        public static ClassMemberId sDescription;

        public static ClassMemberId sColor;

        public static ClassMemberId sPositionX;

        public static ClassMemberId sPositionY;

        public Link()
        {
            this.ObjectHandle = null;
        }

        public Link(uint aObjectId)
        {
            this.ObjectHandle = Access.Repository.GetObject(aObjectId);
            if (this.ObjectHandle == null)
            {
                throw new System.Exception(string.Format("Object 0x{0:X} could not be found.", aObjectId));
            }

            this.ObjectHandle.CopyClassDataToManaged<Link>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public Link(string aName)
        {
            this.ObjectHandle = Access.Repository.GetObjectByName(65297, aName);
            if (this.ObjectHandle == null)
            {
                throw new System.Exception(string.Format("Object {0} could not be found.", aName));
            }

            this.ObjectHandle.CopyClassDataToManaged<Link>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public Link(Access.Interop.Native.Reference aReference)
        {
            this.ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
            this.ObjectHandle.CopyClassDataToManaged<Link>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public Link(Access.Base.Reference aReference)
        {
            this.ObjectHandle = aReference.ToObject;
            this.ObjectHandle.CopyClassDataToManaged<Link>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public Link(Access.Base.IDataObject aObject)
        {
            this.ObjectHandle = aObject;
            this.ObjectHandle.CopyClassDataToManaged<Link>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public Access.Base.IDataObject ObjectHandle { get; private set; }

        public Access.Interop.Native.Reference Ref
        {
            get { return this.ObjectHandle.Ref; }
        }

        public Access.Base.Reference Parent { get; set; }

        public Access.Base.Reference Target { get; set; }

        public string Name { get; set; }

        public string TechnicalName { get; set; }

        public string Description { get; set; }

        public Byte4 Color { get; set; }

        public float PositionX { get; set; }

        public float PositionY { get; set; }

        public void AttachTo(Access.Interop.Native.Reference aReference)
        {
            this.ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
            this.ObjectHandle.CopyClassDataToManaged<Link>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public void WriteToRepository()
        {
            if (this.ObjectHandle == null)
            {
                throw new Access.RepositoryException("The object is not bound to the repository.");
            }

            var lInstance = this.ObjectHandle as Instance;
            if (lInstance == null)
            {
                throw new ConstMemberException();
            }

            lInstance.SetClassDataFromManaged<Link>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public void ReadFromRepository()
        {
            if (this.ObjectHandle == null)
            {
                throw new Access.RepositoryException("The object is not bound to the repository.");
            }

            this.ObjectHandle.CopyClassDataToManaged<Link>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Layout
        {

            public Access.Interop.Native.Reference Parent;

            public Access.Interop.Native.Reference Target;

            public uint Name;

            public uint TechnicalName;

            public uint Description;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] Color;

            public float PositionX;

            public float PositionY;
        }
    }
}
namespace CalveDor.Structures
{
    using Access.Base;
    using Access.Interop;
    using Access.Interop.Native;
    using System.Reflection;
    using System.Runtime.InteropServices;

    [GenerateMemberIds]
    public class Location : IElravoObject, ILocation
    {
        public const ushort ClassId = 65296;

        public static ClassMemberId sScaleX;

        public static ClassMemberId sScaleY;

        public static ClassMemberId sImage;

        public static ClassMemberId sName;

        public static ClassMemberId sTechnicalName;

        public static ClassMemberId sDescription;

        public static ClassMemberId sChildren;

        public static ClassMemberId sColor;

        public Location()
        {
            this.ObjectHandle = null;
        }

        public Location(uint aObjectId)
        {
            this.ObjectHandle = Access.Repository.GetObject(aObjectId);
            if (this.ObjectHandle == null)
            {
                throw new System.Exception(string.Format("Object 0x{0:X} could not be found.", aObjectId));
            }

            this.ObjectHandle.CopyClassDataToManaged<Location>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public Location(string aName)
        {
            this.ObjectHandle = Access.Repository.GetObjectByName(65296, aName);
            if (this.ObjectHandle == null)
            {
                throw new System.Exception(string.Format("Object {0} could not be found.", aName));
            }

            this.ObjectHandle.CopyClassDataToManaged<Location>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public Location(Access.Interop.Native.Reference aReference)
        {
            this.ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
            this.ObjectHandle.CopyClassDataToManaged<Location>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public Location(Access.Base.Reference aReference)
        {
            this.ObjectHandle = aReference.ToObject;
            this.ObjectHandle.CopyClassDataToManaged<Location>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public Location(Access.Base.IDataObject aObject)
        {
            this.ObjectHandle = aObject;
            this.ObjectHandle.CopyClassDataToManaged<Location>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public Access.Base.IDataObject ObjectHandle { get; private set; }

        public Access.Interop.Native.Reference Ref
        {
            get { return this.ObjectHandle.Ref; }
        }

        public float ScaleX { get; set; }

        public float ScaleY { get; set; }

        public Access.Base.Reference Image { get; set; }

        public string Name { get; set; }

        public string TechnicalName { get; set; }

        public string Description { get; set; }

        public Access.Base.ListReference Children { get; set; }

        public Byte4 Color { get; set; }

        public void AttachTo(Access.Interop.Native.Reference aReference)
        {
            this.ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
            this.ObjectHandle.CopyClassDataToManaged<Location>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public void WriteToRepository()
        {
            if (this.ObjectHandle == null)
            {
                throw new Access.RepositoryException("The object is not bound to the repository.");
            }

            var lInstance = this.ObjectHandle as Instance;
            if (lInstance == null)
            {
                throw new ConstMemberException();
            }

            lInstance.SetClassDataFromManaged<Location>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public void ReadFromRepository()
        {
            if (this.ObjectHandle == null)
            {
                throw new Access.RepositoryException("The object is not bound to the repository.");
            }

            this.ObjectHandle.CopyClassDataToManaged<Location>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Layout
        {

            public float ScaleX;

            public float ScaleY;

            public Access.Interop.Native.Reference Image;

            public uint Name;

            public uint TechnicalName;

            public uint Description;

            public Access.Interop.Native.ListReference Children;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] Color;
        }
    }
}
