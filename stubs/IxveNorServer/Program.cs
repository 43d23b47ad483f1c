// Stand-in for the IxveNor ERP server (an outside server) that 025 IxveNor.Client and the 008 sign-in module talk to.
// An HttpListener on 127.0.0.1:<port> answering /api/... as the client expects: PascalCase JSON passed through as sent
// (enum names, TimeSpan "c" strings), {"value":[...]} for the list routes, ProblemDetails on errors and the
// "Authorization: sessionid <id>" header. Sign-in, session information, authentication tokens and sign-out are checked
// against the users it keeps (given on the command line, and those posted to UserManagement/Users); every other route
// is a store: POST adds an item with a new identifier, PUT keeps the body, GET returns it (or the items below it),
// DELETE removes it. Licence routes always refuse with the licence error code.
// Multipart uploads keep the file's bytes: a backup file becomes a backup of that name and size, a client's log file the
// client log of its host, a column settings file (a setting a line, its column before the first ';') is merged into the
// kept settings of the database and tenant, imports are kept as sent. File routes send the kept bytes as an attachment;
// the setup file is this program's own file.
// Usage: mono IxveNorServer.exe <port> [user:password ...]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http.Headers;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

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
        static readonly Dictionary<string, (string Name, byte[] Bytes)> Files =
            new Dictionary<string, (string Name, byte[] Bytes)>(StringComparer.OrdinalIgnoreCase);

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

            var self = typeof(Program).Assembly.Location;
            Files["setup/file"] = (Path.GetFileName(self), File.ReadAllBytes(self));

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
            var file = (request.ContentType ?? "").StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase) ? FilePart(request) : default;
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

            if (file.Bytes != null)
            {
                var key = path;
                JsonNode reply = null;
                if (lower.StartsWith("backupmanagement/backupfile/"))
                {
                    var id = Guid.NewGuid().ToString();
                    key = "backupmanagement/backups/" + id;
                    Store[key] = new JsonObject { ["Identifier"] = id, ["Name"] = path.Split('/')[2], ["Size"] = file.Bytes.Length };
                    key += "/file";
                    reply = new JsonObject { ["Identifier"] = id };
                }
                else if (lower.StartsWith("clientlogging/logfiles/"))
                {
                    var host = path.Split('/')[2];
                    Store["logging/logs/" + host] = new JsonObject { ["Identifier"] = host, ["Type"] = "Client", ["LastActivityDate"] = DateTimeOffset.Now.ToString("o") };
                    key = "logging/logs/client/" + host;
                    reply = new JsonObject { ["HostName"] = host };
                }
                else if (lower == "toolbox/columnsettingsimport")
                {
                    key += "/" + request.QueryString["databaseName"] + "/" + request.QueryString["tenantNumber"];
                    var kept = Settings(Files.TryGetValue(key, out var old) ? old.Bytes : new byte[0]);
                    var settings = Settings(file.Bytes);
                    bool.TryParse(request.QueryString["overrideSettings"], out var overrideSettings);
                    reply = new JsonObject
                    {
                        ["TotalCount"] = settings.Count, ["InsertedCount"] = settings.Keys.Count(x => !kept.ContainsKey(x)),
                        ["ChangedCount"] = overrideSettings ? settings.Count(x => kept.TryGetValue(x.Key, out var line) && line != x.Value) : 0
                    };
                    foreach (var setting in settings.Where(x => overrideSettings || !kept.ContainsKey(x.Key)))
                        kept[setting.Key] = setting.Value;
                    file.Bytes = Encoding.UTF8.GetBytes(string.Join("\n", kept.Values));
                }
                Files[key] = file;
                if (reply != null)
                    Json(response, reply);
                else
                    response.StatusCode = 204;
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
                    foreach (var key in Store.Keys.Concat(Files.Keys).Where(k => k.Equals(path, StringComparison.OrdinalIgnoreCase) ||
                                                              k.StartsWith(path + "/", StringComparison.OrdinalIgnoreCase)).ToList())
                    {
                        Store.Remove(key);
                        Files.Remove(key);
                    }
                    response.StatusCode = 204;
                    return;
                case "GET":
                    if (Files.TryGetValue(path, out var kept))
                    {
                        response.ContentType = "application/octet-stream";
                        response.AddHeader("Content-Disposition", new ContentDispositionHeaderValue("attachment") { FileName = kept.Name }.ToString());
                        response.ContentLength64 = kept.Bytes.Length;
                        response.OutputStream.Write(kept.Bytes, 0, kept.Bytes.Length);
                        return;
                    }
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

        /// <summary>The file part of a multipart/form-data request: its file name and bytes.</summary>
        static (string Name, byte[] Bytes) FilePart(HttpListenerRequest request)
        {
            var boundary = request.ContentType.Split(new[] { "boundary=" }, 2, StringSplitOptions.None)[1].Trim('"');
            var data = new MemoryStream();
            request.InputStream.CopyTo(data);
            var bytes = data.ToArray();
            var text = Encoding.GetEncoding("iso-8859-1").GetString(bytes); // a char a byte: indexes are byte offsets
            var start = text.IndexOf("\r\n\r\n", StringComparison.Ordinal) + 4;
            var end = text.IndexOf("\r\n--" + boundary, start, StringComparison.Ordinal);
            var disposition = Regex.Match(text.Substring(0, start), "Content-Disposition:(.*)", RegexOptions.IgnoreCase).Groups[1].Value;
            return (ContentDispositionHeaderValue.Parse(disposition.Trim()).FileName.Trim('"'), bytes.Skip(start).Take(end - start).ToArray());
        }

        /// <summary>Column settings by column: the lines of a settings file keyed by their text before the first ';'.</summary>
        static Dictionary<string, string> Settings(byte[] bytes) =>
            Encoding.UTF8.GetString(bytes).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .GroupBy(x => x.Split(';')[0]).ToDictionary(x => x.Key, x => x.Last());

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
