/*
 * Extends the session provider with a setter, so one implementation both stores and returns the
 * session identifier.
 */
namespace IxveNor.Client
{
    using System = global::System;

    public interface IServerClientSessionStore : IServerClientSessionProvider
    {
        void SetSessionId(string sessionId);
    }
}
