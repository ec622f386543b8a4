/*
 * Builds one application of type T when the component wakes, lets the subclass register its
 * services on that application's service collection, marks the application as main when the class
 * attribute asks for it, then resolves "Configure" on this component through the provider.
 * OnDestroy disposes it.
 */
using System;
using Pelbenor.DependencyInjection;
using Pelbenor.Utility;
using UnityEngine;
using Application = Pelbenor.ApplicationManagement.Application;

namespace Pelbenor
{
    [AttributeUsage(AttributeTargets.Class)]
    public class StartupOptionsAttribute : Attribute
    {
        public bool IsMain { get; set; }

        public StartupOptionsAttribute(bool isMain = false)
        {
            IsMain = isMain;
        }
    }

    public abstract class Startup : Startup<Application>
    { }

    [DisallowMultipleComponent]
    public abstract class Startup<T> : MonoBehaviour where T : Application, new()
    {
        private Application _application;
        private StartupOptionsAttribute _options;

        protected abstract void ConfigureServices(IServiceCollection services);

        private void Awake()
        {
            LoadOptions();

            _application = new T();

            ConfigureServices(_application.ServiceCollection);

            // LoadOptions has already run, so _options is never null here.
            if (_options.IsMain)
            {
                _application.ReleaseAsMainApplication();
            }

            // Runs last, so every service from ConfigureServices is registered first.
            _application
                .ServiceProvider
                .Resolve(this, "Configure");
        }

        // The engine sends OnDestroy when the component goes, as before a scene is loaded again, so
        // the next Awake can register an application of the same type.
        private void OnDestroy()
        {
            // The null check covers an Awake that threw before the application was created.
            _application?.Dispose();
        }

        private void LoadOptions()
        {
            _options = GetType().GetAttribute<StartupOptionsAttribute>();

            // A subclass without the attribute gets the defaults, so it is not main.
            if (_options == null)
            {
                _options = new StartupOptionsAttribute();
            }
        }
    }
}
