// Replacement of the OPC UA client stack (no package of it is served here): only the members this project calls.
using System;

namespace Opc.Ua
{
    /// <summary>
    /// Thrown when the server answers a request with a Bad status; the message is the status and its reason.
    /// </summary>
    public class ServiceResultException : Exception
    {
        public ServiceResultException(string statusCode, string reason) : base(statusCode + ": " + reason)
        {
        }
    }
}
