/*
 * Exception for HTTP 401 whose message description is assembled from the problem details.
 */
using System.Net;

namespace IxveNor.Client;

public class UnauthorizedException : ServerRequestException
{
    public UnauthorizedException(HttpMethod method, string route, ProblemDetails? problemDetails)

            : base(HttpStatusCode.Unauthorized, BuildDescription(problemDetails), method, route, problemDetails)
    {
    }

    private static string? BuildDescription(ProblemDetails? problemDetails)
    {
        // Without problem details the description is null, leaving that slot in the base message
        // empty.
        if (problemDetails == null)
        {
            return null;
        }

        var errorResponseIdentifier = problemDetails.TryGetErrorResponseIdentifier();

        var descriptionParts = new List<string?>();

        // A Type that names no ErrorResponseIdentifierDto gets a generic sentence;
        // MissingAuthentication gets a session sentence; any other identifier is quoted by name.
        if (errorResponseIdentifier == null)
        {
            descriptionParts.Add("Die Authentitifizierung ist fehlgeschlagen.");
        }
        else
        {
            switch (errorResponseIdentifier.Value)
            {
                case ErrorResponseIdentifierDto.MissingAuthentication:
                    descriptionParts.Add("Die SessionId ist nicht vorhanden oder ungültig.");
                    break;

                default:
                    descriptionParts.Add($"Der SignIn ist fehlgschlagen: '{errorResponseIdentifier.Value}'");
                    break;
            }
        }

        // A non-blank Detail is appended after the chosen sentence, and the parts are joined with
        // single spaces.
        if (!string.IsNullOrWhiteSpace(problemDetails.Detail))
        {
            descriptionParts.Add(problemDetails.Detail);
        }

        return string.Join(" ", descriptionParts);
    }
}
