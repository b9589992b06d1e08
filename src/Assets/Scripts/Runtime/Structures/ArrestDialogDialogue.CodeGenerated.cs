/*
 * Binds a repository object of the Dialogue class that carries the arrest-dialog template. It
 * exposes both the object's class members (parent, children, name, color and the rest) and its
 * template members as properties. Every constructor but the parameterless one sets ObjectHandle,
 * then copies class data first and template data second. The class has no write-back or rebinding
 * method, so values are read only at construction.
 */
using Access;
using Access.Base;
using Access.Interop;
using Access.Interop.Native;
using System;
using System.Reflection;

namespace CalveDor
{
    namespace Structures
    {
        // Wrapper for "ArrestDialog" of type "Dialogue".
        // Note: Use instances of this class only temporary unless pinned.
        // Note2: The Ref property will not be read or written.
        public class ArrestDialogDialogue : IElravoDialog, IElravoObject, IArrestDialog, Access.Draft.IConnectable, IDialogue, IFlowFragment
        {
            /// <summary>
            /// Leaves ObjectHandle null. Nothing in this class binds it later, so such an instance
            /// keeps its default property values.
            /// </summary>
            public             ArrestDialogDialogue              ()
            {
                ObjectHandle  = null;
            }
            public             ArrestDialogDialogue              (uint        aObjectId)
            {
                // Looks up the object by id; a missing id throws with the id in hex, so 26 appears
                // as 0x1A.
                ObjectHandle                                          = Repository.       GetObject (                                aObjectId);
                if (ObjectHandle == null)
                    throw new Exception (string.Format ("Object 0x{0:X} could not be found.",                                aObjectId));

                // Class data is copied before template data, and both copies get the same public
                // and non-public instance binding flags.
                ObjectHandle.CopyClassDataToManaged<ArrestDialogDialogue>    (this, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
                ObjectHandle.CopyTemplateDataToManaged <ArrestDialogDialogue>    (this, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
            }
            public             ArrestDialogDialogue              (string      aName)
            {
                // Passes ClassId together with the name to the repository lookup; a name that is
                // not found is echoed in the exception message.
                ObjectHandle = Repository.GetObjectByName (             ClassId, aName);
                if (ObjectHandle == null)
                    throw new Exception (string.Format ("Object {0} could not be found.",                                aName));

                ObjectHandle.CopyClassDataToManaged<ArrestDialogDialogue>    (this, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
                ObjectHandle.CopyTemplateDataToManaged <ArrestDialogDialogue>    (this, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
            }
            public             ArrestDialogDialogue              (Access.Interop.Native.Reference aReference)
            {
                // Converts the native reference to a data object before both copies are made.
                ObjectHandle                                          = Access.Interop.Convert.ReferenceToDataObject (                            aReference);
                ObjectHandle.CopyClassDataToManaged<ArrestDialogDialogue>    (this, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
                ObjectHandle.CopyTemplateDataToManaged <ArrestDialogDialogue>    (this, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
            }
            public             ArrestDialogDialogue              (Access.Base.Reference    aReference)
            {
                // Uses the reference's ToObject without a null check, as the native-reference and
                // IDataObject constructors also do.
                ObjectHandle                                          = aReference.ToObject;
                ObjectHandle.CopyClassDataToManaged<ArrestDialogDialogue>    (this, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
                ObjectHandle.CopyTemplateDataToManaged <ArrestDialogDialogue>    (this, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
            }
            public             ArrestDialogDialogue              (Access.Base.IDataObject  aObject)
            {
                ObjectHandle                                          = aObject;
                ObjectHandle.CopyClassDataToManaged<ArrestDialogDialogue>    (this, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
                ObjectHandle.CopyTemplateDataToManaged <ArrestDialogDialogue>    (this, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
            }

            public Access.Base.IDataObject ObjectHandle                    { get; private set; }
            /// <summary>
            /// Unlike ArrestDialog, Ref is computed through Convert.DataObjectToReference on each
            /// read.
            /// </summary>
            public Access.Interop.Native.Reference Ref                     { get { return Access.Interop.Convert.DataObjectToReference (  ObjectHandle); } }
            /// <summary>
            /// Class members come first, from Connections through Color. The template members
            /// follow, in the same order as in ArrestDialog.
            /// </summary>
            public System.Collections.Generic.List<Access.Draft.Connection> Connections {get;set;}
            public Access.Base.Reference        Parent                     { get; set; }
            public Access.Base.ListReference    Children                   { get; set; }
            public Access.Base.ListReference    Attachments                { get; set; }
            public Access.Base.Reference        Image                      { get; set; }
            public string                       Name                       { get; set; }
            public string                       TechnicalName              { get; set; }
            public string                       Description                { get; set; }
            public Access.Base.Byte4            Color                      { get; set; }
            public Access.Base.ListReference    Backgrounds                { get; set; }
            public Access.Base.ListReference    References                 { get; set; }
            public Access.Base.Reference        TodoReference              { get; set; }
            public string                       FragmentName               { get; set; }
            public string                       Notes                      { get; set; }
            public string                       ToDoDetails                { get; set; }
            public string                       ToDoDetailsOverride        { get; set; }
            public string                       TodoSuffix                 { get; set; }
            public string                       ToDoSummary                { get; set; }
            public string                       ToDoSummaryOverride        { get; set; }
            public string                       WallID                     { get; set; }
            public sbyte                        DialogType                 { get; set; }
            public sbyte                        Side                       { get; set; }

            /// <summary>
            /// ClassId scopes the name lookup, and TemplateId matches ArrestDialog.TemplateId.
            /// </summary>
            public const ushort                 ClassId                    = 65489;
            public const ushort                 TemplateId                 = 47730;
        };
    }
}
