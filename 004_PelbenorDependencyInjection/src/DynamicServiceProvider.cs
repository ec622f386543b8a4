using System.Linq;
using Pelbenor.Utility;

namespace Pelbenor.DependencyInjection
{
    /// <summary>
    /// Reads the collection it was given at each call, so services registered after it was made
    /// are found.
    /// </summary>
    public class DynamicServiceProvider : IServiceProvider
    {
        private readonly IServiceCollection _services;

        public DynamicServiceProvider(IServiceCollection services)
        {
            _services = services;
        }

        public object Resolve(object target, string methodName)
        {
            var method = target.GetType().GetCallableMethod(methodName);

            if (method == null)
            {
                return null;
            }

            var arguments = method.GetParameters().Select(parameter => _services[parameter.ParameterType]).ToArray();

            return method.Invoke(target, arguments);
        }
    }
}
