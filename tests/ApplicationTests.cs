/*
 * Checks the process-wide application registry: the first application constructed becomes Main,
 * lookups match the exact type only, and Dispose both unregisters an application and clears its
 * services.
 */
using System;
using Pelbenor.ApplicationManagement;
using Xunit;

namespace Pelbenor.Tests
{
    public class FirstApplication : Application
    { }

    public class SecondApplication : Application
    { }

    public class ApplicationTests
    {
        [Fact]
        public void FirstRegisteredIsMainAndLookupIsByExactType()
        {
            // The using declarations dispose both applications when the test ends, so the next
            // test starts with an empty registry.
            using var first = new FirstApplication();
            using var second = new SecondApplication();

            Assert.Same(first, Application.Main);
            Assert.False(second.IsMain);
            Assert.Equal(2, Application.ApplicationsCount);
            Assert.Same(second, Application.GetApplication(typeof(SecondApplication)));
            // Null because both registered applications are subclasses, and no instance of exactly
            // Application exists.
            Assert.Null(Application.GetApplication<Application>());
        }

        [Fact]
        public void DisposeUnregistersAndEmptiesTheServices()
        {
            var application = new FirstApplication();
            application.ServiceCollection.Add(typeof(string), "service");

            application.Dispose();

            Assert.Empty(application.ServiceCollection);
            Assert.Null(Application.GetApplication<FirstApplication>());
            Assert.Throws<NullReferenceException>(() => application.ReleaseAsMainApplication());
        }
    }
}
