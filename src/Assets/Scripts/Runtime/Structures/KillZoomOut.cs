/*
 * Binds a managed object to a repository object through its template and offers load and save
 * calls, but declares no data properties of its own. The constructors and AttachTo set the handle
 * and run the template-data copy. ReadFromRepository repeats that copy, and WriteToRepository
 * sends data back through an Instance handle. Both of these throw RepositoryException while the
 * object is unbound.
 */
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


        /// <summary>
        /// The same template id is used by KillZoomOutDialogueFragment.
        /// </summary>
        public const ushort TemplateId = 47744;

        /// <summary>
        /// Starts unbound. AttachTo must run before Read, Write or Ref, because Ref reads the
        /// handle directly.
        /// </summary>
        public KillZoomOut()
        {
            this.ObjectHandle = null;
        }

        /// <summary>
        /// A missing id throws with the id in hex; for example, 16 appears as 0x10.
        /// </summary>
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

        /// <summary>
        /// Replaces the current handle and loads the template data from the new one.
        /// </summary>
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

            // A handle that is not an Instance is refused with ConstMemberException, so it can be
            // read but not written.
            var lInstance = this.ObjectHandle as Instance;
            if (lInstance == null)
            {
                throw new ConstMemberException();
            }

            lInstance.SetTemplateDataFromManaged<KillZoomOut>(this, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        /// <summary>
        /// An unbound object throws; a bound one loads again from its handle.
        /// </summary>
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
