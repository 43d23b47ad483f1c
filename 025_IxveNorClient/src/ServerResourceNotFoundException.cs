/*
 * Exception for HTTP 404, created by CreateDefaultExceptionIfRequired, with a fixed description in
 * its message.
 */
using System.Net;

namespace IxveNor.Client;

public class ServerResourceNotFoundException : ServerRequestException
{
    public ServerResourceNotFoundException(HttpMethod method, string route, ProblemDetails? problemDetails)
            : base(HttpStatusCode.NotFound, "Resource not found", method, route, problemDetails)
    {
    }
}
