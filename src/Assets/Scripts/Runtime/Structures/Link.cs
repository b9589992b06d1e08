/*
 * Mirrors a link object's class data (parent, target, name, technical name, description, color and
 * a 2D position) as managed properties that can be loaded, reloaded and saved. Constructors bind
 * by id, by name within ClassId, from a reference or from a handle, then run the class-data copy;
 * AttachTo rebinds and copies again. ReadFromRepository and WriteToRepository reuse the class-data
 * path and throw RepositoryException while unbound. The nested Layout struct gives the packed
 * native field order.
 */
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
        /// <summary>
        /// Filter used by the name constructor.
        /// </summary>
        public const ushort ClassId = 65297;

        /// <summary>
        /// Class member ids rather than template ids, since Link loads and saves only class data.
        /// There is one per property, in the same order.
        /// </summary>
        public static ClassMemberId sParent;

        public static ClassMemberId sTarget;

        public static ClassMemberId sName;

        public static ClassMemberId sTechnicalName;

        public static ClassMemberId sDescription;

        public static ClassMemberId sColor;

        public static ClassMemberId sPositionX;

        public static ClassMemberId sPositionY;

        /// <summary>
        /// Unbound until AttachTo runs. Ref dereferences the handle, so it cannot be used before
        /// then.
        /// </summary>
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

        /// <summary>
        /// Searches only objects of ClassId and throws with the name if none matches.
        /// </summary>
        public Link(string aName)
        {
            this.ObjectHandle = Access.Repository.GetObjectByName(ClassId, aName);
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

        /// <summary>
        /// Replaces the handle and loads the class data from the new reference.
        /// </summary>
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

            // Only an Instance handle accepts writes; any other handle raises
            // ConstMemberException.
            var lInstance = this.ObjectHandle as Instance;
            if (lInstance == null)
            {
                throw new ConstMemberException();
            }

            // Sends class data, the only kind this type loads.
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

        /// <summary>
        /// Pack = 1 keeps the fields back to back with no padding.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Layout
        {

            public Access.Interop.Native.Reference Parent;

            public Access.Interop.Native.Reference Target;

            /// <summary>
            /// Text members are stored as uint values, not as strings.
            /// </summary>
            public uint Name;

            public uint TechnicalName;

            public uint Description;

            /// <summary>
            /// Color is four raw bytes stored inline here, while the managed property is a Byte4.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] Color;

            /// <summary>
            /// The position follows the color as two floats.
            /// </summary>
            public float PositionX;

            public float PositionY;
        }
    }
}
