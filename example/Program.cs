/*
 * Registers the command-line names as a string[] service, then greets each name and reports
 * whether its application is main and how many applications exist. Main reaches the private Awake
 * declared in Startup<Application> by reflection, which works only because HelloStartup derives
 * from that type.
 */
using System;
using System.Linq;
using System.Reflection;
using Pelbenor;
using Pelbenor.ApplicationManagement;
using Pelbenor.DependencyInjection;

namespace Pelbenor.Example
{
    [StartupOptions(true)]
    public class HelloStartup : Startup
    {
        protected override void ConfigureServices(IServiceCollection services)
        {
            // Skip(1) drops the first command-line element, the program's own path, so only the
            // names are greeted.
            services.Add(typeof(string[]), Environment.GetCommandLineArgs().Skip(1).ToArray());
        }

        private void Configure(string[] names)
        {
            foreach (var name in names)
            {
                Console.WriteLine("Hello, {0}", name);
            }

            Console.WriteLine("Main: {0}, applications: {1}", Application.GetApplication<Application>().IsMain, Application.ApplicationsCount);
        }
    }

    public static class Program
    {
        // The engine's part: creates the component and sends it Awake.
        public static void Main()
        {
            typeof(Startup<Application>)
                .GetMethod("Awake", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(new HelloStartup(), null);
        }
    }
}
