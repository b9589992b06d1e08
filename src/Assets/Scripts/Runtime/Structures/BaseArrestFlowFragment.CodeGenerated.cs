/*
 * Binds a repository object of the Flow Fragment class that carries the base arrest template. It
 * exposes the class members, followed by the template's References, Notes and Side. Each
 * constructor except the parameterless one sets ObjectHandle, then copies class data and template
 * data in that order. No method here rebinds the handle or writes values back, so the properties
 * reflect the object as it was at construction.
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
        // Wrapper for "BaseArrest" of type "Flow Fragment".
        // Note: Use instances of this class only temporary unless pinned.
        // Note2: The Ref property will not be read or written.
        public class BaseArrestFlowFragment : IElravoObject, IBaseArrest, Access.Draft.IConnectable, IFlowFragment
        {
            /// <summary>
            /// Leaves ObjectHandle null; with no AttachTo on this class, such an instance stays
            /// unbound.
            /// </summary>
            public             BaseArrestFlowFragment            ()
            {
                ObjectHandle  = null;
            }
            public             BaseArrestFlowFragment            (uint        aObjectId)
            {
                // A missing id throws with the id in hex, so 255 shows as 0xFF.
                ObjectHandle                                          = Repository.       GetObject (                              aObjectId);
                if (ObjectHandle == null)
                    throw new Exception (string.Format ("Object 0x{0:X} could not be found.",                              aObjectId));

                // Class data is copied first, then template data, each with public and non-public
                // instance binding flags.
                ObjectHandle.CopyClassDataToManaged<BaseArrestFlowFragment>  (this, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
                ObjectHandle.CopyTemplateDataToManaged <BaseArrestFlowFragment> (this, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
            }
            public             BaseArrestFlowFragment            (string      aName)
            {
                // The lookup takes ClassId along with the name; a name that is not found is echoed
                // in the exception message.
                ObjectHandle = Repository.GetObjectByName (             ClassId, aName);
                if (ObjectHandle == null)
                    throw new Exception (string.Format ("Object {0} could not be found.",                              aName));

                ObjectHandle.CopyClassDataToManaged<BaseArrestFlowFragment>  (this, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
                ObjectHandle.CopyTemplateDataToManaged <BaseArrestFlowFragment> (this, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
            }
            public             BaseArrestFlowFragment            (Access.Interop.Native.Reference aReference)
            {
                // Converts the native reference to a data object. Unlike the id and name
                // constructors, this one and the next two assume the object exists.
                ObjectHandle                                          = Access.Interop.Convert.ReferenceToDataObject (                          aReference);
                ObjectHandle.CopyClassDataToManaged<BaseArrestFlowFragment>  (this, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
                ObjectHandle.CopyTemplateDataToManaged <BaseArrestFlowFragment> (this, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
            }
            public             BaseArrestFlowFragment            (Access.Base.Reference    aReference)
            {
                ObjectHandle                                          = aReference.ToObject;
                ObjectHandle.CopyClassDataToManaged<BaseArrestFlowFragment>  (this, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
                ObjectHandle.CopyTemplateDataToManaged <BaseArrestFlowFragment> (this, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
            }
            public             BaseArrestFlowFragment            (Access.Base.IDataObject  aObject)
            {
                ObjectHandle                                          = aObject;
                ObjectHandle.CopyClassDataToManaged<BaseArrestFlowFragment>  (this, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
                ObjectHandle.CopyTemplateDataToManaged <BaseArrestFlowFragment> (this, BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic);
            }

            public Access.Base.IDataObject ObjectHandle                    { get; private set; }
            /// <summary>
            /// Computed on each read by converting the handle, so it reflects the object currently
            /// bound.
            /// </summary>
            public Access.Interop.Native.Reference Ref                     { get { return Access.Interop.Convert.DataObjectToReference (  ObjectHandle); } }
            /// <summary>
            /// Class members run from Connections to Color. References, Notes and Side are the
            /// template members, as in BaseArrest.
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
            public Access.Base.ListReference    References                 { get; set; }
            public string                       Notes                      { get; set; }
            public sbyte                        Side                       { get; set; }

            /// <summary>
            /// ClassId is passed to GetObjectByName, and TemplateId equals BaseArrest.TemplateId.
            /// </summary>
            public const ushort                 ClassId                    = 65521;
            public const ushort                 TemplateId                 = 3572;
        };
    }
}
