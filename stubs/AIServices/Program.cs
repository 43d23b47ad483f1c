// Stand-in for the AI service the veltetia plug-in (013) talks to on this machine: Ollama (/api/chat, /api/tags, /).
// (Its OpenAI, Gemini and Bedrock clients call fixed outside hosts, so no stand-in here can answer them.)
// No AI model can be had here: it is a plain HttpListener on the loopback that answers in Ollama's reply
// format with a JSON description built from the request itself (title from the document's first words, abstract
// from its first 250 characters, its three most frequent long words as keywords, the first year as date,
// "by First Last" as author; for an image, its size).
// Usage: mono AIServices.exe [port]   (default 11434, Ollama's port, which the plug-in calls)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace AIServices
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 11434;
            HttpListener listener = Start(port);
            Console.WriteLine("listening on http://localhost:" + port + "/");
            Console.ReadLine();
            listener.Stop();
        }

        public static HttpListener Start(int port)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://localhost:" + port + "/");
            listener.Start();
            listener.BeginGetContext(OnRequest, listener);
            return listener;
        }

        private static void OnRequest(IAsyncResult ar)
        {
            HttpListener listener = (HttpListener)ar.AsyncState;
            HttpListenerContext ctx;
            try { ctx = listener.EndGetContext(ar); }
            catch { return; }
            listener.BeginGetContext(OnRequest, listener);

            string path = ctx.Request.Url.AbsolutePath;
            string reply;
            int status = 200;
            try
            {
                string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                JToken request = body.Length > 0 ? JToken.Parse(body) : new JObject();
                if (ctx.Request.HttpMethod == "GET" && path == "/") reply = "Ollama is running";
                else if (ctx.Request.HttpMethod == "GET" && path == "/api/tags")
                    reply = new JObject { ["models"] = new JArray(new JObject { ["name"] = "gemma3:1b", ["model"] = "gemma3:1b" }) }.ToString();
                else if (path == "/api/chat")
                    reply = new JObject { ["model"] = request["model"], ["created_at"] = DateTime.UtcNow.ToString("o"), ["done"] = true,
                                          ["message"] = new JObject { ["role"] = "assistant", ["content"] = Describe(request) } }.ToString();
                else { status = 404; reply = "{\"error\":\"no such route\"}"; }
            }
            catch (Exception ex) { status = 400; reply = new JObject { ["error"] = ex.Message }.ToString(); }

            byte[] bytes = Encoding.UTF8.GetBytes(reply);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = reply.StartsWith("{") ? "application/json" : "text/plain";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        // Walks the request: prompt texts sit under "content", images under "images".
        private static void Walk(JToken t, List<string> texts, List<string> images)
        {
            if (t is JObject o)
                foreach (JProperty p in o.Properties())
                {
                    if (p.Name == "content" && p.Value.Type == JTokenType.String) texts.Add((string)p.Value);
                    else if (p.Name == "images") images.Add(p.Value.ToString());
                    else Walk(p.Value, texts, images);
                }
            else if (t is JArray a)
                foreach (JToken i in a) Walk(i, texts, images);
        }

        internal static string Describe(JToken request)
        {
            List<string> texts = new List<string>(), images = new List<string>();
            Walk(request, texts, images);
            string prompt = texts.LastOrDefault(s => s.Contains("Document:")) ?? texts.LastOrDefault() ?? "";
            int at = prompt.LastIndexOf("Document:");
            string doc = (at >= 0 ? prompt.Substring(at + "Document:".Length) : prompt).Trim().Trim('"').Trim();

            if (images.Count > 0 && (doc == "attached image" || doc.Length == 0))
            {
                int size = images.Sum(i => i.Length);
                return new JObject { ["title"] = "Attached image", ["author"] = new JArray(), ["abstract"] = "An image sent as " + size + " characters of base64 data.",
                                     ["keywords"] = new JArray("image"), ["date"] = "", ["publisher"] = "" }.ToString();
            }

            string[] words = Regex.Split(doc, @"\s+").Where(w => w.Length > 0).ToArray();
            var keywords = words.Select(w => Regex.Replace(w.ToLower(), @"[^\p{L}\p{N}]", "")).Where(w => w.Length >= 5)
                                .GroupBy(w => w).OrderByDescending(g => g.Count()).Take(3).Select(g => g.Key);
            Match year = Regex.Match(doc, @"\b(1[5-9]\d\d|20\d\d)\b");
            Match by = Regex.Match(doc, @"\bby ([A-Z][a-z]+) ([A-Z][a-z]+)");
            return new JObject
            {
                ["title"] = string.Join(" ", words.Take(8)),
                ["author"] = by.Success ? new JArray(by.Groups[2].Value + ", " + by.Groups[1].Value) : new JArray(),
                ["abstract"] = doc.Length > 250 ? doc.Substring(0, 250) : doc,
                ["keywords"] = new JArray(keywords),
                ["date"] = year.Success ? year.Value : "",
                ["publisher"] = ""
            }.ToString();
        }
    }
}
