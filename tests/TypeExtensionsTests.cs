/*
 * Checks two reflection helpers: GetAttribute returns the last of several attributes declared on
 * the type itself and ignores those on base types, and GetCallableMethod does not return static
 * methods.
 */
using System;
using Pelbenor.Utility;
using Xunit;

namespace Pelbenor.Tests
{
    public class TypeExtensionsTests
    {
        /// <summary>
        /// Inherited is true, so the null for Derived shows that the helper itself skips base
        /// types, not the attribute's usage.
        /// </summary>
        [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
        private class MarkAttribute : Attribute
        {
            public string Name { get; }

            public MarkAttribute(string name)
            {
                Name = name;
            }
        }

        [Mark("first")]
        [Mark("last")]
        private class Marked
        {
            public static void Shared()
            { }
        }

        private class Derived : Marked
        { }

        [Fact]
        public void GetAttributeIgnoresBaseTypesAndTakesTheLast()
        {
            Assert.Equal("last", typeof(Marked).GetAttribute<MarkAttribute>().Name);
            Assert.Null(typeof(Derived).GetAttribute<MarkAttribute>());
        }

        [Fact]
        public void GetCallableMethodFindsNoStaticMethod()
        {
            Assert.Null(typeof(Marked).GetCallableMethod("Shared"));
        }
    }
}
