/*
 * Base exception for failed server calls, recording method, route, status code and any problem
 * details.
 */
using System.Net;

namespace IxveNor.Client;

public class ServerRequestException : Exception
{
    /// <summary>
    /// Example: 404, "Resource not found", GET, "/api/x" gives "HTTP 404 - Resource not found -
    /// 'GET /api/x'", then a blank line and the problem details text if present.
    /// </summary>
    public ServerRequestException(HttpStatusCode statusCode, string? description, HttpMethod method, string route, ProblemDetails? problemDetails)
        : base($"HTTP {(int)statusCode} - {description} - '{method} {route}'{(problemDetails == null ? string.Empty : Environment.NewLine + Environment.NewLine + problemDetails.ToString())}")
    {
        StatusCode = statusCode;
        Method = method;
        Route = route;
        ProblemDetails = problemDetails;
    }

    /// <summary>
    /// For failures without a response: StatusCode stays 0 and ProblemDetails stays null.
    /// </summary>
    public ServerRequestException(Exception? innerException, HttpMethod method, string route)
        : base($"{innerException?.GetType().Name} - '{method} {route}'", innerException)
    {
        Method = method;
        Route = route;
    }

    public HttpStatusCode StatusCode
    {
        get;
    }

    public HttpMethod Method
    {
        get;
    }

    public string Route
    {
        get;
    }

    public ProblemDetails? ProblemDetails
    {
        get;
    }

    /// <summary>
    /// Parsed again from ProblemDetails.Type on every access.
    /// </summary>
    public ErrorResponseIdentifierDto? ErrorResponseIdentifier => ProblemDetails?.TryGetErrorResponseIdentifier();
}
