using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Access;
using Access.Base;
using Access.Interop;
using Reference=Access.Base.Reference;
using Convert=Access.Interop.Convert;

namespace CalveDor.Structures
{  
    /// <summary>
    /// This object is used to tag a zone in the workspace. Zones are useful to hide or to show part of workspace. Zones are used to help the designer to organize the workspace.
    ///
    /// </summary>
    ///
    /// <html><table border='0'>
    ///       <tr>
    ///           <th colspan='2'>
    ///           <b>Class Properties</b>
    ///           </th>
    ///       </tr>
    ///       <tr>
    ///           <td valign="top">Parent</td>
    ///           <td>
    ///             <p>Link to the parent object (any ElravoObject except shortcuts).</p>
    ///           </td>
    ///       </tr>
    ///       <tr>
    ///           <td valign="top">Image</td>
    ///            <td>
    ///              <p>The rectangle that defines the position and the size of the zone is defined se</p>
    ///            </td>
    ///       </tr>
    ///       <tr>
    ///           <td valign="top">Name</td>
    ///           <td>
    ///             <p>Short name of the item which can be edited in the ObjectElravo editor (UTF8 limited to 30 characters).</p>
    ///           </td>
    ///       </tr>
    ///       <tr>
    ///           <td valign="top">TechnicalName</td>
    ///           <td>
    ///             <p>Short descriptor used for references (defined by default by the ObjectElravo editor).</p>
    ///           </td>
    ///       </tr>
    ///       <tr>
    ///           <td valign="top">Description</td>
    ///           <td>
    ///             <p>Text description of the Zone eg. Designer comment (multiline string UTF8 limited to 999 characters).</p>
    ///           </td>
    ///       </tr>
    ///       <tr>
    ///           <td valign="top">Points</td>
    ///           <td>
    ///             <p>List of X/Y points for the shape of the zone when this zone is the freehand polygonal type.</p>
    ///           </td>
    ///       </tr>
    ///       <tr>
    ///           <td valign="top">Children</td>
    ///            <td>
    ///              <p>Multiple entity links to the children objects (may contain any ElravoObjects except shortcuts or ElravoExternalLink)L this link allows the designer to move as a group all the items in the zone and to share attributes to all the zone items.</p>
    ///            </td>
    ///       </tr>
    ///       <tr>
    ///           <td valign="top">ShapeType</td>
    ///           <td>
    ///             <p>Place holder for further development to change the shape of the zone (eg. rounded box, Ballon, Rectangle, Freehand).</p>
    ///           </td>
    ///       </tr>
    ///       <tr>
    ///           <td valign="top">Style</td>
    ///           <td>
    ///             <p>Objet Color used in the definition of the Zone when not freehand type.</p>
    ///           </td>
    ///       </tr>
    ///  </table></html>
    [GenerateMemberIdsAttribute]
    public class Zone : IElravoObject, IZone
    {
        /// <summary class="highlere">
        ///   Defines the internal id of a Zone object.
        /// </summary>
        public const UInt16 ClassId = 65392;
        /// <summary>
        /// One id per class member, in Layout order. None is assigned in this class.
        /// </summary>
        public static ClassMemberId sParent;
        public static ClassMemberId sImage;
        public static ClassMemberId sName;
        public static ClassMemberId sTechnicalName;
        public static ClassMemberId sDescription;
        public static ClassMemberId sPoints;
        public static ClassMemberId sChildren;
        public static ClassMemberId sShapeType;
        public static ClassMemberId sColor;
        /// <summary>
        /// Pack = 1 adds no implicit padding, so every field must match the native record in order
        /// and size. ShapeType and the 3-byte pad after it take 4 bytes before Color.
        /// </summary>
        [StructLayout(LayoutKind.Sequential , Pack = 1)]
        public struct Layout
        {
            public Access.Interop.Native.Reference Parent;      // link (private)
            public Access.Interop.Native.Reference Image;      // link (private)
            /// <summary>
            /// Each string is a 4-byte uint slot, not inline text. The size is one more than the
            /// editor limit in the table: Name 31 for 30 characters, Description 1000 for 999.
            /// </summary>
            public uint Name;      // size 31 string (public)
            public uint TechnicalName;      // size 128 string (public)
            public uint Description;      // size 1000 string (public)
            /// <summary>
            /// Noted as char[200] in the native record. Points carries the freehand polygon's X/Y
            /// data as raw bytes, and this class does not decode them.
            /// </summary>
            public byte[] Points;      // char[200] (private)
            public Access.Interop.Native.ListReference Children;      // list (private)
            /// <summary>
            /// Unsigned (eUINT8), unlike the signed fields of Texto, so values run 0 to 255.
            /// </summary>
            public byte ShapeType;      // der eUINT8 (public)
            /// <summary>
            /// Pad bytes with no data. Dropping or resizing them moves Color within the record.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray , SizeConst = 3)]
            private byte[] _padc_ff70_0;
            [MarshalAs(UnmanagedType.ByValArray , SizeConst = 4)]
            public byte[] Color;      // char[4] (private)
        }
        /// <summary>
        /// Unbound: ObjectHandle is null. Ref then throws NullReferenceException, and both
        /// repository methods throw RepositoryException until AttachTo binds the object.
        /// </summary>
        public Zone()
        {
            ObjectHandle = null;
        }
        /// <summary>
        /// Create a <see cref="Zone">Zone</see> object by its object
        /// id.
        /// </summary>
        /// <param name="aObjectId">
        /// <para>The object id of the Zone object to search for.</para>
        /// </param>
        public Zone(UInt32 aObjectId)
        {
            ObjectHandle = Repository.GetObject(aObjectId);
            if (ObjectHandle == null)
            {
                throw new System.Exception(string.Format("Object 0x{0:X} could not be found.",aObjectId));
            }
            // Only class data is copied, since Zone has a ClassId and no TemplateId.
            ObjectHandle.CopyClassDataToManaged(this , BindingFlags.Public | BindingFlags.NonPublic|BindingFlags.Instance);
        }
        /// <summary>
        /// Create a <see cref="Zone">Zone</see> object by its name.
        /// </summary>
        /// <param name="aName">
        /// <para>The case-insensitive name of the Zone object to search for.</para>
        /// </param>
        public Zone(string aName)
        {
            ObjectHandle = Repository.GetObjectByName(ClassId , aName);
            if (ObjectHandle == null)
            {
                throw new System.Exception(string.Format("Object {0} could not be found.",aName));
            }
            ObjectHandle.CopyClassDataToManaged(this , BindingFlags.Public | BindingFlags.NonPublic|BindingFlags.Instance);
        }
        /// <summary>
        /// Create a <see cref="Zone">Zone</see> object by its reference.
        /// </summary>
        /// <param name="aReference">
        /// <para>The <see cref="Reference">Reference</see> of the Zone object to search for.</para>
        /// </param>  
        public Zone(Access.Interop.Native.Reference aReference)
        {
            // The reference and IDataObject constructors take the handle as given. Only the id and
            // name constructors check for an absent object.
            ObjectHandle = Convert.ReferenceToDataObject(aReference);
            ObjectHandle.CopyClassDataToManaged(this , BindingFlags.Public | BindingFlags.NonPublic|BindingFlags.Instance);
        }
        /// <summary>
        /// Create a <see cref="Zone">Zone</see> object by its reference.
        /// </summary>
        /// <param name="aReference">
        /// <para>The <see cref="Reference">Reference</see> of the Zone object to search for.</para>
        /// </param>  
        public Zone(Reference aReference)
        {
            ObjectHandle = aReference.ToObject;
            ObjectHandle.CopyClassDataToManaged(this , BindingFlags.Public | BindingFlags.NonPublic|BindingFlags.Instance);
        }
        /// <summary>
        /// Create a <see cref="Zone">Zone</see> object by its <see cref="IDataObject">IDataObject</see>.
        /// </summary>
        /// <param name="aObject">
        /// <para>The IDataObject of the Zone object to search for.</para>
        /// </param>  
        public Zone(IDataObject aObject)
        {
            ObjectHandle = aObject;
            ObjectHandle.CopyClassDataToManaged(this , BindingFlags.Public | BindingFlags.NonPublic|BindingFlags.Instance);
        }
        /// <summary class="highlere">
        /// The <see cref="IDataObject">IDataObject</see> object.
        /// </summary>
        public IDataObject ObjectHandle { get; private set; }
        public Access.Interop.Native.Reference Ref
        {
            get { return ObjectHandle.Ref; }
        }
        public Reference Parent { get; set; }
        public Reference Image { get; set; }
        public string Name { get; set; }
        public string TechnicalName { get; set; }
        public string Description { get; set; }
        public byte[] Points { get; set; }
        public ListReference Children { get; set; }
        public byte ShapeType { get; set; }
        /// <summary>
        /// The table's Style row describes this member. It is Byte4 here and a 4-byte array in
        /// Layout.
        /// </summary>
        public Byte4 Color { get; set; }
        /// <summary class="text-highlere">
        /// <para>Updates this object using the values of the object located at the specified reference.</para>
        /// </summary>
        /// <param name="aReference">
        /// <para>The referenced object to copy the values from.</para>
        /// </param>
        public void AttachTo(Access.Interop.Native.Reference aReference)
        {
            // Rebinds and overwrites every class member. Edits not yet written back are lost.
            ObjectHandle = Convert.ReferenceToDataObject(aReference);
            ObjectHandle.CopyClassDataToManaged(this , BindingFlags.Public | BindingFlags.NonPublic|BindingFlags.Instance);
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
            handle.SetClassDataFromManaged(this , BindingFlags.Public | BindingFlags.NonPublic|BindingFlags.Instance);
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
            ObjectHandle.CopyClassDataToManaged(this , BindingFlags.Public | BindingFlags.NonPublic|BindingFlags.Instance);
        }
    }
}
