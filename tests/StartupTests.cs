/*
 * Drives a Startup subclass through the messages the engine would send, calling the private Awake
 * and OnDestroy of Startup<T> by reflection. The test shows that Awake runs ConfigureServices and
 * passes the registered object into the private Configure. StartupOptions(true) makes the
 * application main. A second Awake while the application exists fails with
 * ApplicationRedefinitionException naming the type. After OnDestroy the application is gone and a
 * fresh startup can wake again. The finally block disposes any application left over, so the
 * shared registry is empty for later tests.
 */
using System.Reflection;
using Pelbenor.ApplicationManagement;
using Pelbenor.ApplicationManagement.Exceptions;
using Pelbenor.DependencyInjection;
using Xunit;

// Application keeps one process-wide registry, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Pelbenor.Tests
{
    public class StartupApplication : Application
    { }

    public class OtherApplication : Application
    { }

    [StartupOptions(true)]
    public class MainStartup : Startup<StartupApplication>
    {
        /// <summary>
        /// Static so the test can check that Configure received this exact instance rather than an
        /// equal one.
        /// </summary>
        public static readonly object Service = new object();
        public object Received;

        protected override void ConfigureServices(IServiceCollection services)
        {
            services.Add(typeof(object), Service);
        }

        /// <summary>
        /// The object parameter is filled with the service registered under typeof(object).
        /// </summary>
        private void Configure(object service)
        {
            Received = service;
        }
    }

    public class StartupTests
    {
        // As the engine does: Awake and OnDestroy are private in Startup<T>.
        private static void Send(MainStartup startup, string message)
        {
            typeof(Startup<StartupApplication>)
                .GetMethod(message, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(startup, null);
        }

        private static void Awake(MainStartup startup)
        {
            Send(startup, "Awake");
        }

        [Fact]
        public void AwakeConfiguresServicesPromotesToMainAndCallsConfigure()
        {
            // Another application registers first, so only StartupOptions(true) makes this one Main.
            using var other = new OtherApplication();
            var startup = new MainStartup();
            try
            {
                Awake(startup);

                var application = Application.GetApplication<StartupApplication>();
                Assert.Same(MainStartup.Service, startup.Received);
                Assert.True(application.IsMain);

                // Invoke wraps the exception Awake throws, so the test unwraps it with
                // GetBaseException before checking its type.
                var error = Assert.ThrowsAny<TargetInvocationException>(() => Awake(new MainStartup()));
                var redefinition = Assert.IsType<ApplicationRedefinitionException>(error.GetBaseException());
                Assert.Contains(nameof(StartupApplication), redefinition.Message);

                // The scene is loaded again: the old component is destroyed, then a new one wakes.
                Send(startup, "OnDestroy");
                Assert.Null(Application.GetApplication<StartupApplication>());
                var reloaded = new MainStartup();
                Awake(reloaded);
                Assert.Same(MainStartup.Service, reloaded.Received);
                Assert.True(Application.GetApplication<StartupApplication>().IsMain);
            }
            finally
            {
                Application.GetApplication<StartupApplication>()?.Dispose();
            }
        }
    }
}
