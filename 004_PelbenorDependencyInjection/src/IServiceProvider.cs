namespace Pelbenor.DependencyInjection
{
    public interface IServiceProvider
    {
        /// <summary>
        /// Calls the named instance method of the target with its parameters filled from the
        /// services, and returns what it returns; null when the target has no such method.
        /// </summary>
        object Resolve(object target, string methodName);
    }
}
