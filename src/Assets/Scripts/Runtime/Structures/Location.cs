/*
 * Binds a managed Location to one repository object and moves its members both ways. Every
 * constructor except the default one first gets an IDataObject from an id, a name, a native or
 * base reference, or a handle, then at once passes this instance to CopyClassDataToManaged.
 * ObjectHandle is the only shared state. AttachTo rebinds it, ReadFromRepository repeats the copy,
 * and WriteToRepository hands the properties to SetClassDataFromManaged. An instance made with the
 * default constructor stays unbound until AttachTo is called, and both repository methods throw
 * until then. Layout lists the same members as a packed sequential struct.
 */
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
        /// <summary>
        /// Written in decimal; in hex it is 0xFF10, the form the other structure classes use for
        /// their ids. The name constructor passes it as the class key to GetObjectByName.
        /// </summary>
        public const ushort ClassId = 65296;

        /// <summary>
        /// There is one static id per data property, named s plus the property name, from sScaleX
        /// for ScaleX to sColor for Color. Nothing in this class assigns them.
        /// </summary>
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
            // A missing id is reported here, before any copy is tried. {0:X} prints uppercase hex
            // without padding, so id 255 gives "Object 0xFF could not be found."
            this.ObjectHandle = Access.Repository.GetObject(aObjectId);
            if (this.ObjectHandle == null)
            {
                throw new System.Exception(string.Format("Object 0x{0:X} could not be found.", aObjectId));
            }

            // Instance, Public and NonPublic are passed, so reflection-based copying may include
            // non-public instance members too. Each constructor, AttachTo and ReadFromRepository
            // pass these same flags.
            this.ObjectHandle.CopyClassDataToManaged<Location>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public Location(string aName)
        {
            this.ObjectHandle = Access.Repository.GetObjectByName(ClassId, aName);
            if (this.ObjectHandle == null)
            {
                throw new System.Exception(string.Format("Object {0} could not be found.", aName));
            }

            this.ObjectHandle.CopyClassDataToManaged<Location>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        public Location(Access.Interop.Native.Reference aReference)
        {
            // Unlike the id and name constructors, the reference and handle constructors do not
            // check the resolved handle for null before copying.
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

        /// <summary>
        /// Only the constructors and AttachTo set this; null means the instance is unbound.
        /// </summary>
        public Access.Base.IDataObject ObjectHandle { get; private set; }

        public Access.Interop.Native.Reference Ref
        {
            // Reads through ObjectHandle, so it throws NullReferenceException while the Location
            // is unbound.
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

        /// <summary>
        /// Because the ObjectHandle setter is private, this is the only way to bind an instance
        /// made with the default constructor. It copies from the new object at once, and edits not
        /// yet sent with WriteToRepository never reach the old object.
        /// </summary>
        public void AttachTo(Access.Interop.Native.Reference aReference)
        {
            this.ObjectHandle = Access.Interop.Convert.ReferenceToDataObject(aReference);
            this.ObjectHandle.CopyClassDataToManaged<Location>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        /// <summary>
        /// The checks run in order. An unbound instance throws RepositoryException. A handle that
        /// is an IDataObject but not an Instance throws ConstMemberException, so only Instance
        /// handles are written to.
        /// </summary>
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

        /// <summary>
        /// Sequential layout with Pack = 1 keeps the fields in declared order with no padding, so
        /// each offset is the sum of the sizes before it: ScaleX at 0, ScaleY at 4, Image at 8.
        /// Reordering or retyping a field shifts every later offset.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Layout
        {

            public float ScaleX;

            public float ScaleY;

            public Access.Interop.Native.Reference Image;

            /// <summary>
            /// The three text members are held as uint here, while the managed properties are
            /// strings.
            /// </summary>
            public uint Name;

            public uint TechnicalName;

            public uint Description;

            public Access.Interop.Native.ListReference Children;

            /// <summary>
            /// ByValArray with SizeConst 4 embeds exactly four bytes in the struct, one for each
            /// field of the Byte4 Color property.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] Color;
        }
    }
}
