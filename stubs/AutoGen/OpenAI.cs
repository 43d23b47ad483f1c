// Stand-in for the AutoGen.OpenAI package (not served here): an agent over the OpenAI package's ChatClient.
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AutoGen.Core;
using OpenAI.Chat;

namespace AutoGen.OpenAI
{
    public class OpenAIChatAgent : IStreamingAgent
    {
        private readonly ChatClient _client;
        private readonly string _systemMessage;
        private readonly int? _seed;
        private readonly ChatResponseFormat _responseFormat;

        public OpenAIChatAgent(ChatClient chatClient, string name, string systemMessage = "You are a helpful AI assistant", int? seed = null, ChatResponseFormat responseFormat = null)
        {
            _client = chatClient; Name = name; _systemMessage = systemMessage; _seed = seed; _responseFormat = responseFormat;
        }

        public string Name { get; }

        public async Task<IMessage> GenerateReplyAsync(IEnumerable<IMessage> messages, CancellationToken cancellationToken = default)
        {
            var list = new List<ChatMessage> { new SystemChatMessage(_systemMessage) };
            foreach (IMessage m in messages)
            {
                // Every turn becomes a UserChatMessage, assistant replies included; the
                // AutoGen.OpenAI connector sends assistant turns as AssistantChatMessage.
                if (m is ImageMessage i)
                    list.Add(new UserChatMessage(ChatMessageContentPart.CreateImagePart(i.Data, i.Data.MediaType ?? "image/png")));
                else
                    list.Add(new UserChatMessage(m.GetContent()));
            }
#pragma warning disable OPENAI001
            var options = new ChatCompletionOptions { ResponseFormat = _responseFormat, Seed = _seed };
#pragma warning restore OPENAI001
            ChatCompletion completion = await _client.CompleteChatAsync(list, options, cancellationToken).ConfigureAwait(false);
            return new TextMessage(Role.Assistant, string.Concat(completion.Content.Select(p => p.Text)), Name);
        }
    }
}
