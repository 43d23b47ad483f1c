/*
 * Supplies the shared serializer settings that ServerFrontendCaller.BuildUrl and UrlFormatter rely
 * on.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace IxveNor.Client;

public static class JsonExtensions
{
    public static void SetDefaultJsonSerializeOptions(JsonSerializerOptions options)
    {
        // Null naming policies keep property and dictionary names as declared, e.g. DatabaseName,
        // unless JsonPropertyName overrides one.
        options.PropertyNamingPolicy = null;
        options.DictionaryKeyPolicy = null;
        options.AllowTrailingCommas = true;
        options.WriteIndented = false;
        options.DefaultIgnoreCondition = JsonIgnoreCondition.Never;
        options.Converters.Add(new TimespanJsonConverter());
        options.Converters.Add(new JsonStringEnumConverter());
    }

    public static JsonSerializerOptions GetDefaultJsonSerializeOptions()
    {
        var options = new JsonSerializerOptions();
        // Each call returns a fresh instance, because options become read-only once used.
        SetDefaultJsonSerializeOptions(options);

        return options;
    }
}
