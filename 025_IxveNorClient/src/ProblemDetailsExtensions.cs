/*
 * Parses Type as an ErrorResponseIdentifierDto name, case-sensitively; null or unknown text yields
 * null, while numeric text parses to that number.
 */
namespace IxveNor.Client;

public static class ProblemDetailsExtensions
{
    public static ErrorResponseIdentifierDto? TryGetErrorResponseIdentifier(this ProblemDetails problemDetails)

        => Enum.TryParse<ErrorResponseIdentifierDto>(problemDetails.Type, out var errorResponseIdentifier)
        ? errorResponseIdentifier
        : null;
}
