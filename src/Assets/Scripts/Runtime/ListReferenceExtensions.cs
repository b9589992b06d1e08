/*
 * Turns a ListReference into a list of wrapper objects of type T, one per element, in the order
 * ToManagedList returns them.
 */
using System;
using System.Collections.Generic;
using Access.Base;

namespace CalveDor
{
    public static class ListReferenceExtensions
    {
        public static List<T> Deserialize<T>(this ListReference self) where T : class
        {
            // A list reference with no List gives an empty result, not null.
            if (self.List == null)
            {
                return new List<T>();
            }

            var list = self.List.ToManagedList();

            var results = new List<T>(list.Count);
            foreach (var reference in list)
            {
                // T needs a public constructor that takes one element; without one,
                // Activator.CreateInstance throws MissingMethodException.
                var val = Activator.CreateInstance(typeof(T), reference) as T;
                results.Add(val);
            }

            return results;
        }
    }
}
