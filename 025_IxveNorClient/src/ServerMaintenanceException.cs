/*
 * Exception for HTTP 503, created by CreateDefaultExceptionIfRequired, with a fixed description in
 * its message.
 */
using System.Net;

namespace IxveNor.Client;

public class ServerMaintenanceException : ServerRequestException
{
    public ServerMaintenanceException(HttpMethod method, string route, ProblemDetails problemDetails)
            : base(HttpStatusCode.ServiceUnavailable, "Server Maintainance", method, route, problemDetails)
    {
    }
}
