// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices.Data): the exceptions that 003 catches.
using System;

namespace Microsoft.Exchange.WebServices.Data
{
    public class ServiceLocalException : Exception
    {
        public ServiceLocalException(string message) : base(message) { }
        public ServiceLocalException(string message, Exception innerException) : base(message, innerException) { }
    }

    public class ServiceObjectPropertyException : ServiceLocalException
    {
        public ServiceObjectPropertyException(string message, PropertyDefinitionBase propertyDefinition) : base(message)
        {
            PropertyDefinition = propertyDefinition;
        }

        public PropertyDefinitionBase PropertyDefinition { get; }
    }

    public class ServiceValidationException : ServiceLocalException
    {
        public ServiceValidationException(string message) : base(message) { }
    }

    public class ServiceRemoteException : Exception
    {
        public ServiceRemoteException(string message) : base(message) { }
        public ServiceRemoteException(string message, Exception innerException) : base(message, innerException) { }
    }

    public class ServiceRequestException : ServiceRemoteException
    {
        public ServiceRequestException(string message) : base(message) { }
        public ServiceRequestException(string message, Exception innerException) : base(message, innerException) { }
    }

    public class ServiceResponseException : ServiceRemoteException
    {
        public ServiceResponseException(ServiceError errorCode, string message) : base(message)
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
