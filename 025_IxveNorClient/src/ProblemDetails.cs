/*
 * Holds an error body from the server; ServerRequestException keeps it and uses ToString in its
 * message.
 */
using System.Text.Json.Serialization;

namespace IxveNor.Client;

/// <summary>
/// https://tools.ietf.org/html/draft-ietf-appsawg-http-problem-00
/// </summary>
public sealed class ProblemDetails
{
    /// <summary>
    /// JSON members with no matching property are collected here when reading and written back at
    /// top level.
    /// </summary>
    [JsonExtensionData]
    public IDictionary<string, object> Extensions { get; } = new Dictionary<string, object>();

    public string Type { get; set; }

    public string Title { get; set; }

    public int? Status { get; set; }

    /// <summary>
    /// These four are omitted when null; Type, Title and Status carry no such attribute.
    /// </summary>
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string Detail { get; set; }

    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string Instance { get; set; }

    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string ExceptionType { get; set; }

    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string[] StackTrace { get; set; }

    /// <summary>
    /// Example: Title "Bad", Detail "x", Status 400, Type "T" gives "Bad - x (400 T)"; null parts
    /// print as empty.
    /// </summary>
    public override string ToString()
        => $"{Title} - {Detail} ({Status} {Type})";
}
