using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Access;
using Access.Base;
using Access.Interop;
using Reference = Access.Base.Reference;
using Convert = Access.Interop.Convert;

namespace CalveDor.Structures
{  
    /// <summary>
    /// This object is available to provide a text with its parent thanks to the object relationship tree. Usually this object is not used and the title or name of the relevant objects is directly displayed. But for flexibility purposes, this object can be used optionally to display a caption for workspace handlers.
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
    ///             <p>Link to the parent object (any ElravoObject except shortcut).</p>
    ///           </td>
    ///       </tr>
    ///       <tr>
    ///           <td valign="top">Children</td>
    ///            <td>
    ///              <p>Multiple entity links to the children objects (may contain any ElravoObjects except ElravoExternalLink).</p>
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
    ///           <td valign="top">Text</td>
    ///           <td>
    ///             <p>Text caption of the dialogue fragment or asset to be displayed like the situation description for the design tools (multiline string UTF8 limited to 999 characters).</p>
    ///           </td>
    ///       </tr>
    ///       <tr>
    ///           <td valign="top">Color</td>
    ///           <td>
    ///             <p>Color reserved to the designers in the ObjectElravo editor (R,G,B,A from 0 to 255 per channel).</p>
    ///           </td>
    ///       </tr>
    ///  </table></html>
    [GenerateMemberIdsAttribute]
    public class TextObject : IElravoObject, ITextObject
    {
        /// <summary class="highlere">
        ///   Defines the internal id of a TextObject object.
        /// </summary>
        public const UInt16 ClassId = 65495;
        /// <summary>
        /// One id per class member, declared in the same order as Layout. None is assigned in this
        /// class.
        /// </summary>
        public static ClassMemberId sParent;
        public static ClassMemberId sChildren;
        public static ClassMemberId sName;
        public static ClassMemberId sTechnicalName;
        public static ClassMemberId sText;
        public static ClassMemberId sColor;
        /// <summary>
        /// Pack = 1 inserts no padding, so field order and sizes must match the native record byte
        /// for byte. Reordering or retyping a field shifts every field after it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential , Pack = 1)]
        public struct Layout
        {
            public Access.Interop.Native.Reference Parent;      // link (private)
            public Access.Interop.Native.ListReference Children;      // list (private)
            /// <summary>
            /// Each string is held as a 4-byte uint in the record, not as inline text. The size is
            /// one more than the editor limit in the table: 31 for the 30-character Name, 1000 for
            /// the 999-character Text.
            /// </summary>
            public uint Name;      // size 31 string (public)
            public uint TechnicalName;      // size 128 string (public)
            public uint Text;      // size 1000 string (public)
            /// <summary>
            /// ByValArray with SizeConst 4 marshals Color as exactly four inline bytes, in R, G, B,
            /// A order per the table.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray , SizeConst = 4)]
            public byte[] Color;      // char[4] (private)
        }
        /// <summary>
        /// Unbound: ObjectHandle is null. Ref then throws NullReferenceException, and both
        /// repository methods throw RepositoryException until AttachTo binds the object.
        /// </summary>
        public TextObject()
        {
            ObjectHandle = null;
        }
        /// <summary>
        /// Create a <see cref="TextObject">TextObject</see> object by its object
        /// id.
        /// </summary>
        /// <param name="aObjectId">
        /// <para>The object id of the TextObject object to search for.</para>
        /// </param>
        public TextObject(UInt32 aObjectId)
        {
            ObjectHandle = Repository.GetObject(aObjectId);
            if (ObjectHandle == null)
            {
                throw new System.Exception(string.Format("Object 0x{0:X} could not be found.",aObjectId));
            }
            // Only class data is copied, since this type has a ClassId and no TemplateId.
            ObjectHandle.CopyClassDataToManaged(this , BindingFlags.Public | BindingFlags.NonPublic|BindingFlags.Instance);
        }
        /// <summary>
        /// Create a <see cref="TextObject">TextObject</see> object by its name.
        /// </summary>
        /// <param name="aName">
        /// <para>The case-insensitive name of the TextObject object to search for.</para>
        /// </param>
        public TextObject(string aName)
        {
            ObjectHandle = Repository.GetObjectByName(ClassId , aName);
            if (ObjectHandle == null)
            {
                throw new System.Exception(string.Format("Object {0} could not be found.",aName));
            }
            ObjectHandle.CopyClassDataToManaged(this , BindingFlags.Public | BindingFlags.NonPublic|BindingFlags.Instance);
        }
        /// <summary>
        /// Create a <see cref="TextObject">TextObject</see> object by its reference.
        /// </summary>
        /// <param name="aReference">
        /// <para>The <see cref="Reference">Reference</see> of the TextObject object to search for.</para>
        /// </param>  
        public TextObject(Access.Interop.Native.Reference aReference)
        {
            ObjectHandle = Convert.ReferenceToDataObject(aReference);
            ObjectHandle.CopyClassDataToManaged(this , BindingFlags.Public | BindingFlags.NonPublic|BindingFlags.Instance);
        }
        /// <summary>
        /// Create a <see cref="TextObject">TextObject</see> object by its reference.
        /// </summary>
        /// <param name="aReference">
        /// <para>The <see cref="Reference">Reference</see> of the TextObject object to search for.</para>
        /// </param>  
        public TextObject(Reference aReference)
        {
            ObjectHandle = aReference.ToObject;
            ObjectHandle.CopyClassDataToManaged(this , BindingFlags.Public | BindingFlags.NonPublic|BindingFlags.Instance);
        }
        /// <summary>
        /// Create a <see cref="TextObject">TextObject</see> object by its <see cref="IDataObject">IDataObject</see>.
        /// </summary>
        /// <param name="aObject">
        /// <para>The IDataObject of the TextObject object to search for.</para>
        /// </param>  
        public TextObject(IDataObject aObject)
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
            // Read through the handle on every access, never cached.
            get { return ObjectHandle.Ref; }
        }
        public Reference Parent { get; set; }
        public ListReference Children { get; set; }
        public string Name { get; set; }
        public string TechnicalName { get; set; }
        public string Text { get; set; }
        public Byte4 Color { get; set; }
        /// <summary class="text-highlere">
        /// <para>Updates this object using the values of the object located at the specified reference.</para>
        /// </summary>
        /// <param name="aReference">
        /// <para>The referenced object to copy the values from.</para>
        /// </param>
        public void AttachTo(Access.Interop.Native.Reference aReference)
        {
            // Rebinds to another object and overwrites every copied member. Edits not yet written
            // with WriteToRepository are lost.
            ObjectHandle = Convert.ReferenceToDataObject(aReference);
            ObjectHandle.CopyClassDataToManaged(this , BindingFlags.Public | BindingFlags.NonPublic|BindingFlags.Instance);
        }
        /// <summary class="text-highlere">
        /// <para>Copies all public/protected values of this object back to the repository.</para>
        /// </summary>
        public void WriteToRepository()
        {
            // Catches the unbound state left by the parameterless constructor.
            if (ObjectHandle == null)
            {
                 throw new RepositoryException("The object is not bound to the repository.");          
            }
            // Only an Instance handle can be written. Any other IDataObject kind is refused with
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
            // Repository values replace the current member values, discarding local edits that
            // were not written back.
            ObjectHandle.CopyClassDataToManaged(this , BindingFlags.Public | BindingFlags.NonPublic|BindingFlags.Instance);
        }
    }
}
