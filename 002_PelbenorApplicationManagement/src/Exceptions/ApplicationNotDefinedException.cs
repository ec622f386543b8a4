/*
 * Exception for an application that is not defined. It can carry a fixed message, the given type's
 * short Name, or the caller's own text.
 */
using System;

namespace Pelbenor.ApplicationManagement.Exceptions
{
    public class ApplicationNotDefinedException : Exception
    {
        public ApplicationNotDefinedException() : base("Application not defined")
        {

        }

        public ApplicationNotDefinedException(Type type) : base(string.Format("Application '{0}' not defined", type.Name))
        {

        }
        public ApplicationNotDefinedException(string message) : base(message)
        {

        }
    }
}
