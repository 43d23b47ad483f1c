/*
 * Exception for HTTP 504, created by CreateDefaultExceptionIfRequired, with a fixed offline
 * description.
 */
using System.Net;

namespace IxveNor.Client;

public class SqlServerOfflineException : ServerRequestException
{
    public SqlServerOfflineException(HttpMethod method, string route, ProblemDetails problemDetails)
            : base(HttpStatusCode.GatewayTimeout, "SQL Server Offline", method, route, problemDetails)
    {
    }
}
