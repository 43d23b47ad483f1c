/*
 * Builds request URLs fluently: start from a route template, replace {name} placeholders with
 * encoded values, append query parameters, then read Result. One StringBuilder and a
 * first-parameter flag are shared across the chained calls.
 */
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace IxveNor.Client;

public class UrlFormatter
{
    public UrlFormatter()
        : this(null)
    {
    }

    public UrlFormatter(string url)
    {
        UrlStringBuilder = new StringBuilder();
        UrlStringBuilder.Append(url);
        FirstQueryArgument = true;
    }

    /// <summary>
    /// True until the first query parameter is added, choosing '?' over '&amp;'.
    /// </summary>
    private bool FirstQueryArgument;

    private StringBuilder UrlStringBuilder { get; }

    public string Result => UrlStringBuilder.ToString();

    public static UrlFormatter Begin(string url) => new(url);

    /// <summary>
    /// Example: "/items/{id}" with ("id", 42) gives "/items/42"; braces may be omitted from the
    /// name, and every occurrence is replaced.
    /// </summary>
    public UrlFormatter ReplaceUrlParameter(string parameterName, object value)
    {
        if (string.IsNullOrWhiteSpace(parameterName)) throw new ArgumentNullException(nameof(parameterName));

        var argument = EncodePathArgument(SerializeValue(value));

        // A value that encodes to blank text, such as an empty string, is rejected.
        if (string.IsNullOrWhiteSpace(argument)) throw new ArgumentNullException(nameof(value));

        if (!parameterName.StartsWith("{")) parameterName = "{" + parameterName;

        if (!parameterName.EndsWith("}")) parameterName += "}";

        UrlStringBuilder.Replace(parameterName, argument);
        return this;
    }

    /// <summary>
    /// The JSON round trip applies the default converters, so enums come out as names and strings
    /// without quotes.
    /// </summary>
    private static string? SerializeValue(object value)
    {
        var options = JsonExtensions.GetDefaultJsonSerializeOptions();
        var serializedValue = JsonSerializer.Serialize(value, options);
        var deserializedValue = JsonSerializer.Deserialize<object>(serializedValue, options);

        return deserializedValue.ToString();
    }

    /// <summary>
    /// Skips null or blank values, e.g. ("q", "a b") then ("n", null) on "/items" gives
    /// "/items?q=a%20b"; the name is appended unescaped.
    /// </summary>
    public UrlFormatter TryAddQueryParameter(string name, object value)
    {
        var valueString = value?.ToString();

        if (!string.IsNullOrWhiteSpace(valueString))
        {
            valueString = Uri.EscapeDataString(valueString);

            UrlStringBuilder.Append(FirstQueryArgument ? "?" : "&");
            UrlStringBuilder.Append(name);
            UrlStringBuilder.Append("=");
            UrlStringBuilder.Append(valueString);
            FirstQueryArgument = false;
        }

        return this;
    }

    private static string EncodePathArgument(object value)
    {
        var argument = value?.ToString() ?? string.Empty;

        argument = UrlEncoder.Default.Encode(argument);
        return argument;
    }
}
