// Stand-in for the AutoGen.Ollama package (not served here): an agent that sends the conversation to an Ollama
// server's /api/chat route (non-streaming) and returns the assistant's reply as a text message.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using AutoGen.Core;
using Newtonsoft.Json.Linq;

namespace AutoGen.Ollama
{
    public enum FormatType { None, Json }

    public class OllamaReplyOptions
    {
        public FormatType Format { get; set; }
        public int? NumCtx { get; set; }
    }

    public class OllamaAgent : IStreamingAgent
    {
        private readonly HttpClient _client;
        private readonly string _model;
        private readonly string _systemMessage;
        private readonly OllamaReplyOptions _options;

        public OllamaAgent(HttpClient httpClient, string name, string modelName, string systemMessage = "You are a helpful AI assistant", OllamaReplyOptions defaultReplyOptions = null)
        {
            _client = httpClient; Name = name; _model = modelName; _systemMessage = systemMessage; _options = defaultReplyOptions;
        }

        public string Name { get; }

        public async Task<IMessage> GenerateReplyAsync(IEnumerable<IMessage> messages, CancellationToken cancellationToken = default)
        {
            var list = new JArray(new JObject { ["role"] = "system", ["content"] = _systemMessage });
            foreach (IMessage m in messages)
            {
                if (m is TextMessage t)
                    list.Add(new JObject { ["role"] = t.Role.ToString().ToLower(), ["content"] = t.Content });
                else if (m is ImageMessage i)
                    list.Add(new JObject { ["role"] = i.Role.ToString().ToLower(), ["content"] = "", ["images"] = new JArray(Convert.ToBase64String(i.Data.ToArray())) });
            }
            var body = new JObject { ["model"] = _model, ["messages"] = list, ["stream"] = false };
            if (_options?.Format == FormatType.Json) body["format"] = "json";
            if (_options?.NumCtx != null) body["options"] = new JObject { ["num_ctx"] = _options.NumCtx };

            using (var content = new StringContent(body.ToString(), Encoding.UTF8, "application/json"))
            using (HttpResponseMessage response = await _client.PostAsync("/api/chat", content, cancellationToken).ConfigureAwait(false))
            {
                string text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (!response.IsSuccessStatusCode) throw new HttpRequestException("Ollama replied " + (int)response.StatusCode + ": " + text);
                return new TextMessage(Role.Assistant, (string)JObject.Parse(text)["message"]?["content"], Name);
            }
        }
    }
}

namespace AutoGen.Ollama.Extension
{
    public static class OllamaAgentExtension
    {
        public static MiddlewareStreamingAgent<OllamaAgent> RegisterMessageConnector(this OllamaAgent agent) => new MiddlewareStreamingAgent<OllamaAgent>(agent);
    }
}
