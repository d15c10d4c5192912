// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices.Data): the exceptions that 003 catches.
using System;

namespace Microsoft.Exchange.WebServices.Data
{
    public class ServiceLocalException : Exception
    {
        internal ServiceLocalException(string message) : base(message) { }
    }

    public class ServiceObjectPropertyException : ServiceLocalException
    {
        /// <summary>
        /// The property definition is dropped here, whereas the library's exception keeps it in a
        /// PropertyDefinition property.
        /// </summary>
        public ServiceObjectPropertyException(string message, PropertyDefinitionBase propertyDefinition) : base(message)
        {
        }
    }

    public class ServiceRemoteException : Exception
    {
        internal ServiceRemoteException(string message) : base(message) { }
    }

    public class ServiceRequestException : ServiceRemoteException
    {
        public ServiceRequestException(string message) : base(message) { }
    }

    public class ServiceResponseException : ServiceRemoteException
    {
        internal ServiceResponseException(ServiceError errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }

        public ServiceError ErrorCode { get; }
    }

    /// <summary>Thrown when the server throttles; the stand-in never throttles, but callers catch it.</summary>
    public class ServerBusyException : ServiceResponseException
    {
        public ServerBusyException(string message, int backOffMilliseconds) : base(ServiceError.NoError, message)
        {
            BackOffMilliseconds = backOffMilliseconds;
        }

        public int BackOffMilliseconds { get; }
    }
}
