/*
 * Declares a single read of the current session identifier as a string.
 */
namespace IxveNor.Client
{
    using System = global::System;

    public interface IServerClientSessionProvider
    {
        string GetSessionId();
    }
}
