/*
 * Reads and writes TimeSpan as a JSON string, e.g. one day two hours as "1.02:00:00".
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace IxveNor.Client;

public class TimespanJsonConverter : JsonConverter<TimeSpan>
{
    public override TimeSpan Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        var stringValue = reader.GetString();
        // Unparsable or null text is not an error; it yields TimeSpan.Zero.
        TimeSpan.TryParse(stringValue, out var timespanValue);
        return timespanValue;
    }

    public override void Write(Utf8JsonWriter writer, TimeSpan value, JsonSerializerOptions options)
    {
        writer.WriteStringValue(value.ToString());
    }
}
