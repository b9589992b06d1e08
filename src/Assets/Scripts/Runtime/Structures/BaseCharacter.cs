/*
 * Binds a managed character record of fifteen properties (an Int32, twelve Strings, a Byte and an
 * SByte) to a repository data object held in ObjectHandle. The constructors and AttachTo obtain
 * the handle and then call CopyTemplateDataToManaged on it with this object. ReadFromRepository
 * repeats that call, and WriteToRepository sends the properties back through
 * SetTemplateDataFromManaged only when the handle is an Instance. Unlike BaseCase, BaseCinematic
 * and BaseDialogue, this class does not implement IElravoTemplate. The parameterless constructor
 * leaves the object unbound until AttachTo is called.
 */
using System;

using Access;
using Access.Base;
using Access.Editor;
using Access.Interop;
using Access.Interop.Native;

namespace CalveDor.Structures 
{
    #region Object
    [GenerateMemberIds]
    public partial class BaseCharacter 
    {
      public const UInt16 TemplateId = (UInt16)0x8E45;
#region Member Ids
      /// <summary>
      /// There is one member id per property, in the same order as the Layout fields, each named
      /// with the s prefix on the property name.
      /// </summary>
      public static TemplateMemberId sAge;
      public static TemplateMemberId sAppearance;
      public static TemplateMemberId sBackstory;
      public static TemplateMemberId sBornIn;
      public static TemplateMemberId sCharacterName;
      public static TemplateMemberId sFamily;
      public static TemplateMemberId sObjectIdol;
      public static TemplateMemberId sObjective;
      public static TemplateMemberId sOccupation;
      public static TemplateMemberId sOther;
      public static TemplateMemberId sPersonality;
      public static TemplateMemberId sRole;
      public static TemplateMemberId sWork;
      public static TemplateMemberId sIsSymetric;
      public static TemplateMemberId sSex;
#endregion
    }
    #endregion //Object

    #region BaseCharacter
    public partial class BaseCharacter : IElravoObject, IBaseCharacter
    {
        #region Constructors
        public BaseCharacter()
        {
            ObjectHandle = null;
        }

        public BaseCharacter(UInt32 aObjectId) 
        {
            // A null result from Repository.GetObject is turned into an exception below, so this
            // constructor never completes with a null handle.
            ObjectHandle = Repository.GetObject(aObjectId);

            if (ObjectHandle == null) {
                throw new Exception(String.Format("Object 0x{0:X} could not be found.", aObjectId));
            }

            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlagsEx.AllInstance);
        }

        public BaseCharacter(Access.Interop.Native.Reference aReference)
        {
            ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlagsEx.AllInstance);
        }

        public BaseCharacter(Access.Base.Reference aReference)
        {
            ObjectHandle = aReference.ToObject;
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlagsEx.AllInstance);
        }

        public BaseCharacter(Access.Base.IDataObject aObject)
        {
            ObjectHandle = aObject;
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlagsEx.AllInstance);
        }
        #endregion //Constructors
        
        #region Properties
        public Access.Base.IDataObject ObjectHandle
        {
            get; private set;
        }
        
        public Access.Interop.Native.Reference Ref
        {
            get { return ObjectHandle.Ref; }
        }
        #endregion //Properties
        
        #region Methods
        public void AttachTo(Access.Interop.Native.Reference aReference) {
            // The new handle replaces the old one without writing to it, so property edits not yet
            // sent with WriteToRepository do not reach the previous object.
            ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlagsEx.AllInstance);
        }

        public void WriteToRepository()
        {
            if (ObjectHandle == null) {
                throw new RepositoryException("The object is not bound to the repository.");
            }

            // A handle that is not an Instance, such as some other IDataObject passed to the
            // constructor, raises ConstMemberException; ReadFromRepository has no such
            // restriction.
            Instance i = ObjectHandle as Instance;
            if (i == null) {
                throw new ConstMemberException();
            }

            i.SetTemplateDataFromManaged(this, BindingFlagsEx.AllInstance);
        }

        public void ReadFromRepository()
        {
            if (ObjectHandle == null) {
                throw new RepositoryException("The object is not bound to the repository.");
            }

            ObjectHandle.CopyTemplateDataToManaged(this, BindingFlagsEx.AllInstance);
        }
        #endregion //Methods
        
#region Structs
    /// <summary>
    /// Pack = 1 lays out fields in declaration order with no inserted gaps. Age and the twelve
    /// UInt32 fields take 52 bytes, IsSymetric and Sex take 2, and the explicit 2-byte pad brings
    /// the total to 56, a multiple of 4.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    public struct Layout 
    {
        public Int32 Age;
        public UInt32 Appearance;
        public UInt32 Backstory;
        public UInt32 BornIn;
        public UInt32 CharacterName;
        public UInt32 Family;
        public UInt32 ObjectIdol;
        public UInt32 Objective;
        public UInt32 Occupation;
        public UInt32 Other;
        public UInt32 Personality;
        public UInt32 Role;
        public UInt32 Work;
        /// <summary>
        /// Byte and SByte here match the types of the IsSymetric and Sex properties exactly, while
        /// each String property pairs with one of the UInt32 slots above.
        /// </summary>
        public Byte IsSymetric;
        public SByte Sex;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 2)]
        private Byte[] _padt_8e45_0;
    }
#endregion

        #region Members
        public Int32 Age { get; set; }
        public String Appearance { get; set; }
        public String Backstory { get; set; }
        public String BornIn { get; set; }
        public String CharacterName { get; set; }
        public String Family { get; set; }
        public String ObjectIdol { get; set; }
        public String Objective { get; set; }
        public String Occupation { get; set; }
        public String Other { get; set; }
        public String Personality { get; set; }
        public String Role { get; set; }
        public String Work { get; set; }
        public Byte IsSymetric { get; set; }
        public SByte Sex { get; set; }
        #endregion Members
    }
    #endregion //BaseCharacter
}
