/*
 * Declares four asynchronous calls that open pages in a browser, each cancellable through a token.
 * Only the first takes inputs: a database name, a description and an isSupport flag. The other
 * three take nothing but the token.
 */
namespace IxveNor.Client
{
    using System = global::System;

    public interface IServerFrontendCaller
    {
        System.Threading.Tasks.Task OpenDatensicherungInBrowserAsync(
            string databaseName,
            string description,
            bool isSupport,
            System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task OpenDatensicherungLadenInBrowserAsync(
            System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task OpenFrontendInBrowserAsync(
            System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task OpenLizenzFrontendInBrowserAsync(
            System.Threading.CancellationToken cancellationToken);
    }
}
