using System;

namespace Pelbenor.ApplicationManagement.Exceptions
{
    /// <summary>
    /// Thrown by Application registration when an instance of the same runtime type is already
    /// registered. Its message is the default text, names the type, or comes from the caller.
    /// </summary>
    public class ApplicationRedefinitionException : Exception
    {
        public ApplicationRedefinitionException() : base("Application already defined")
        {

        }

        public ApplicationRedefinitionException(Type type) : base(string.Format("Application '{0}' already defined", type.Name))
        {

        }

        public ApplicationRedefinitionException(string message) : base(message)
        {

        }
    }
}
