// Stand-in for the AutoGen.Core agent library (AutoGen.Core package, not served here): the message types,
// agent interface and SendAsync / GetContent / RegisterPrintMessage extensions that the veltetia plug-in calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace AutoGen.Core
{
    public enum Role { User, Assistant, System }

    public interface IMessage { string From { get; } }

    public class TextMessage : IMessage
    {
        public TextMessage(Role role, string content, string from = null) { Role = role; Content = content; From = from; }
        public Role Role { get; }
        public string Content { get; }
        public string From { get; }
    }

    public class ImageMessage : IMessage
    {
        public ImageMessage(Role role, BinaryData data, string from = null) { Role = role; Data = data; From = from; }
        public Role Role { get; }
        public BinaryData Data { get; }
        public string From { get; }
    }

    public interface IAgent
    {
        string Name { get; }
        Task<IMessage> GenerateReplyAsync(IEnumerable<IMessage> messages, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// This stub declares no members, but the AutoGen.Core interface adds
    /// GenerateStreamingReplyAsync, so nothing built on these stubs can stream replies.
    /// </summary>
    public interface IStreamingAgent : IAgent { }

    /// <summary>An agent wrapped by middleware: each middleware sees the reply on its way back.</summary>
    public class MiddlewareStreamingAgent<T> : IStreamingAgent where T : IAgent
    {
        private readonly List<Func<IMessage, IMessage>> _middleware = new List<Func<IMessage, IMessage>>();

        public MiddlewareStreamingAgent(T agent) { Agent = agent; }
        public T Agent { get; }
        public string Name => Agent.Name;

        public MiddlewareStreamingAgent<T> Use(Func<IMessage, IMessage> middleware) { _middleware.Add(middleware); return this; }

        public async Task<IMessage> GenerateReplyAsync(IEnumerable<IMessage> messages, CancellationToken cancellationToken = default)
        {
            IMessage reply = await Agent.GenerateReplyAsync(messages, cancellationToken).ConfigureAwait(false);
            foreach (var m in _middleware) reply = m(reply);
            return reply;
        }
    }

    public static class AgentExtension
    {
        /// <summary>Sends the chat history followed by the message as the user's turn.</summary>
        public static Task<IMessage> SendAsync(this IAgent agent, string message, IEnumerable<IMessage> chatHistory = null, CancellationToken ct = default)
        {
            var messages = (chatHistory ?? Enumerable.Empty<IMessage>()).Concat(new IMessage[] { new TextMessage(Role.User, message) });
            return agent.GenerateReplyAsync(messages.ToList(), ct);
        }

        public static MiddlewareStreamingAgent<T> RegisterPrintMessage<T>(this MiddlewareStreamingAgent<T> agent) where T : IAgent
        {
            return agent.Use(reply =>
            {
                Console.WriteLine("from: " + (reply.From ?? agent.Name));
                Console.WriteLine(reply.GetContent());
                return reply;
            });
        }
    }

    public static class MessageExtension
    {
        public static string GetContent(this IMessage message) => (message as TextMessage)?.Content;
    }
}
