/*
 * Opens pages of the server's web frontend. Each public method picks a hash route and an optional
 * query object; OpenUrlInFrontendAsync then reads ServerUrl from the settings provider, fetches an
 * authentication token from the session management client when the query has none, and calls
 * BuildUrl. BuildUrl turns the query object's properties into lowercased query parameters, and the
 * finished URL is handed to the operating system shell to open.
 */
using System.Diagnostics;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Web;


namespace IxveNor.Client;

public class ServerFrontendCaller : IServerFrontendCaller
{
    public ServerFrontendCaller(
        ISessionManagementServerClient sessionManagementServerClient,
        IServerClientSettingsProvider serverClientSettingsProvider)
    {
        SessionManagementServerClient = sessionManagementServerClient;
        ServerClientSettingsProvider = serverClientSettingsProvider;
    }

    private ISessionManagementServerClient SessionManagementServerClient { get; }
    private IServerClientSettingsProvider ServerClientSettingsProvider { get; }

    public Task OpenFrontendInBrowserAsync(CancellationToken cancellationToken)
        => OpenUrlInFrontendAsync("#/server/home", null, cancellationToken);

    public Task OpenLizenzFrontendInBrowserAsync(CancellationToken cancellationToken)
        => OpenUrlInFrontendAsync("#/server/licence", null, cancellationToken);

    public Task OpenDatensicherungInBrowserAsync(string databaseName, string description, bool isSupport, CancellationToken cancellationToken)
    {
        var parameters = new FrontendDatensicherungQuery
        {
            Description = description,
            DatabaseName = databaseName,
            IsSupport = isSupport
        };

        return OpenUrlInFrontendAsync("#/server/data-backup/manual-configuration", parameters, cancellationToken);
    }

    public Task OpenDatensicherungLadenInBrowserAsync(CancellationToken cancellationToken)
    {
        var parameters = new FrontendDatensicherungLadenQuery();

        return OpenUrlInFrontendAsync("#/server/data-backup/history", parameters, cancellationToken);
    }

    private async Task<string> GetAuthenticationToken(CancellationToken cancellationToken)
    {
        // Requests a token for ApplicationKeyDto.Server; a blank token raises ArgumentException
        // instead of being returned.
        var response = await SessionManagementServerClient.PostAuthenticationTokenAsync(new AuthenticationTokenRequestDto { ApplicationKey = ApplicationKeyDto.Server }, cancellationToken);

        if (string.IsNullOrWhiteSpace(response.AuthenticationToken))
        {
            throw new ArgumentException("AuthenticationToken fehlt");
        }

        return response.AuthenticationToken;
    }

    private async Task OpenUrlInFrontendAsync(string urlPath, FrontendBaseQuery? parameters, CancellationToken cancellationToken)
    {
        // Baseurl bestimmen
        var serverFrontendUrl = ServerClientSettingsProvider.GetServerClientSettings()?.ServerUrl?.ToString();

        if (string.IsNullOrWhiteSpace(serverFrontendUrl))
        {
            throw new ArgumentException("Es keine ServerUrl vorhanden");
        }

        // AuthenticationToken holen falls nicht vorhanden
        parameters ??= new FrontendBaseQuery();

        // A caller-supplied token skips the session request; otherwise a new token is fetched on
        // every call.
        if (parameters.AuthenticationToken == null)
        {
            var authenticationToken = await GetAuthenticationToken(cancellationToken);
            parameters.AuthenticationToken = authenticationToken;
        }

        // Url zur Simple Navigation bauen
        var url = BuildUrl(serverFrontendUrl, urlPath, parameters);

        // Browser starten
        Process.Start(new ProcessStartInfo(url) { UseShellExecute = true, Verb = "open" });
    }

    public static string BuildUrl(string baseUrl, string urlPath, object? parameters)
    {
        var url = baseUrl.TrimEnd('/') + "/" + urlPath.Trim('/');

        if (parameters is not null)
        {
            // Serializing through object uses the runtime type, so derived query properties are
            // included; the round trip to a dictionary yields one entry per JSON name.
            var json = JsonSerializer.Serialize(parameters, JsonExtensions.GetDefaultJsonSerializeOptions());
            var keyValues = JsonSerializer.Deserialize<IDictionary<string, object?>>(json);

            // Drops null or blank values, lowercases keys and URL-encodes both, spaces becoming
            // '+', e.g. DatabaseName "My DB" gives databasename=My+DB.
            var queryPart = string.Join("&", keyValues
                .Where(x => !string.IsNullOrWhiteSpace(x.Value?.ToString()))
                .Select(x => HttpUtility.UrlEncode(x.Key.ToLower()) + "=" + HttpUtility.UrlEncode(x.Value.ToString())));

            // When no value survives, no '?' is appended.
            if (!string.IsNullOrWhiteSpace(queryPart))
            {
                url += $"?{queryPart}";
            }
        }

        return url;
    }
}

/// <summary>
/// Base query whose token is written under the name auth-token.
/// </summary>
internal class FrontendBaseQuery
{
    [JsonPropertyName("auth-token")]
    public string? AuthenticationToken { get; set; }
}

internal class FrontendDatensicherungQuery : FrontendBaseQuery
{
    public string? Description { get; set; }

    public string? DatabaseName { get; set; }

    /// <summary>
    /// A bool is never blank, so issupport always appears in the URL.
    /// </summary>
    public bool IsSupport { get; set; }
}

internal class FrontendDatensicherungLadenQuery : FrontendBaseQuery
{
    /// <summary>
    /// Defaults to true, so the history URL carries upload unless changed.
    /// </summary>
    public bool Upload { get; set; } = true;
}
