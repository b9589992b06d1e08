using System;
using System.Collections.Generic;
using System.Reflection;
using Access;
using Access.Base;
using Access.Draft;
using Access.Interop;
using Access.Interop.Native;
using Access.Interop.Extensions;
using Convert=Access.Interop.Convert;
using Reference=Access.Base.Reference;
using ListReference=Access.Base.ListReference;

namespace CalveDor.Structures
{
    /// <summary>
    /// Contains information about the portion of dialogues that needs to be displayed by the application.
    ///
    /// The content is defined by several elements :
    /// - The text element is a template containing all the information needed to display a portion of a dialogue.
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
    ///           <p>Generic name of the character who is displayed on the chat screen.</p>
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
    ///             <p>Link to the parent object (which gives for this class the link to the containing fragment).</p>
    ///           </td>
    ///       </tr>
    ///       <tr>
    ///          <td valign="top">Speaker</td>
    ///          <td>
    ///          <p>Link to an ObjectElravo character as a speaker (FROM).</p>
    ///         </td>
    ///      </tr>
    ///       <tr>
    ///           <td valign="top">TechnicalName</td>
    ///           <td>
    ///             <p>Short name used for reference (must be unique in the package and is typically auto-generated).</p>
    ///           </td>
    ///       </tr>
    ///       <tr>
    ///           <td valign="top">StageDirections</td>
    ///           <td>
    ///             <p>Stage directions that are not displayed on scene but are provided to explain the context for the scenarists.</p>
    ///           </td>
    ///       </tr>
    ///       <tr>
    ///           <td valign="top">Text</td>
    ///           <td>
    ///             <p>Text of the dialogue fragment to be displayed in accordance with the subDialog parameters (multiline string UTF8 limited to 26 characters).</p>
    ///           </td>
    ///       </tr>
    ///       <tr>
    ///           <td valign="top">MenuText</td>
    ///           <td>
    ///            <p>A shorter text of the dialogue fragment to be displayed for the context of interactive dialogue OUT connections.</p>
    ///           </td>
    ///      </tr>
    ///      <tr>
    ///          <td valign="top">Color</td>
    ///          <td>
    ///            <p>Color reserved to the designers in the ObjectElravo editor (R,G,B,A from 0 to 255 per channel).</p>
    ///          </td>
    ///      </tr>
    ///  </table></html>
    public class TextoDialogueFragment : IElravoObject, IConnectable, ITexto, IDialogueFragment, IElravoSubDialog, IElravoTemplate
    {
        /// <summary class="highlere">
        ///   Defines the internal id of a TextoDialogueFragment object.
        /// </summary>
        public const UInt16 ClassId = 65503;
        /// <summary>
        /// Same value as Texto.TemplateId, so the template members here are those listed in
        /// Texto.Layout. ClassId is shared with SubDialogDialogueFragment, so the two types differ
        /// only by TemplateId.
        /// </summary>
        public const UInt16 TemplateId = 47728;
        /// <summary>
        /// Unbound: ObjectHandle stays null. Unlike Texto, this type has no AttachTo, so an
        /// instance built here cannot be bound later.
        /// </summary>
        public TextoDialogueFragment()
        {
            ObjectHandle = null;
        }
        /// <summary>
        /// Create a <see cref="TextoDialogueFragment">TextoDialogueFragment</see> object by its object
        /// id.
        /// </summary>
        /// <param name="aObjectId">
        /// <para>The object id of the TextoDialogueFragment object to search for.</para>
        /// </param>
        public TextoDialogueFragment(UInt32 aObjectId)
        {
            ObjectHandle = Repository.GetObject(aObjectId);
            if (ObjectHandle == null)
            {
                // An absent object fails construction. The id prints in hex, e.g. 4096 gives
                // "Object 0x1000 could not be found."
                throw new System.Exception(string.Format("Object 0x{0:X} could not be found.",aObjectId));
            }
            // Class members (Parent, Speaker, TechnicalName, StageDirections, Text, MenuText,
            // Color) are filled first, then template members (Listeners, Vignettes,
            // GenericCharacterName, vignette names and types, Emotion). Static members are outside
            // these flags.
            ObjectHandle.CopyClassDataToManaged(this , BindingFlags.Public | BindingFlags.NonPublic|BindingFlags.Instance);
            ObjectHandle.CopyTemplateDataToManaged(this , BindingFlags.Public | BindingFlags.NonPublic|BindingFlags.Instance);
        }
        /// <summary>
        /// Create a <see cref="TextoDialogueFragment">TextoDialogueFragment</see> object by its name.
        /// </summary>
        /// <param name="aName">
        /// <para>The case-insensitive name of the TextoDialogueFragment object to search for.</para>
        /// </param>
        public TextoDialogueFragment(string aName)
        {
            // The lookup is scoped by ClassId, which SubDialogDialogueFragment shares. A given
            // name resolves to the same object through either type's name constructor.
            ObjectHandle = Repository.GetObjectByName(ClassId , aName);
            if (ObjectHandle == null)
            {
                throw new System.Exception(string.Format("Object {0} could not be found.",aName));
            }
            ObjectHandle.CopyClassDataToManaged(this , BindingFlags.Public | BindingFlags.NonPublic|BindingFlags.Instance);
            ObjectHandle.CopyTemplateDataToManaged(this , BindingFlags.Public | BindingFlags.NonPublic|BindingFlags.Instance);
        }
        /// <summary>
        /// Create a <see cref="TextoDialogueFragment">TextoDialogueFragment</see> object by its reference.
        /// </summary>
        /// <param name="aReference">
        /// <para>The <see cref="Reference">Reference</see> of the TextoDialogueFragment object to search for.</para>
        /// </param>  
        public TextoDialogueFragment(Access.Interop.Native.Reference aReference)
        {
            // The reference and IDataObject constructors take the handle as given. Only the id and
            // name constructors check for an absent object.
            ObjectHandle = Convert.ReferenceToDataObject(aReference);
            ObjectHandle.CopyClassDataToManaged(this , BindingFlags.Public | BindingFlags.NonPublic|BindingFlags.Instance);
            ObjectHandle.CopyTemplateDataToManaged(this , BindingFlags.Public | BindingFlags.NonPublic|BindingFlags.Instance);
        }
        /// <summary>
        /// Create a <see cref="TextoDialogueFragment">TextoDialogueFragment</see> object by its reference.
        /// </summary>
        /// <param name="aReference">
        /// <para>The <see cref="Reference">Reference</see> of the TextoDialogueFragment object to search for.</para>
        /// </param>  
        public TextoDialogueFragment(Reference aReference)
        {
            ObjectHandle = aReference.ToObject;
            ObjectHandle.CopyClassDataToManaged(this , BindingFlags.Public | BindingFlags.NonPublic|BindingFlags.Instance);
            ObjectHandle.CopyTemplateDataToManaged(this , BindingFlags.Public | BindingFlags.NonPublic|BindingFlags.Instance);
        }
        /// <summary>
        /// Create a <see cref="TextoDialogueFragment">TextoDialogueFragment</see> object by its <see cref="IDataObject">IDataObject</see>.
        /// </summary>
        /// <param name="aObject">
        /// <para>The IDataObject of the TextoDialogueFragment object to search for.</para>
        /// </param>  
        public TextoDialogueFragment(IDataObject aObject)
        {
            ObjectHandle = aObject;
            ObjectHandle.CopyClassDataToManaged(this , BindingFlags.Public | BindingFlags.NonPublic|BindingFlags.Instance);
            ObjectHandle.CopyTemplateDataToManaged(this , BindingFlags.Public | BindingFlags.NonPublic|BindingFlags.Instance);
        }
        /// <summary class="highlere">
        /// The <see cref="IDataObject">IDataObject</see> object.
        /// </summary>
        public IDataObject ObjectHandle { get; private set; }
        public Access.Interop.Native.Reference Ref
        {
            // Recomputed from ObjectHandle on each read rather than cached.
            get { return Convert.DataObjectToReference(ObjectHandle); }
        }
        /// <summary>
        /// No defaults: a member that neither copy call fills stays null, or zero for the sbyte
        /// members.
        /// </summary>
        public List<Connection> Connections { get; set; }
        public Reference Parent { get; set; }
        public Reference Speaker { get; set; }
        public string TechnicalName { get; set; }
        public string StageDirections { get; set; }
        public string Text { get; set; }
        public string MenuText { get; set; }
        public Byte4 Color { get; set; }
        public ListReference Listeners { get; set; }
        public ListReference Vignettes { get; set; }
        /// <summary>
        /// Comes from the Texto template and is not part of IElravoSubDialog, so code holding only
        /// that interface cannot reach it.
        /// </summary>
        public string GenericCharacterName { get; set; }
        public string VignetteName1 { get; set; }
        public string VignetteName2 { get; set; }
        public string VignetteName3 { get; set; }
        /// <summary>
        /// Signed bytes, as in Texto.Layout (eINT8), with range -128 to 127.
        /// </summary>
        public sbyte Emotion { get; set; }
        public sbyte VignetteType1 { get; set; }
        public sbyte VignetteType2 { get; set; }
        public sbyte VignetteType3 { get; set; }
    }
}
