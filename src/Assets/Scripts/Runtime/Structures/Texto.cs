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
    /// This template allows to set the parameters of the objects displayed in any dialogues.
    /// The goal is to give all the needed parameters to the application after parsing to display properly the content of any dialogues.
    /// To easily set the parameters of the objects displayed, extra assets and concepts of object types are created in ObjectElravo:
    /// - The VO objects created from the VG model consolidates all the people who have a voice over part.
    /// - The Listeners objects list the people who might interact thanks to dialogues for the quests.
    /// - The Vignettes objects list the images and pictures which can be positioned in the margins of the dialogues.
    /// </summary>
    ///
    /// <html><table border='0'>
    ///      <tr>
    ///          <th colspan='2'>
    ///           <b>Template Properties</b>
    ///          </th>
    ///      </tr>
    ///      <tr>
    ///          <td valign="top">Listeners</td>
    ///          <td>
    ///           <p>Links to the ObjectElravo characters concerned by this subDialog as listeners (TO).</p>
    ///          </td>
    ///      </tr>
    ///      <tr>
    ///          <td valign="top">Vignettes</td>
    ///           <td>
    ///            <p>Multiple entity links to the ObjectElravo vignettes which will be displayed with this dialog fragment.</p>
    ///           </td>
    ///      </tr>
    ///      <tr>
    ///          <td valign="top">GenericCharacterName</td>
    ///          <td>
    ///           <p>Generic name of the character who will be displayed on the chat screen.</p>
    ///          </td>
    ///      </tr>
    ///      <tr>
    ///           <td valign="top">VignetteName1</td>
    ///           <td>
    ///           <p>Name to display on the first vignette (can be empty).</p>
    ///           </td>
    ///       </tr>
    ///       <tr>
    ///           <td valign="top">VignetteName2</td>
    ///           <td>
    ///           <p>Name to display on the second vignette (can be empty).</p>
    ///           </td>
    ///       </tr>
    ///      <tr>
    ///          <td valign="top">VignetteName3</td>
    ///          <td>
    ///            <p>Name to display on the third vignette (can be empty).</p>
    ///          </td>
    ///      </tr>
    ///      <tr>
    ///          <td valign="top">Emotion</td>
    ///          <td>
    ///            <p>Emotion in three rows allowed for the first and the second vignette (UINT8 value, <see cref="Emotions"/>).</p>
    ///          </td>
    ///      </tr>
    ///      <tr>
    ///          <td valign="top">VignetteType1</td>
    ///          <td>
    ///            <p>Type of the first vignette among a list of types (<see cref="VignetteTypes"/>).</p>
    ///          </td>
    ///      </tr>
    ///      <tr>
    ///          <td valign="top">VignetteType2</td>
    ///          <td>
    ///           <p>Type of the second vignette among a list of types (<see cref="VignetteTypes"/>).</p>
    ///          </td>
    ///      </tr>
    ///      <tr>
    ///         <td valign="top">VignetteType3</td>
    ///         <td>
    ///           <p>Type of the third vignette among a list of types (<see cref="VignetteTypes"/>).</p>
    ///         </td>
    ///      </tr>
    /// </table></html>
    [GenerateMemberIdsAttribute]
    public class Texto : IElravoObject, ITexto
    {
        /// <summary>
        /// Template-only type with no ClassId. It is built by id, reference or IDataObject, and has
        /// no name constructor. TextoDialogueFragment uses the same TemplateId, so its template
        /// members follow this Layout.
        /// </summary>
        public const UInt16 TemplateId = 47728;
        /// <summary>
        /// One id per template member, in Layout order. None is assigned in this class.
        /// </summary>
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

        /// <summary>
        /// Pack = 1 adds no padding, so fields must match the native record in order and size. The
        /// four trailing sbytes fill 4 bytes together, and no pad field follows them.
        /// </summary>
        [StructLayout(LayoutKind.Sequential , Pack = 1)]
        public struct Layout
        {
          public Access.Interop.Native.ListReference Listeners;      // list (public)
          public Access.Interop.Native.ListReference Vignettes;      // list (public)
          /// <summary>
          /// Each string is a 4-byte uint slot, not inline text. Size 30 is the capacity of each
          /// name.
          /// </summary>
          public uint GenericCharacterName;      // size 30 string (public)
          public uint VignetteName1;      // size 30 string (public)
          public uint VignetteName2;      // size 30 string (public)
          public uint VignetteName3;      // size 30 string (public)
          /// <summary>
          /// Signed 8-bit (eINT8). A stored byte above 127 reads back negative, e.g. 0xC8 (200)
          /// becomes -56.
          /// </summary>
          public sbyte Emotion;      // der eINT8 (public)
          public sbyte VignetteType1;      // der eINT8 (public)
          public sbyte VignetteType2;      // der eINT8 (public)
          public sbyte VignetteType3;      // der eINT8 (public)
        }
        /// <summary>
        /// Unbound: ObjectHandle is null. Ref then throws NullReferenceException, and both
        /// repository methods throw RepositoryException until AttachTo binds the object.
        /// </summary>
        public Texto()
        {
            ObjectHandle = null;
        }
        /// <summary>
        /// Create a <see cref="Texto">Texto</see> object by its object
        /// id.
        /// </summary>
        /// <param name="aObjectId">
        /// <para>The object id of the Texto object to search for.</para>
        /// </param>
        public Texto(UInt32 aObjectId)
        {
            ObjectHandle = Repository.GetObject(aObjectId);
            if (ObjectHandle == null)
            {
                throw new System.Exception(string.Format("Object 0x{0:X} could not be found.",aObjectId));
            }
            // Only template data is copied; this type has no class members.
            ObjectHandle.CopyTemplateDataToManaged(this , BindingFlags.Public | BindingFlags.NonPublic|BindingFlags.Instance);
        }
        /// <summary>
        /// Create a <see cref="Texto">Texto</see> object by its reference.
        /// </summary>
        /// <param name="aReference">
        /// <para>The <see cref="Reference">Reference</see> of the Texto object to search for.</para>
        /// </param>  
        public Texto(Access.Interop.Native.Reference aReference)
        {
            // No check for an absent object on this path, unlike the id constructor.
            ObjectHandle = Convert.ReferenceToDataObject(aReference);
            ObjectHandle.CopyTemplateDataToManaged(this , BindingFlags.Public | BindingFlags.NonPublic|BindingFlags.Instance);
        }
        /// <summary>
        /// Create a <see cref="Texto">Texto</see> object by its reference.
        /// </summary>
        /// <param name="aReference">
        /// <para>The <see cref="Reference">Reference</see> of the Texto object to search for.</para>
        /// </param>  
        public Texto(Reference aReference)
        {
            ObjectHandle = aReference.ToObject;
            ObjectHandle.CopyTemplateDataToManaged(this , BindingFlags.Public | BindingFlags.NonPublic|BindingFlags.Instance);
        }
        /// <summary>
        /// Create a <see cref="Texto">Texto</see> object by its <see cref="IDataObject">IDataObject</see>.
        /// </summary>
        /// <param name="aObject">
        /// <para>The IDataObject of the Texto object to search for.</para>
        /// </param>  
        public Texto(IDataObject aObject)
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
        public ListReference Listeners { get; set; }
        public ListReference Vignettes { get; set; }
        public string GenericCharacterName { get; set; }
        public string VignetteName1 { get; set; }
        public string VignetteName2 { get; set; }
        public string VignetteName3 { get; set; }
        public sbyte Emotion { get; set; }
        public sbyte VignetteType1 { get; set; }
        public sbyte VignetteType2 { get; set; }
        public sbyte VignetteType3 { get; set; }
        /// <summary class="text-highlere">
        /// <para>Updates this object using the values of the object located at the specified reference.</para>
        /// </summary>
        /// <param name="aReference">
        /// <para>The referenced object to copy the values from.</para>
        /// </param>
        public void AttachTo(Access.Interop.Native.Reference aReference)
        {
            // Rebinds and overwrites every template member. Edits not yet written back are lost.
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
