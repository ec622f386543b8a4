/*
 * Maps each service type to one instance; adding a type twice throws.
 */
using System;
using System.Collections.Generic;

namespace Pelbenor.DependencyInjection
{
    public class ServiceCollection : Dictionary<Type, object>, IServiceCollection
    { }
}
