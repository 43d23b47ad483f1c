/*
 * Declares a call that returns ServerClientSettings and a Reset call that takes no parameters and
 * returns nothing.
 */
namespace IxveNor.Client
{
    using System = global::System;

    public interface IServerClientSettingsProvider
    {
        ServerClientSettings GetServerClientSettings();

        void Reset();
    }
}
