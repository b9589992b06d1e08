// Stand-in for the Elravo runtime "Access" (namespace Access.Base): the data objects of an imported
// case and the values of their members. Only what CalveDor's code calls; see README.md.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Access.Draft;

namespace Access.Base
{
    public interface IDataObject
    {
        uint Id { get; }
        Interop.Native.Reference Ref { get; }
        ushort ClassId { get; }
        ushort TemplateId { get; }
        void CopyClassDataToManaged<T>(T aTarget);
        void CopyClassDataToManaged<T>(T aTarget, BindingFlags aFlags);
        void CopyTemplateDataToManaged<T>(T aTarget);
        void CopyTemplateDataToManaged<T>(T aTarget, BindingFlags aFlags);
    }

    /// <summary>
    /// An imported object: its members as exported text, the object that encloses it
    /// and the connections it owns (connections are objects too, with a Target member).
    /// </summary>
    public class Instance : IDataObject
    {
        internal Instance(uint aId, ushort aClassId, ushort aTemplateId, Instance aParent)
        {
            Id = aId;
            ClassId = aClassId;
            TemplateId = aTemplateId;
            Parent = aParent;
        }

        public uint Id { get; }
        public ushort ClassId { get; }
        public ushort TemplateId { get; }
        public Interop.Native.Reference Ref => new Interop.Native.Reference { ObjectId = Id };

        internal Instance Parent { get; }
        internal Dictionary<string, string> Members { get; } = new Dictionary<string, string>();
        internal List<Instance> OwnConnections { get; } = new List<Instance>();

        public void CopyClassDataToManaged<T>(T aTarget) => CopyTo(aTarget, BindingFlagsEx.Default);
        public void CopyClassDataToManaged<T>(T aTarget, BindingFlags aFlags) => CopyTo(aTarget, aFlags);
        public void CopyTemplateDataToManaged<T>(T aTarget) => CopyTo(aTarget, BindingFlagsEx.Default);
        public void CopyTemplateDataToManaged<T>(T aTarget, BindingFlags aFlags) => CopyTo(aTarget, aFlags);
        public void SetClassDataFromManaged<T>(T aSource) => SetFrom(aSource, BindingFlagsEx.Default);
        public void SetClassDataFromManaged<T>(T aSource, BindingFlags aFlags) => SetFrom(aSource, aFlags);
        public void SetTemplateDataFromManaged<T>(T aSource) => SetFrom(aSource, BindingFlagsEx.Default);
        public void SetTemplateDataFromManaged<T>(T aSource, BindingFlags aFlags) => SetFrom(aSource, aFlags);

        /// <summary>The owned connections that lead into this object's own children, or out of it.</summary>
        internal List<Instance> ConnectionsLeading(bool aIntoChildren)
        {
            return OwnConnections.Where(c => Encloses(ConnectionTarget(c)) == aIntoChildren).ToList();
        }

        internal static Reference ConnectionTarget(IDataObject aConnection)
        {
            return (Reference)((Instance)aConnection).Read("Target", typeof(Reference));
        }

        private bool Encloses(Reference aTarget)
        {
            for (var obj = aTarget?.ToObject as Instance; obj != null; obj = obj.Parent)
            {
                if (obj.Parent == this)
                {
                    return true;
                }
            }

            return false;
        }

        private object Read(string aName, Type aType)
        {
            if (aName == "Connections" && aType == typeof(List<Connection>))
            {
                return ConnectionsLeading(false).Select(c => new Connection(c)).ToList();
            }

            if (aName == "Parent" && Parent != null)
            {
                return Parse(Parent.Id.ToString(CultureInfo.InvariantCulture), aType);
            }

            return Members.TryGetValue(aName, out var text) ? Parse(text, aType) : null;
        }

        private void CopyTo(object aTarget, BindingFlags aFlags)
        {
            foreach (var property in aTarget.GetType().GetProperties(aFlags))
            {
                var value = property.CanWrite ? Read(property.Name, property.PropertyType) : null;
                if (value != null)
                {
                    property.SetValue(aTarget, value);
                }
            }
        }

        private void SetFrom(object aSource, BindingFlags aFlags)
        {
            foreach (var property in aSource.GetType().GetProperties(aFlags))
            {
                if (!property.CanRead || !property.CanWrite || property.Name == "Parent" || !IsMemberType(property.PropertyType))
                {
                    continue;
                }

                var text = Format(property.GetValue(aSource));
                if (text == null)
                {
                    Members.Remove(property.Name);
                }
                else
                {
                    Members[property.Name] = text;
                }
            }
        }

        private static bool IsMemberType(Type aType)
        {
            return aType == typeof(Reference) || aType == typeof(ListReference) || aType == typeof(Byte4)
                || aType == typeof(string) || aType.IsPrimitive;
        }

        private static object Parse(string aText, Type aType)
        {
            if (aType == typeof(string))
            {
                return aText;
            }

            var numbers = aText.Split(new[] { ' ', ',', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            if (aType == typeof(Reference))
            {
                return numbers.Length == 0 ? null : new Reference(new Interop.Native.Reference { ObjectId = ParseId(numbers[0]) });
            }

            if (aType == typeof(ListReference))
            {
                return new ListReference(numbers.Select(ParseId));
            }

            if (aType == typeof(Byte4))
            {
                var bytes = numbers.Select(n => byte.Parse(n, CultureInfo.InvariantCulture)).ToArray();
                return new Byte4 { X = bytes[0], Y = bytes[1], Z = bytes[2], W = bytes[3] };
            }

            return aType.IsPrimitive ? System.Convert.ChangeType(aText.Trim(), aType, CultureInfo.InvariantCulture) : null;
        }

        private static string Format(object aValue)
        {
            switch (aValue)
            {
                case null:
                    return null;
                case Reference reference:
                    return reference.Ref.ObjectId.ToString(CultureInfo.InvariantCulture);
                case ListReference list:
                    return string.Join(" ", list.List.ToManagedList().Select(r => r.Ref.ObjectId));
                case Byte4 b:
                    return $"{b.X} {b.Y} {b.Z} {b.W}";
                default:
                    return System.Convert.ToString(aValue, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>Reads an id written in decimal or as 0x hexadecimal.</summary>
        internal static uint ParseId(string aText)
        {
            aText = aText.Trim();
            return aText.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                ? uint.Parse(aText.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture)
                : uint.Parse(aText, CultureInfo.InvariantCulture);
        }
    }

    public class Reference
    {
        public Reference(Interop.Native.Reference aReference)
        {
            Ref = aReference;
        }

        public Interop.Native.Reference Ref { get; }

        /// <summary>The referenced object, or null when the repository does not hold it.</summary>
        public IDataObject ToObject => Repository.GetObject(Ref.ObjectId);
    }

    public class ListReference
    {
        internal ListReference(IEnumerable<uint> aIds)
        {
            List = new Interop.Native.ListReference(aIds);
        }

        public Interop.Native.ListReference List { get; }
    }

    /// <summary>Identifies a member by the template or class that holds it, and its name.</summary>
    public abstract class MemberId
    {
        internal MemberId(ushort aOwnerId, string aName)
        {
            OwnerId = aOwnerId;
            Name = aName;
        }

        public ushort OwnerId { get; }
        public string Name { get; }
    }

    public class TemplateMemberId : MemberId
    {
        public TemplateMemberId(ushort aTemplateId, string aName) : base(aTemplateId, aName)
        {
        }
    }

    public class ClassMemberId : MemberId
    {
        internal ClassMemberId(ushort aClassId, string aName) : base(aClassId, aName)
        {
        }
    }

    /// <summary>Four bytes, such as a color.</summary>
    public struct Byte4
    {
        public byte X;
        public byte Y;
        public byte Z;
        public byte W;
    }

    public class ConstMemberException : Exception
    {
        public ConstMemberException() : base("The object cannot be written.")
        {
        }
    }

    /// <summary>Asks Repository.GenerateLocalMemberIds to fill the class's static member ids.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class GenerateMemberIdsAttribute : Attribute
    {
    }

    public static class BindingFlagsEx
    {
        public const BindingFlags AllInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal const BindingFlags Default = BindingFlags.Instance | BindingFlags.Public;
    }
}
