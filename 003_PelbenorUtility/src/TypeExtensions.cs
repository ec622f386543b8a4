/*
 * Reflection helpers on Type that read attributes declared directly on the type and find instance
 * methods of any visibility.
 */
using System;
using System.Linq;
using System.Reflection;
namespace Pelbenor.Utility
{
    public static class TypeExtensions
    {
        /// <summary>
        /// Gets the attribute of the specified type.
        /// </summary>
        /// <returns>The attribute.</returns>
        /// <typeparam name="T">Type to search for.</typeparam>
        public static T GetAttribute<T> (this Type type)
            where T : Attribute
        {
            // Inherited attributes are skipped; if several match, the last one is returned, and
            // null if none.
            return type.GetCustomAttributes (typeof(T), false).LastOrDefault () as T;
        }

        public static T[] GetAttributes<T> (this Type type)
            where T : Attribute
        {
            // Yields an empty array, not null, when none match.
            return type.GetCustomAttributes (typeof(T), false).Select (obj => obj as T).ToArray ();
        }

        public static MethodInfo GetCallableMethod (this Type type, string name)
        {
            // Static methods are not searched; an overloaded name throws AmbiguousMatchException.
            return type.GetMethod (name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
        }
    }
}
