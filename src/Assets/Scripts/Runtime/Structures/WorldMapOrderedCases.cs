using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Access;
using Access.Base;
using Access.Interop;
using Reference=Access.Base.Reference;
using Convert=Access.Interop.Convert;
namespace CalveDor.Structures
{
    /// <summary>
    /// This template contains the order in which the cases should be displayed in the interface. It's locational, this means that each location has its own WorlMapOrederedCases widget.
    ///
    /// </summary>
    ///
    /// <html><table border='0'>
    ///      <tr>
    ///          <th colspan='2'>
    ///           <b>Template Properties</b>
    ///          </th>
    ///      </tr>
    ///      <tr>
    ///          <td valign="top">OrderedCases</td>
    ///          <td>
    ///           <p>String containing the ID's of the cases. The ID's are referenced to the Assets list/StringList indexes and the cases will be sorted accordingly to the order of the list. Format: ID's separated by a "," without a space. Example: "17,3,4,35,6,23,12,4,56,4789,23,56,564,".</p>
    ///          </td>
    ///      </tr>
    /// </table></html>
    [GenerateMemberIdsAttribute]
    public class WorldMapOrderedCases : IElravoObject, IWorldMapOrderedCases
    {
        /// <summary>
        /// Template-only type with no ClassId. It is built by id, reference or IDataObject, and has
        /// no name constructor.
        /// </summary>
        public const UInt16 TemplateId = 47746;
        public static TemplateMemberId sOrderedCases;
        [StructLayout(LayoutKind.Sequential , Pack = 1)]
        public struct Layout
        {
            /// <summary>
            /// The single string is held as a 4-byte uint slot, not inline text. Size 1000 is its
            /// capacity.
            /// </summary>
            public uint OrderedCases;      // size 1000 string (public)
        }
        /// <summary>
        /// Unbound: ObjectHandle is null. Ref then throws NullReferenceException, and both
        /// repository methods throw RepositoryException until AttachTo binds the object.
        /// </summary>
        public WorldMapOrderedCases()
        {
            ObjectHandle = null;
        }
        /// <summary>
        /// Create a <see cref="WorldMapOrderedCases">WorldMapOrderedCases</see> object by its object
        /// id.
        /// </summary>
        /// <param name="aObjectId">
        /// <para>The object id of the WorldMapOrderedCases object to search for.</para>
        /// </param>
        public WorldMapOrderedCases(UInt32 aObjectId)
        {
            ObjectHandle = Repository.GetObject(aObjectId);
            if (ObjectHandle == null)
            {
                throw new System.Exception(string.Format("Object 0x{0:X} could not be found.",aObjectId));
            }
            // Only template data is copied.
            ObjectHandle.CopyTemplateDataToManaged(this , BindingFlags.Public | BindingFlags.NonPublic|BindingFlags.Instance);
        }
        /// <summary>
        /// Create a <see cref="WorldMapOrderedCases">WorldMapOrderedCases</see> object by its reference.
        /// </summary>
        /// <param name="aReference">
        /// <para>The <see cref="Reference">Reference</see> of the WorldMapOrderedCases object to search for.</para>
        /// </param>  
        public WorldMapOrderedCases(Access.Interop.Native.Reference aReference)
        {
            ObjectHandle = Convert.ReferenceToDataObject(aReference);
            ObjectHandle.CopyTemplateDataToManaged(this , BindingFlags.Public | BindingFlags.NonPublic|BindingFlags.Instance);
        }
        /// <summary>
        /// Create a <see cref="WorldMapOrderedCases">WorldMapOrderedCases</see> object by its reference.
        /// </summary>
        /// <param name="aReference">
        /// <para>The <see cref="Reference">Reference</see> of the WorldMapOrderedCases object to search for.</para>
        /// </param>  
        public WorldMapOrderedCases(Reference aReference)
        {
            ObjectHandle = aReference.ToObject;
            ObjectHandle.CopyTemplateDataToManaged(this , BindingFlags.Public | BindingFlags.NonPublic|BindingFlags.Instance);
        }
        /// <summary>
        /// Create a <see cref="WorldMapOrderedCases">WorldMapOrderedCases</see> object by its <see cref="IDataObject">IDataObject</see>.
        /// </summary>
        /// <param name="aObject">
        /// <para>The IDataObject of the WorldMapOrderedCases object to search for.</para>
        /// </param>  
        public WorldMapOrderedCases(IDataObject aObject)
        {
            ObjectHandle = aObject;
            ObjectHandle.CopyTemplateDataToManaged(this , BindingFlags.Public | BindingFlags.NonPublic|BindingFlags.Instance);
        }
        /// <summary class="highlere">
        /// The <see cref="IDataObject">IDataObject</see> object.
        /// </summary>
        public IDataObject ObjectHandle { get; private set; }
        public Access.Interop.Native.Reference Ref
        {
            get { return ObjectHandle.Ref; }
        }
        /// <summary>
        /// Raw comma-separated IDs, kept unparsed here. The documented format ends with a comma, so
        /// string.Split(',') on "17,3," gives "17", "3" and a trailing empty entry. IDs can also
        /// repeat, as 4 does in the documented example.
        /// </summary>
        public string OrderedCases { get; set; }
        /// <summary class="text-highlere">
        /// <para>Updates this object using the values of the object located at the specified reference.</para>
        /// </summary>
        /// <param name="aReference">
        /// <para>The referenced object to copy the values from.</para>
        /// </param>
        public void AttachTo(Access.Interop.Native.Reference aReference)
        {
            // Rebinds and overwrites OrderedCases. Edits not yet written back are lost.
            ObjectHandle = Convert.ReferenceToDataObject(aReference);
            ObjectHandle.CopyTemplateDataToManaged(this , BindingFlags.Public | BindingFlags.NonPublic|BindingFlags.Instance);
        }
        /// <summary class="text-highlere">
        /// <para>Copies all public/protected values of this object back to the repository.</para>
        /// </summary>
        public void WriteToRepository()
        {
            if (ObjectHandle == null)
            {
                 throw new RepositoryException("The object is not bound to the repository.");          
            }
            // Writing needs an Instance handle; other IDataObject kinds raise
            // ConstMemberException.
            Instance handle = ObjectHandle as Instance;
            if (handle == null)
            {
                 throw new Access.Base.ConstMemberException();
            }
            handle.SetTemplateDataFromManaged(this , BindingFlags.Public | BindingFlags.NonPublic|BindingFlags.Instance);
        }
        /// <summary class="text-highlere">
        /// <para>Updates the public/protected values of this object using the repository.</para>
        /// </summary>
        public void ReadFromRepository()
        {
            if (ObjectHandle == null)
            {
                 throw new RepositoryException("The object is not bound to the repository.");          
            }
            // Repository values replace the local ones, discarding edits that were not written
            // back.
            ObjectHandle.CopyTemplateDataToManaged(this , BindingFlags.Public | BindingFlags.NonPublic|BindingFlags.Instance);
        }
    }
}
