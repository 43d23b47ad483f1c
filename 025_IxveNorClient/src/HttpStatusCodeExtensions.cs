/*
 * Turns HTTP status codes into the client's typed exceptions and sorts codes into success,
 * client-error and unavailable ranges.
 */
using System.Net;

namespace IxveNor.Client;

public static class HttpStatusCodeExtensions
{
    /// <summary>
    /// Only 401, 403, 503, 504 and 404 produce an exception; every other code returns null, so the
    /// caller decides whether and how to throw.
    /// </summary>
    public static ServerRequestException? CreateDefaultExceptionIfRequired(this HttpStatusCode statusCode, HttpMethod method, string route, ProblemDetails? problemDetails)
    {
        return statusCode switch
        {
            HttpStatusCode.Unauthorized => new UnauthorizedException(method, route, problemDetails),
            HttpStatusCode.Forbidden => new ForbiddenException(method, route, problemDetails),
            HttpStatusCode.ServiceUnavailable => new ServerMaintenanceException(method, route, problemDetails),
            HttpStatusCode.GatewayTimeout => new SqlServerOfflineException(method, route, problemDetails),
            HttpStatusCode.NotFound => new ServerResourceNotFoundException(method, route, problemDetails),
            _ => null,
        };
    }

    /// <summary>
    /// Accepts 100 through 299, so informational codes count as success too.
    /// </summary>
    public static bool IsSuccessStatusCode(this HttpStatusCode statusCode)
        => statusCode >= HttpStatusCode.Continue && statusCode < HttpStatusCode.MultipleChoices;

    public static bool Is4xxStatusCode(this HttpStatusCode statusCode)
        => statusCode >= HttpStatusCode.BadRequest && statusCode < HttpStatusCode.InternalServerError;

    /// <summary>
    /// Below 100 or 500 and up means unavailable; 3xx and 4xx are neither this nor success.
    /// </summary>
    public static bool IsServerUnavailableCode(this HttpStatusCode statusCode)
        => statusCode < HttpStatusCode.Continue || statusCode >= HttpStatusCode.InternalServerError;
}
