// Stand-in for the Elravo runtime "Access" (namespace Access): the repository that imports a case
// export and serves its objects. It reads the XML exchange format only; the binary one is the
// native runtime's. Only what CalveDor's code calls; see README.md.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using Access.Base;

namespace Access
{
    public enum ExchangeFormat
    {
        XML,
        Binary
    }

    public class ImportConfig
    {
        internal ImportConfig(ExchangeFormat aFormat)
        {
            Format = aFormat;
        }

        public ExchangeFormat Format { get; }
    }

    public class ImportExportException : Exception
    {
        public ImportExportException(string aMessage) : base(aMessage)
        {
        }
    }

    public class RepositoryException : Exception
    {
        public RepositoryException(string aMessage) : base(aMessage)
        {
        }
    }

    public static class Repository
    {
        private static readonly List<Instance> sObjects = new List<Instance>();
        private static readonly Dictionary<uint, Instance> sObjectsById = new Dictionary<uint, Instance>();

        /// <summary>The imported objects, in file order.</summary>
        internal static IEnumerable<Instance> Objects => sObjects;

        /// <summary>Nothing to bind: the stand-in has no native library.</summary>
        public static void Initialize()
        {
        }

        public static void Clear()
        {
            sObjects.Clear();
            sObjectsById.Clear();
        }

        public static void Shutdown()
        {
            Clear();
        }

        public static ImportConfig GetDefaultImportConfig(ExchangeFormat aFormat)
        {
            return new ImportConfig(aFormat);
        }

        public static void Import(string aPath, ImportConfig aConfig)
        {
            byte[] content;
            try
            {
                content = File.ReadAllBytes(aPath);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
            {
                throw new ImportExportException($"cannot read file [{aPath}]: {e.Message}");
            }

            ImportStream(content, aConfig);
        }

        public static void ImportStream(byte[] aContent, ImportConfig aConfig)
        {
            if (aConfig.Format == ExchangeFormat.Binary)
            {
                throw new ImportExportException("the binary exchange format is read only by the native Elravo runtime; export the case as XML");
            }

            XDocument document;
            try
            {
                using (var stream = new MemoryStream(aContent))
                {
                    document = XDocument.Load(stream);
                }
            }
            catch (XmlException e)
            {
                throw new ImportExportException($"malformed XML: {e.Message}");
            }

            var imported = new List<Instance>();
            foreach (var element in document.Root.Elements("Object"))
            {
                Read(element, null, imported);
            }

            foreach (var obj in imported)
            {
                sObjects.Add(obj);
                sObjectsById[obj.Id] = obj;
            }
        }

        private static void Read(XElement aElement, Instance aParent, List<Instance> aImported)
        {
            var obj = new Instance(Id(aElement, "Id"), (ushort)Id(aElement, "ClassId"), (ushort)Id(aElement, "TemplateId"), aParent);
            aImported.Add(obj);

            foreach (var member in aElement.Elements("Member"))
            {
                obj.Members[(string)member.Attribute("Name")] = member.Value;
            }

            foreach (var connectionElement in aElement.Elements("Connection"))
            {
                var connection = new Instance(Id(connectionElement, "Id"), 0, 0, obj);
                connection.Members["Target"] = (string)connectionElement.Attribute("Target");
                obj.OwnConnections.Add(connection);
                aImported.Add(connection);
            }

            foreach (var child in aElement.Elements("Object"))
            {
                Read(child, obj, aImported);
            }
        }

        private static uint Id(XElement aElement, string aAttribute)
        {
            var text = (string)aElement.Attribute(aAttribute);
            try
            {
                return text == null ? 0 : Instance.ParseId(text);
            }
            catch (Exception e) when (e is FormatException || e is OverflowException)
            {
                throw new ImportExportException($"malformed {aAttribute} [{text}] on line {((IXmlLineInfo)aElement).LineNumber}");
            }
        }

        /// <summary>Sets the static member ids s&lt;Member&gt; of every loaded [GenerateMemberIds] class.</summary>
        public static void GenerateLocalMemberIds()
        {
            var access = typeof(Repository).Assembly.GetName().Name;
            var assemblies = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => a.GetReferencedAssemblies().Any(r => r.Name == access));

            foreach (var type in assemblies.SelectMany(a => a.GetTypes()))
            {
                if (!type.IsDefined(typeof(GenerateMemberIdsAttribute), false))
                {
                    continue;
                }

                foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    var member = field.Name.Substring(1);
                    if (field.FieldType == typeof(TemplateMemberId))
                    {
                        field.SetValue(null, new TemplateMemberId(IdConstant(type, "TemplateId"), member));
                    }
                    else if (field.FieldType == typeof(ClassMemberId))
                    {
                        field.SetValue(null, new ClassMemberId(IdConstant(type, "ClassId"), member));
                    }
                }
            }
        }

        private static ushort IdConstant(Type aType, string aName)
        {
            var field = aType.GetField(aName, BindingFlags.Public | BindingFlags.Static);
            return field == null ? (ushort)0 : System.Convert.ToUInt16(field.GetValue(null));
        }

        public static IDataObject GetObject(uint aObjectId)
        {
            return sObjectsById.TryGetValue(aObjectId, out var obj) ? obj : null;
        }

        public static IDataObject GetObjectByName(ushort aClassId, string aName)
        {
            return sObjects.FirstOrDefault(o => o.ClassId == aClassId
                && o.Members.TryGetValue("TechnicalName", out var name) && name == aName);
        }
    }
}
