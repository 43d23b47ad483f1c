/*
 * Keeps one session id in memory and serves it through both interfaces; it is null until
 * SetSessionId runs.
 */
namespace IxveNor.Client
{
    public class DefaultServerClientSessionStore : IServerClientSessionStore, IServerClientSessionProvider
    {
        private string SessionId { get; set; }

        public string GetSessionId()
            => SessionId;

        public void SetSessionId(string sessionId)
            => SessionId = sessionId;
    }
}
