// Stand-in for the Elravo runtime "Access" (namespace Access): queries over the imported objects.
// Only what CalveDor's code calls; see README.md.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Access.Base;

namespace Access
{
    public enum ItemType
    {
        /// <summary>Objects by their template id.</summary>
        DataObjects,

        /// <summary>Objects by their class id.</summary>
        Templates
    }

    public enum Compare
    {
        /// <summary>The whole value matches a pattern with * and ? wildcards.</summary>
        MatchesPattern
    }

    public class Query : IDisposable
    {
        private readonly List<Func<Instance, bool>> mFilters = new List<Func<Instance, bool>>();

        /// <summary>The objects found by Execute, in file order.</summary>
        public IList<Reference> Result { get; private set; } = new List<Reference>();

        /// <summary>Starts from all imported objects, which a query does anyway.</summary>
        public Query Prototypes()
        {
            return this;
        }

        public Query With(ItemType aType, uint[] aIds)
        {
            mFilters.Add(o => aIds.Contains(aType == ItemType.DataObjects ? o.TemplateId : o.ClassId));
            return this;
        }

        public Query WhereMember(TemplateMemberId aMember, Compare aCompare, string aPattern)
        {
            var pattern = new Regex("^" + Regex.Escape(aPattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$");
            mFilters.Add(o => o.Members.TryGetValue(aMember.Name, out var value) && pattern.IsMatch(value));
            return this;
        }

        public Query FilterBy(Capi.ObjectDelegate aFilter)
        {
            mFilters.Add(o =>
            {
                var native = new Interop.Native.DataObject { ClassId = o.ClassId };
                return aFilter(ref native, o.Id);
            });
            return this;
        }

        public Query Optimize()
        {
            return this;
        }

        public Query Execute()
        {
            Result = Repository.Objects.Where(o => mFilters.All(f => f(o))).Select(o => new Reference(o.Ref)).ToList();
            return this;
        }

        public void Dispose()
        {
            mFilters.Clear();
        }
    }
}
