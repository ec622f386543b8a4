/*
 * Checks that the provider calls a method by name with its parameters filled by type, and returns
 * null when the name matches no method. A parameter type with no registered service makes it throw
 * KeyNotFoundException.
 */
using System.Collections.Generic;
using Pelbenor.DependencyInjection;
using Xunit;

namespace Pelbenor.Tests
{
    public class DynamicServiceProviderTests
    {
        private class Target
        {
            public string Greet(string name)
            {
                return "Hello, " + name;
            }
        }

        [Fact]
        public void ResolveReadsServicesAddedAfterItWasMade()
        {
            var services = new ServiceCollection();
            var provider = new DynamicServiceProvider(services);
            // The service is added after the provider was built, yet Greet still receives it, so
            // the provider reads the collection live.
            services.Add(typeof(string), "Ada");

            Assert.Equal("Hello, Ada", provider.Resolve(new Target(), "Greet"));
            Assert.Null(provider.Resolve(new Target(), "Missing"));
        }

        [Fact]
        public void ResolveWithNoServiceForAParameterThrows()
        {
            var provider = new DynamicServiceProvider(new ServiceCollection());

            Assert.Throws<KeyNotFoundException>(() => provider.Resolve(new Target(), "Greet"));
        }
    }
}
