using System;
using System.Collections.Generic;

namespace Pelbenor.DependencyInjection
{
    /// <summary>
    /// The services a startup registers, keyed by the type they are asked for.
    /// </summary>
    public interface IServiceCollection : IDictionary<Type, object>
    { }
}
