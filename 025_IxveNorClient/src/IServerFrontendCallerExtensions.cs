/*
 * Adds an overload of OpenDatensicherungInBrowserAsync that always passes isSupport false, so
 * callers need not supply the flag.
 */
namespace IxveNor.Client;

public static class IServerFrontendCallerExtensions
{
    public static Task OpenDatensicherungInBrowserAsync(this IServerFrontendCaller serverFrontendCaller, string databaseName, string description, CancellationToken cancellationToken)
        => serverFrontendCaller.OpenDatensicherungInBrowserAsync(databaseName, description, isSupport: false, cancellationToken);
}
