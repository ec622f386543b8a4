/*
 * Keeps a shared registry of live applications keyed by runtime type, so each concrete application
 * class can have only one registered instance at a time. The constructor builds a service
 * collection and a provider over it, then registers the instance. The first instance registered
 * while the registry is empty becomes Main. Dispose removes the type's entry and clears the
 * collection.
 */
using Pelbenor.ApplicationManagement.Exceptions;
using Pelbenor.DependencyInjection;
using IServiceCollection = Pelbenor.DependencyInjection.IServiceCollection;
using IServiceProvider = Pelbenor.DependencyInjection.IServiceProvider;

using System;
using System.Collections.Generic;

namespace Pelbenor.ApplicationManagement
{
    public class Application : IDisposable
    {
        /// <summary>
        /// Keyed by the most-derived type from GetType, so a lookup by a base type does not find
        /// its subclasses.
        /// </summary>
        private static Dictionary<Type, Application> _allApplications = new Dictionary<Type, Application>();

        // Dependency injection
        public IServiceProvider ServiceProvider { get; private set; }
        public IServiceCollection ServiceCollection { get; private set; }

        // Multi-Application management 
        public static Application Main { get; private set; }
        public bool IsMain => Main == this;

        public static int ApplicationsCount => _allApplications.Count;


        public Application()
        {
            ServiceCollection = new ServiceCollection();
            ServiceProvider = new DynamicServiceProvider(ServiceCollection);

            // If another instance of the same runtime type is registered, this throws after the
            // service objects already exist, and the new instance stays unregistered.
            RegisterApplication(this);
        }

        public static T GetApplication<T>() where T : Application
        {
            // Matches T exactly; if T is not registered, the cast yields null.
            return GetApplication(typeof(T)) as T;
        }

        public static Application GetApplication(Type type)
        {
            if (!_allApplications.ContainsKey(type))
            {
                return null;
            }
            return _allApplications[type];
        }

        private static void RegisterApplication(Application app)
        {
            var type = app.GetType();

            if (_allApplications.ContainsKey(type))
            {
                throw new ApplicationRedefinitionException(type);
            }

            _allApplications[type] = app;

            // First registered becomes 'Main' Application
            if (ApplicationsCount == 1)
            {
                app.ReleaseAsMainApplication();
            }
        }

        private static void UnregisterApplication(Application app)
        {
            _allApplications.Remove(app.GetType());
        }


        public void ReleaseAsMainApplication()
        {
            // The check is by type, so it passes whenever any instance of this runtime type is
            // registered.
            if (!_allApplications.ContainsKey(GetType()))
            {
                throw new NullReferenceException("Application was disposed");
            }

            Main = this;
        }

        public void Dispose()
        {
            UnregisterApplication(this);

            ServiceCollection.Clear();
        }
    }
}
