// Stand-in for the AutoGen.Gemini package (not served here): an agent that calls the Gemini API's generateContent
// route with an API key and returns the first candidate's text.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using AutoGen.Core;
using Newtonsoft.Json.Linq;

namespace AutoGen.Gemini
{
    public class GeminiChatAgent : IStreamingAgent
    {
        private const string Endpoint = "https://generativelanguage.googleapis.com/v1beta/models/";
        private readonly string _model, _apiKey, _systemMessage, _responseMimeType;

        public GeminiChatAgent(string name, string modelName, string apiKey, string systemMessage = "You are a helpful AI assistant", string responseMimeType = null)
        {
            Name = name; _model = modelName; _apiKey = apiKey; _systemMessage = systemMessage; _responseMimeType = responseMimeType;
        }

        public string Name { get; }

        public async Task<IMessage> GenerateReplyAsync(IEnumerable<IMessage> messages, CancellationToken cancellationToken = default)
        {
            var contents = new JArray();
            foreach (IMessage m in messages)
            {
                JObject part = m is ImageMessage i
                    ? new JObject { ["inlineData"] = new JObject { ["mimeType"] = i.Data.MediaType ?? "image/png", ["data"] = Convert.ToBase64String(i.Data.ToArray()) } }
                    : new JObject { ["text"] = m.GetContent() };
                // Every turn goes up with role "user", whatever its Role; the AutoGen.Gemini
                // connector sends assistant turns with role "model".
                contents.Add(new JObject { ["role"] = "user", ["parts"] = new JArray(part) });
            }
            var body = new JObject { ["contents"] = contents, ["systemInstruction"] = new JObject { ["parts"] = new JArray(new JObject { ["text"] = _systemMessage }) } };
            if (_responseMimeType != null) body["generationConfig"] = new JObject { ["responseMimeType"] = _responseMimeType };

            using (var client = new HttpClient())
            using (var content = new StringContent(body.ToString(), Encoding.UTF8, "application/json"))
            using (HttpResponseMessage response = await client.PostAsync(Endpoint + _model + ":generateContent?key=" + Uri.EscapeDataString(_apiKey), content, cancellationToken).ConfigureAwait(false))
            {
                string text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (!response.IsSuccessStatusCode) throw new HttpRequestException("Gemini replied " + (int)response.StatusCode + ": " + text);
                return new TextMessage(Role.Assistant, (string)JObject.Parse(text)["candidates"]?[0]?["content"]?["parts"]?[0]?["text"], Name);
            }
        }
    }

    public static class GeminiAgentExtension
    {
        public static MiddlewareStreamingAgent<GeminiChatAgent> RegisterMessageConnector(this GeminiChatAgent agent) => new MiddlewareStreamingAgent<GeminiChatAgent>(agent);
    }
}
