/*
 * Generic wrapper that binds the JSON property named value to Value.
 */
using System.Text.Json.Serialization;

namespace IxveNor.Client
{
    public class ODataValue<T>
    {
        [JsonPropertyName("value")]
        public T Value { get; set; }
    }
}
