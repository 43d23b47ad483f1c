// Stand-in for the IxveNor ERP server (an outside server) that 025 IxveNor.Client and the 008 sign-in module talk to.
// An HttpListener on 127.0.0.1:<port> answering /api/... as the client expects: PascalCase JSON passed through as sent
// (enum names, TimeSpan "c" strings), {"value":[...]} for the list routes, ProblemDetails on errors and the
// "Authorization: sessionid <id>" header. Sign-in, session information, authentication tokens and sign-out are checked
// against the users it keeps (given on the command line, and those posted to UserManagement/Users); every other route
// is a store: POST adds an item with a new identifier, PUT keeps the body, GET returns it (or the items below it),
// DELETE removes it. Licence routes always refuse with the licence error code.
// Usage: mono IxveNorServer.exe <port> [user:password ...]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace IxveNorServer
{
    public static class Program
    {
        const string Users = "usermanagement/users";

        // Routes whose lists travel as {"value":[...]}; the overviews list the items of another route.
        static readonly HashSet<string> ValueLists = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "backupmanagement/autobackupsettings", "backupmanagement/backups", "clientlogging/configuration",
            "clientlogging/knownclients", "cloudservices/tenants", "localization/languages", "logging/logs",
            "reorganisation/databases", "sqlserverlogging/databases", "sessionmanagement/connectedusers",
            "usermanagement/roleoverview", "usermanagement/useroverview"
        };
        static readonly Dictionary<string, string> Overviews = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "usermanagement/useroverview", Users }, { "usermanagement/roleoverview", "usermanagement/roles" }
        };

        static readonly Dictionary<string, JsonNode> Store = new Dictionary<string, JsonNode>(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<string, JsonObject> Sessions = new Dictionary<string, JsonObject>();
        static readonly Dictionary<string, JsonObject> Tokens = new Dictionary<string, JsonObject>();

        public static void Main(string[] args)
        {
            foreach (var user in args.Skip(1))
            {
                var parts = user.Split(new[] { ':' }, 2);
                var id = Guid.NewGuid().ToString();
                Store[Users + "/" + id] = new JsonObject
                {
                    ["UserIdentifier"] = id, ["UserName"] = parts[0], ["DisplayName"] = parts[0],
                    ["Password"] = parts.Length > 1 ? parts[1] : "", ["Status"] = "Active"
                };
            }

            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{int.Parse(args[0])}/");
            listener.Start();
            Console.WriteLine($"IxveNor stand-in server listening on http://127.0.0.1:{args[0]}/");
            while (true)
            {
                var context = listener.GetContext();
                try
                {
                    lock (Store)
                    {
                        Handle(context);
                    }
                }
                catch (Exception ex)
                {
                    Problem(context.Response, 500, "InternalServerError", ex.Message);
                }
                context.Response.Close();
            }
        }

        static void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var response = context.Response;
            var method = request.HttpMethod.ToUpperInvariant();
            var path = request.Url.AbsolutePath.Trim('/');
            if (!path.StartsWith("api/", StringComparison.OrdinalIgnoreCase))
            {
                Problem(response, 404, "NotFound", path);
                return;
            }
            path = Uri.UnescapeDataString(path.Substring(4)).TrimEnd('/');
            var lower = path.ToLowerInvariant();
            JsonNode body;
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                var text = reader.ReadToEnd();
                body = string.IsNullOrWhiteSpace(text) ? null : JsonNode.Parse(text);
            }

            if (lower.StartsWith("licence") || lower.Contains("/licences") || lower.Contains("/comlicences"))
            {
                Problem(response, 403, "LicenceInsufficient", "No licence is available.");
                return;
            }

            if (method == "POST" && (lower == "sessionmanagement/signin" || lower == "sessionmanagement/signin/authenticationtoken"))
            {
                JsonObject user = null;
                if (lower.EndsWith("authenticationtoken"))
                {
                    var token = (string)body?["AuthenticationToken"] ?? "";
                    if (Tokens.TryGetValue(token, out user))
                        Tokens.Remove(token);
                }
                else
                {
                    user = Children(Users).OfType<JsonObject>().FirstOrDefault(u =>
                        string.Equals((string)u["UserName"], (string)body?["User"], StringComparison.OrdinalIgnoreCase) &&
                        (string)u["Password"] == (string)body?["Password"]);
                }
                if (user == null)
                {
                    Problem(response, 401, "InvalidCredentials", "User name, password or token is wrong.");
                    return;
                }
                var sessionId = Guid.NewGuid().ToString("N");
                Sessions[sessionId] = new JsonObject
                {
                    ["PublicSessionId"] = Guid.NewGuid().ToString(), ["ApplicationKey"] = (string)body?["ApplicationKey"] ?? "Erp",
                    ["DisplayName"] = (string)user["DisplayName"], ["UserIdentifier"] = (string)user["UserIdentifier"],
                    ["UserName"] = (string)user["UserName"]
                };
                Json(response, new JsonObject { ["SessionId"] = sessionId, ["ForcePasswordChange"] = false });
                return;
            }

            var auth = request.Headers["Authorization"] ?? "";
            var current = auth.StartsWith("sessionid ", StringComparison.OrdinalIgnoreCase) ? auth.Substring(10).Trim() : null;
            if (current == null || !Sessions.TryGetValue(current, out var session))
            {
                Problem(response, 401, "MissingAuthentication", "No valid session.");
                return;
            }

            switch (method + " " + lower)
            {
                case "GET sessionmanagement/sessioninformation":
                    Json(response, session);
                    return;
                case "POST sessionmanagement/signout":
                    Sessions.Remove(current);
                    response.StatusCode = 204;
                    return;
                case "POST sessionmanagement/authenticationtoken":
                    var token = Guid.NewGuid().ToString("N");
                    Tokens[token] = Children(Users).OfType<JsonObject>().First(u => (string)u["UserIdentifier"] == (string)session["UserIdentifier"]);
                    Json(response, new JsonObject { ["AuthenticationToken"] = token });
                    return;
            }

            switch (method)
            {
                case "POST":
                    var item = body as JsonObject ?? new JsonObject();
                    var segment = path.Split('/').Last();
                    var id = Guid.NewGuid().ToString();
                    item[(segment.EndsWith("s") ? segment.Substring(0, segment.Length - 1) : segment) + "Identifier"] = id;
                    Store[path + "/" + id] = item;
                    Json(response, Reply(item));
                    return;
                case "PUT":
                    Store[path] = body ?? new JsonObject();
                    response.StatusCode = 204;
                    return;
                case "DELETE":
                    foreach (var key in Store.Keys.Where(k => k.Equals(path, StringComparison.OrdinalIgnoreCase) ||
                                                              k.StartsWith(path + "/", StringComparison.OrdinalIgnoreCase)).ToList())
                        Store.Remove(key);
                    response.StatusCode = 204;
                    return;
                case "GET":
                    if (Store.TryGetValue(path, out var found))
                    {
                        Json(response, Reply(found));
                        return;
                    }
                    var items = new JsonArray(Children(Overviews.TryGetValue(path, out var source) ? source : path)
                        .Select(x => Reply(x)).ToArray());
                    if (ValueLists.Contains(path))
                        Json(response, new JsonObject { ["value"] = items });
                    else if (items.Count > 0)
                        Json(response, items);
                    else
                        Problem(response, 404, "NotFound", path);
                    return;
            }
            Problem(response, 405, "InternalServerError", method);
        }

        /// <summary>The items stored one level below a route.</summary>
        static IEnumerable<JsonNode> Children(string path) =>
            Store.Where(x => x.Key.StartsWith(path + "/", StringComparison.OrdinalIgnoreCase) && x.Key.IndexOf('/', path.Length + 1) < 0)
                 .Select(x => x.Value);

        /// <summary>A stored item as replied: without its password and without null members (read models have no nulls there).</summary>
        static JsonNode Reply(JsonNode node)
        {
            var copy = JsonNode.Parse(node.ToJsonString());
            if (copy is JsonObject item)
                foreach (var key in item.Where(x => x.Value == null || x.Key == "Password").Select(x => x.Key).ToList())
                    item.Remove(key);
            return copy;
        }

        static void Json(HttpListenerResponse response, JsonNode node)
        {
            var bytes = Encoding.UTF8.GetBytes(node.ToJsonString());
            response.StatusCode = 200;
            response.ContentType = "application/json; charset=utf-8";
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        static void Problem(HttpListenerResponse response, int status, string type, string detail)
        {
            var bytes = Encoding.UTF8.GetBytes(new JsonObject
            {
                ["Type"] = type, ["Title"] = ((HttpStatusCode)status).ToString(), ["Status"] = status, ["Detail"] = detail
            }.ToJsonString());
            response.StatusCode = status;
            response.ContentType = "application/problem+json; charset=utf-8";
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
