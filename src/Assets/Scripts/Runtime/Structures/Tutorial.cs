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
    /// This template provides the information needed to explain the tutorials and the missions.
    /// </summary>
    ///
    /// <html><table border='0'>
    ///      <tr>
    ///          <th colspan='2'>
    ///           <b>Template Properties</b>
    ///          </th>
    ///      </tr>
    ///      <tr>
    ///          <td valign="top">Explanation</td>
    ///          <td>
    ///           <p>Text of the explication matching with a tutorial or a mission.</p>
    ///          </td>
    ///      </tr>
    ///      <tr>
    ///          <td valign="top">TargetObjectAssetName</td>
    ///           <td>
    ///            <p>Runtime name of the target object designed in scene.</p>
    ///           </td>
    ///      </tr>
    ///      <tr>
    ///          <td valign="top">FocusHalo</td>
    ///          <td>
    ///           <p>Focus halo in boolean mode : 0 = No, 1 = Yes.</p>
    ///          </td>
    ///      </tr>
    ///      <tr>
    ///          <td valign="top">PointingHand</td>
    ///          <td>
    ///            <p>Pointing hand in boolean mode : 0 = No, 1 = Yes.</p>
    ///          </td>
    ///      </tr>
    ///      <tr>
    ///          <td valign="top">Type</td>
    ///          <td>
    ///            <p>Type of the explanation used by the application (0 = none, 1 = tutorial, 2 = mission).</p>
    ///          </td>
    ///      </tr>
    /// </table></html>
    [GenerateMemberIdsAttribute]
    public class Tutorial : IElravoObject, ITutorial
    {
        /// <summary>
        /// Template-only type with no ClassId. It is built by id, reference or IDataObject, and has
        /// no name constructor.
        /// </summary>
        public const UInt16 TemplateId = 47736;
        /// <summary>
        /// One id per template member, in Layout order. None is assigned in this class.
        /// </summary>
        public static TemplateMemberId sExplanation;
        public static TemplateMemberId sTargetObjectAssetName;
        public static TemplateMemberId sFocusHalo;
        public static TemplateMemberId sPointingHand;
        public static TemplateMemberId sType;

        /// <summary>
        /// Pack = 1 pads nothing implicitly. The fields add up to 4 + 4 + 1 + 1 + 1 + 1 = 12 bytes,
        /// including the pad byte.
        /// </summary>
        [StructLayout(LayoutKind.Sequential , Pack = 1)]
        public struct Layout
        {
            public uint Explanation;      // size 1000 string (public)
            public uint TargetObjectAssetName;      // size 100 string (public)
            /// <summary>
            /// Each boolean is one byte. Only 0 (No) and 1 (Yes) have a meaning, though the byte
            /// itself accepts 0 to 255.
            /// </summary>
            public byte FocusHalo;      // der eBOOLEAN (public)
            public byte PointingHand;      // der eBOOLEAN (public)
            /// <summary>
            /// A raw signed value with no enum applied, so callers must check the 0/1/2 meanings
            /// themselves.
            /// </summary>
            public sbyte Type;      // der eINT8 (public)
            /// <summary>
            /// An explicit pad byte. Removing it changes the record from 12 to 11 bytes.
            /// </summary>
            private byte _padt_ba78_0;
        }
        /// <summary>
        /// Unbound: ObjectHandle is null. Ref then throws NullReferenceException, and both
        /// repository methods throw RepositoryException until AttachTo binds the object.
        /// </summary>
        public Tutorial()
        {
            ObjectHandle = null;
        }
        /// <summary>
        /// Create a <see cref="Tutorial">Tutorial</see> object by its object
        /// id.
        /// </summary>
        /// <param name="aObjectId">
        /// <para>The object id of the Tutorial object to search for.</para>
        /// </param>
        public Tutorial(UInt32 aObjectId)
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
        /// Create a <see cref="Tutorial">Tutorial</see> object by its reference.
        /// </summary>
        /// <param name="aReference">
        /// <para>The <see cref="Reference">Reference</see> of the Tutorial object to search for.</para>
        /// </param>  
        public Tutorial(Access.Interop.Native.Reference aReference)
        {
            ObjectHandle = Convert.ReferenceToDataObject(aReference);
            ObjectHandle.CopyTemplateDataToManaged(this , BindingFlags.Public | BindingFlags.NonPublic|BindingFlags.Instance);
        }
        /// <summary>
        /// Create a <see cref="Tutorial">Tutorial</see> object by its reference.
        /// </summary>
        /// <param name="aReference">
        /// <para>The <see cref="Reference">Reference</see> of the Tutorial object to search for.</para>
        /// </param>  
        public Tutorial(Reference aReference)
        {
            ObjectHandle = aReference.ToObject;
            ObjectHandle.CopyTemplateDataToManaged(this , BindingFlags.Public | BindingFlags.NonPublic|BindingFlags.Instance);
        }
        /// <summary>
        /// Create a <see cref="Tutorial">Tutorial</see> object by its <see cref="IDataObject">IDataObject</see>.
        /// </summary>
        /// <param name="aObject">
        /// <para>The IDataObject of the Tutorial object to search for.</para>
        /// </param>  
        public Tutorial(IDataObject aObject)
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
        public string Explanation { get; set; }
        public string TargetObjectAssetName { get; set; }
        public byte FocusHalo { get; set; }
        public byte PointingHand { get; set; }
        public sbyte Type { get; set; }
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
