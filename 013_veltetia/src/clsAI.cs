/*
 * Asks a language model to describe a document or image as a fixed set of catalog fields, and
 * turns the reply into a tab-separated line or a MARCXML record. Each Talk method fills the shared
 * STRING_GUARDRAILS template with the static ADDED_CONTEXT and with either extracted text or the
 * words "attached image". It then sends the prompt to a local Ollama server, OpenAI, Gemini or
 * clsAWSBedRock, and returns the reply text unchanged. ExtractPDFText supplies the text for
 * documents, and large images are first shrunk into a temporary PNG. ADDED_CONTEXT is read on
 * every call, so it must be set before a request starts.
 */
using Amazon.BedrockRuntime.Model;
using Amazon.BedrockRuntime;
using AutoGen;
using AutoGen.Core;
using AutoGen.Gemini;
using AutoGen.Ollama.Extension;
using AutoGen.Ollama;
using AutoGen.OpenAI;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using OpenAI.Chat;
using OpenAI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Text.Json;
using System.Text;
using UglyToad.PdfPig;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace veltetia
{
    /// <summary>
    /// Holds only static members. Its one piece of shared mutable state is ADDED_CONTEXT, which
    /// every Talk method reads. Concurrent calls therefore all see whatever value it holds when
    /// each call builds its prompt.
    /// </summary>
    public class clsAI
    {
        // Additional context about the collection you want analyzed as part of the prompt
        public static string ADDED_CONTEXT = "";

        /// <summary>
        /// Prompt template with two placeholders. Each Talk method swaps {insert_context} for
        /// ADDED_CONTEXT and {document} for the text or "attached image" using string.Replace,
        /// which replaces every occurrence. The reply keys named here (title, author, abstract,
        /// keywords, date, publisher) are exactly the ones GenerateOutput reads. Renaming a key
        /// here without changing GenerateOutput makes every reply fall through to its catch, which
        /// returns the raw text.
        /// </summary>
        public static string STRING_GUARDRAILS = @"summarize the following document or image and return a title, author, only the 3 most relevant keywords, a brief abstract no more than 250 characters, date of publication, and publisher.  Author field must be presented as an array, where each identified author is its own element in that array. Authors must be output in the following order: last name, first name.  Keyword field must be output as a json type array, with one keyword concept per value. Response must be in strict json as format.  Return ONLY valid JSON. Do not wrap in markdown. Do not use ```json. 

Response format should be as follows:  
{
  title: ""title"", 
  author: [""lastname1, firstname1"",""lastname2, firstname2"",""lastname3, firstname3""], 
  abstract: ""abstract"", 
  keywords: [""keyword1"",""keyword2"",""keyword3""],
  date: ""date"", 
  publisher: ""publisher""
}  

{insert_context}

The response may not include any information but what is requested above and only in the format requested above.
Empty values are acceptable if you cannot determine an answer. 
Only include information that is part of the document. 

When generating data:
   * Always create a title if there is enough information to provide a brief description of the content.  A title 
     should be able to function like an image alt text.
   * If the document is an image and the image includes people, only include information about clearly identified people. Do not note if an individual is unknown.
   * If the document is an image and the image includes people, only include information about a person if there is a high level of confidence that the individual is correctly identified.
   * if the document is an image and the image includes people and you can determine who they are, include their names in the title or description using best judgement.
   * if the document is an image and you can determine the location, include that in the title, abstract, and as a keyword.

Do not:
   * Do not include descriptions that try to convey emotional descriptions of the content.  I only want a factual description.  
     Descriptions or titles that comment on beauty, vastness, or other objective qualities are not welcome and represent 
     a poor result.
   * Do not describe color or quality of the photo.  For example, do not note that it is black and white, or sepia-toned photograph, 
     or monotoned.  This is obvious information.  This doesn't add to the abstract or analysis.
   * Do not describe gender of people unless the individual can be identified.
  
Answers should be complete and thoughtful.  While fast answers are valued, the user wants correct information.  


Document:
""{document}""  
";

        /// <summary>
        /// GenerateOutput builds text only for tabbed and marcxml. For dc neither branch runs and
        /// it returns an empty string.
        /// </summary>
        public enum FILE_OUTPUT
        {
            tabbed,
            marcxml,
            dc
        }

        /// <summary>
        /// Sends document text to the local Ollama server and returns the model's reply text. A new
        /// HttpClient with a 30-minute timeout is created and disposed on each call, so a slow
        /// local model can finish a long reply before the request is abandoned.
        /// </summary>
        public static async Task<string> TalkToOllama(string prompt, string smodel = "gemma3:1b")
        {
            using var httpClient = new HttpClient()
            {
                BaseAddress = new Uri("http://localhost:11434"),
                Timeout = TimeSpan.FromMinutes(30)
            };
            
            
            OllamaReplyOptions op = new OllamaReplyOptions();
            // Asks Ollama to constrain the reply to JSON, which GenerateOutput later parses with
            // JObject.Parse.
            op.Format = FormatType.Json;
            
            //prompt size + response size
            op.NumCtx = prompt.Length+1026;

            // RegisterMessageConnector lets the agent take and return AutoGen message types.
            // RegisterPrintMessage writes each reply to the console as it arrives.
            MiddlewareStreamingAgent<OllamaAgent> agent1 = new OllamaAgent(httpClient,
                    name: "ollama",
                    modelName: smodel,
                    systemMessage:
                    @"You are a document summarizer.  You will receive large sets of text and will be asked to extract information about that document and provide a concise summary of the document that can be used as a short descriptive abstract.  Speed is incredibly important.  Answers should be concise and direct, avoiding unnecessary language.  Data is being used as metadata within an inventory system to handle discovery and retrieval of content",
                    defaultReplyOptions: op)
                .RegisterMessageConnector()
                .RegisterPrintMessage();

            //insert prompt from user
            string sgr = STRING_GUARDRAILS;
            // Whitespace-only context removes the placeholder entirely. Trim would throw if
            // ADDED_CONTEXT were set to null.
            if (ADDED_CONTEXT.Trim().Length>0)
                sgr = sgr.Replace("{insert_context}", ADDED_CONTEXT);
            else
                sgr = sgr.Replace("{insert_context}", "");

            // Runs after the context has been inserted, so a literal {document} inside
            // ADDED_CONTEXT would also be replaced by the document text.
            sgr = sgr.Replace("{document}", prompt);

            Task<IMessage> sendTask = agent1.SendAsync(sgr);
            IMessage response = await sendTask;

            // The reply text goes back to the caller without any check that it is JSON.
            // GenerateOutput falls back to returning this text as-is when parsing fails.
            return response.GetContent();
        }

        /// <summary>
        /// Image variant of TalkToOllama. The image travels as an ImageMessage beside the text
        /// prompt, not inside it.
        /// </summary>
        public static async Task<string> TalkToOllamaImage(string spath, string smodel = "gemma3:1b")
        {
         
            
            using var httpClient = new HttpClient()
            {
                BaseAddress = new Uri("http://localhost:11434"),
                Timeout = TimeSpan.FromMinutes(30)
            };
            string image_type = "image/png";

            // Trim('.') drops the leading dot of the extension, and matching is case-insensitive
            // through ToLower. For example, "photo.JPG" gives "jpg" and "image/jpeg". Extensions
            // not listed, such as "jpeg", "tiff" or "gif", fall to the default "image/png" label.
            switch (Path.GetExtension(spath).ToLower().Trim(('.')))
            {
                case "png":
                    image_type = "image/png";
                    break;
                case "jpg":
                    image_type = "image/jpeg";
                    break;
                case "tif":
                    image_type = "image/tif";
                    break;
                default:
                    image_type = "image/png";
                    break;
            }

            // if over 2.5mb then resize before continuing
            if (new FileInfo(spath).Length > 2500000)
            {
                Image original = Image.FromFile(spath);
                // Applies only to files over 2,500,000 bytes. The image is scaled to fit inside
                // 800×800 with its aspect ratio kept: a 4000×3000 photo becomes 800×600.
                Image resizedImage = ResizeImageWithAspectRatio(original, 800, 800);
                // The temporary name appends ".png" to the whole original name, so "scan.tif"
                // becomes "scan.tif.png" in the temp folder.
                string tempfile = Path.Combine(Path.GetTempPath(), Path.GetFileName(spath) + ".png");
                resizedImage.Save(tempfile, ImageFormat.Png);

                // The resized copy is always written as PNG, so the MIME label is reset whatever
                // the original type was.
                image_type = "image/png";
                // Later steps read the temporary copy. The original file on disk is not modified.
                spath = tempfile;
            }

            // 1 Read the image as bytes
            byte[] bytes = await System.IO.File.ReadAllBytesAsync(spath);

            // 2 Build an ImageMessage
            var imageMsg = new ImageMessage(
                Role.User,
                BinaryData.FromBytes(bytes, image_type)     // or "image/png", etc.
            );

            // Unlike TalkToOllama, no NumCtx is set here, because the prompt carries no document
            // text.
            OllamaReplyOptions op = new OllamaReplyOptions();
            op.Format = FormatType.Json;

            MiddlewareStreamingAgent<OllamaAgent> agent1 = new OllamaAgent(httpClient,
                    name: "ollama",
                    modelName: smodel,
                    systemMessage:
                    @"You are an image analysis assistant.  You will receive an image and be asked to describe it in detail. The information requested will be added to an inventory system as metadata for discovery and retrieval.Data created should be concise and accurate.  Speed of processing is critical -- but the description needs to provide enough accurate and relevant information to add in discovery.",
                    defaultReplyOptions: op)
                .RegisterMessageConnector()
                .RegisterPrintMessage();

            //insert prompt from user
            string sgr = STRING_GUARDRAILS;
            if (ADDED_CONTEXT.Trim().Length > 0)
                sgr = sgr.Replace("{insert_context}", ADDED_CONTEXT);
            else
                sgr = sgr.Replace("{insert_context}", "");

            // The document placeholder becomes the literal phrase "attached image"; the pixels go
            // in the imageMsg passed with SendAsync.
            sgr = sgr.Replace("{document}", "attached image");

            // STRING_GUARDRAILS + image_to_use 
            Task<IMessage> sendTask = agent1.SendAsync(sgr, [imageMsg]);
            // The prompt is sent as the new message, with the image as prior chat history, so the
            // model sees both in one request.
            IMessage response = await sendTask;

            return response.GetContent();
        }

    
     
        //TALKING TO IMAGES
        public static async Task<string> TalkToOpenAIImage(string spath, string apiKey, string smodel = "gpt-4.1")
        {
            // Same extension-to-MIME mapping as TalkToOllamaImage.
            string image_type = "image/png";
            
            switch (Path.GetExtension(spath).ToLower().Trim(('.')))
            {
                case "png":
                    image_type = "image/png";
                    break;
                case "jpg":
                    image_type = "image/jpeg";
                    break;
                case "tif":
                    image_type = "image/tif";
                    break;
                default:
                    image_type = "image/png";
                    break;
            }



            // if over 2.5mb then resize before continuing
            if (new FileInfo(spath).Length > 2500000)
            {
                Image original = Image.FromFile(spath);
                Image resizedImage = ResizeImageWithAspectRatio(original, 800, 800);

                // Unlike the Ollama variant, the temp file keeps the original name and extension.
                // For example, "a.jpg" in the temp folder then holds PNG data, which is why
                // image_type is forced to PNG below.
                string tempfile = Path.Combine(Path.GetTempPath(), Path.GetFileName(spath));
                resizedImage.Save(tempfile, ImageFormat.Png);

                image_type = "image/png";
                spath = tempfile;
            }
            // This check comes after the resize, so an oversized image is still written to the
            // temp folder when the key is null. An empty-string key passes the check.
            if (apiKey == null)
            {
                Console.WriteLine("Please set OpenGPTAI environment variable.");
                // Returns "" instead of throwing. Passed to GenerateOutput, "" fails to parse and
                // comes back unchanged as "".
                return "";
            }

            byte[] bytes = await System.IO.File.ReadAllBytesAsync(spath);
            var imageMsg = new ImageMessage(
                Role.User,
                BinaryData.FromBytes(bytes, image_type)     // or "image/png", etc.
            );

            // A new OpenAIClient and chat client are built on every call; nothing is cached
            // between requests.
            var openAIClient = new OpenAIClient(apiKey);

            var openAIAgentClient = openAIClient.GetChatClient(smodel);

            // Seed 0 asks the service for repeatable sampling. The JSON-object response format
            // asks for a reply that parses as a single JSON object.
            var agent1 = new AutoGen.OpenAI.OpenAIChatAgent(
                    chatClient: openAIAgentClient,
                    name: "assistant",
                    systemMessage: "You are a helpful ai agent.",
                    seed: 0,
                    responseFormat: OpenAI.Chat.ChatResponseFormat.CreateJsonObjectFormat());

            //insert prompt from user
            string sgr = STRING_GUARDRAILS;
            if (ADDED_CONTEXT.Trim().Length > 0)
                sgr = sgr.Replace("{insert_context}", ADDED_CONTEXT);
            else
                sgr = sgr.Replace("{insert_context}", "");

            sgr = sgr.Replace("{document}", "attached image");

            // STRING_GUARDRAILS + image_to_use 
            Task<IMessage> sendTask = agent1.SendAsync(sgr, [imageMsg]);
            IMessage response = await sendTask;

            return response.GetContent();
        }

        /// <summary>
        /// Gemini counterpart of TalkToOpenAIImage: the same MIME mapping, resize rule and temp
        /// naming, then one request with the image attached.
        /// </summary>
        public static async Task<string> TalkToGeminiImage(string spath, string apiKey, string smodel = "gemini-1.5-flash-001")
        {
            string image_type = "image/png";

            switch (Path.GetExtension(spath).ToLower().Trim(('.')))
            {
                case "png":
                    image_type = "image/png";
                    break;
                case "jpg":
                    image_type = "image/jpeg";
                    break;
                case "tif":
                    image_type = "image/tif";
                    break;
                default:
                    image_type = "image/png";
                    break;
            }

            // if over 2.5mb then resize before continuing
            if (new FileInfo(spath).Length > 2500000)
            {
                Image original = Image.FromFile(spath);
                Image resizedImage = ResizeImageWithAspectRatio(original, 800, 800);

                // The temp copy keeps the original file name, as in TalkToOpenAIImage.
                string tempfile = Path.Combine(Path.GetTempPath(), Path.GetFileName(spath));
                resizedImage.Save(tempfile, ImageFormat.Png);

                image_type = "image/png";
                spath = tempfile;
            }

            // As in the OpenAI variant, the key is checked only after any resize has already
            // written a temp file.
            if (apiKey == null)
            {
                Console.WriteLine("Please set GOOGLE_GEMINI_API_KEY environment variable.");
                return "";
            }

            byte[] bytes = await System.IO.File.ReadAllBytesAsync(spath);
            var imageMsg = new ImageMessage(
                Role.User,
                BinaryData.FromBytes(bytes, image_type)     // or "image/png", etc.
            );

            // responseMimeType "application/json" asks Gemini for a JSON body. The connector and
            // print middleware work as in the Ollama agents.
            MiddlewareStreamingAgent<GeminiChatAgent> gemini_agent = new GeminiChatAgent(
                    name: "gemini",
                    modelName: smodel,
                    apiKey: apiKey,
                    systemMessage: "You are a helpful ai agent",
                    responseMimeType: "application/json")
                .RegisterMessageConnector()
                .RegisterPrintMessage();

            //insert prompt from user
            string sgr = STRING_GUARDRAILS;
            if (ADDED_CONTEXT.Trim().Length > 0)
                sgr = sgr.Replace("{insert_context}", ADDED_CONTEXT);
            else
                sgr = sgr.Replace("{insert_context}", "");

            sgr = sgr.Replace("{document}", "attached image");

            // STRING_GUARDRAILS + image_to_use 
            Task<IMessage> sendTask = gemini_agent.SendAsync(sgr, [imageMsg]);
            IMessage response = await sendTask;

            return response.GetContent();
        }
        
     
        /// <summary>
        /// Text-only OpenAI request. The key is checked before any client is built, so a null key
        /// costs no network call.
        /// </summary>
        public static async Task<string> TalkToChatGPT(string prompt, string apiKey, string smodel="gpt-4.1")
        {
            if (apiKey == null)
            {
                Console.WriteLine("Please set ChatGPT environment variable.");
                return "";
            }

            var openAIClient = new OpenAIClient(apiKey);

            var openAIAgentClient = openAIClient.GetChatClient(smodel);

            var agent1 = new AutoGen.OpenAI.OpenAIChatAgent(
                    chatClient: openAIAgentClient,
                    name: "assistant",
                    systemMessage: "You are a helpful ai agent.",
                    seed: 0,
                    responseFormat: OpenAI.Chat.ChatResponseFormat.CreateJsonObjectFormat());

            //insert prompt from user
            string sgr = STRING_GUARDRAILS;
            // Same context substitution as the other Talk methods. A whitespace-only ADDED_CONTEXT
            // just removes the placeholder.
            if(ADDED_CONTEXT.Trim().Length>0)
                sgr = sgr.Replace("{insert_context}", ADDED_CONTEXT);
            else
                sgr = sgr.Replace("{insert_context}", "");

            sgr = sgr.Replace("{document}", prompt);

            Task<IMessage> sendTask = agent1.SendAsync(sgr);
            IMessage response = await sendTask;

            return response.GetContent();
        }

        /// <summary>
        /// Text-only Gemini request, built the same way as TalkToGeminiImage but without an image
        /// message.
        /// </summary>
        public static async Task<string> TalkToGemini(string prompt, string apiKey, string smodel = "gemini-1.5-flash-001")
        {
            if (apiKey == null)
            {
                Console.WriteLine("Please set GOOGLE_GEMINI_API_KEY environment variable.");
                return "";
            }

            MiddlewareStreamingAgent<GeminiChatAgent> gemini_agent = new GeminiChatAgent(
                    name: "gemini",
                    modelName: smodel,
                    apiKey: apiKey,
                    systemMessage: "You are a helpful ai agent",
                    responseMimeType: "application/json")
                .RegisterMessageConnector()
                .RegisterPrintMessage();

            //insert prompt from user
            string sgr = STRING_GUARDRAILS;
            if (ADDED_CONTEXT.Trim().Length > 0)
                sgr = sgr.Replace("{insert_context}", ADDED_CONTEXT);
            else
                sgr = sgr.Replace("{insert_context}", "");

            // The extracted text is inserted raw between the template's double quotes; quotes
            // inside it are not escaped.
            sgr = sgr.Replace("{document}", prompt);

            Task<IMessage> sendTask = gemini_agent.SendAsync(sgr);
            IMessage response = await sendTask;

            return response.GetContent();
        }

        /// <summary>
        /// Returns true only for a success status from the server root. If nothing is listening,
        /// GetAsync throws instead of returning false, so callers must catch that exception.
        /// </summary>
        public static async Task<bool> IsOllamaRunning()
        {
            using (var client = new HttpClient())
            {
                var response = await client.GetAsync("http://localhost:11434");

                if (response.IsSuccessStatusCode)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Lists the locally installed Ollama model names. A non-success status yields an empty
        /// list rather than an exception.
        /// </summary>
        public static async Task<List<string>> OllamaModels()
        {
            var list = new List<string>();
            using (var client = new HttpClient())
            {
                
                // Get the list of installed models
                var response = await client.GetAsync("http://localhost:11434/api/tags");
                if (response.IsSuccessStatusCode)
                {

                    var result = JObject.Parse((await response.Content.ReadAsStringAsync())?.Trim());
                    // Expects a top-level "models" array. Each element's "model" value is taken as
                    // a name that can be passed as smodel, for example "gemma3:1b".
                    JArray jarray = (JArray)result["models"];
                    foreach (var item in jarray)
                    {
                        JObject j = (JObject)item;

                        list.Add((j["model"]).ToString());
                    }
                }
            }
            return list;
        }

        //collects the returned fields for template based output; no output is generated yet
        public static string GenerateOutPutUsingTemplates(string val, FILE_OUTPUT ftype, string file_path)
        {
            // Unlike GenerateOutput, a reply that is not a JSON object makes JObject.Parse throw
            // straight to the caller.
            JObject j = JObject.Parse(val);

            Dictionary<string, object> dict = new Dictionary<string, object>();

            foreach (JProperty prop in j.Properties())
            {
                if (prop.Type == JTokenType.Array)
                {
                    if (!dict.ContainsKey(prop.Name))
                        dict.Add(prop.Name, (JArray)prop.Value);
                }
                else if (!dict.ContainsKey(prop.Name))
                {
                    dict.Add(prop.Name, prop.Value.ToString());
                }
            }

            return "";
        }

        /// <summary>
        /// Turns a model reply into one output string. Any exception inside is caught and the raw
        /// reply is returned unchanged, so callers cannot tell a formatted record from unparsed
        /// text by the return type alone. Causes include invalid JSON, a missing key
        /// (null.ToString), a non-array author or keywords, and an unreadable PDF.
        /// </summary>
        public static string GenerateOutput(string val, FILE_OUTPUT ftype, string file_path)
        {
            string sout = "";
            try 
            { 
                JObject j = JObject.Parse(val);

                // A missing key yields null here, and ToString then throws into the catch. All six
                // keys of the template must therefore be present in the reply.
                string title = j["title"].ToString();
                JArray author = (JArray)j["author"];
                string abstr = j["abstract"].ToString();
                string date = j["date"].ToString();
                string publisher = j["publisher"].ToString();
                JArray keywords = (JArray)j["keywords"];

                // An empty date becomes the four-digit year of the file's creation time, read from
                // file_path.
                if (String.IsNullOrEmpty(date))
                {
                    date = System.Convert.ToString( File.GetCreationTime(file_path).Year );
                }

                if (String.IsNullOrEmpty(publisher))
                {
                    // Fills an empty publisher with a bracketed placeholder so the 264 field is
                    // never blank.
                    publisher = "[publisher unknown]";
                }

                string sauthor = "";
                // Joins authors with a trailing semicolon. For example, ["lastname1,
                // firstname1","lastname2, firstname2"] becomes "lastname1, firstname1;lastname2,
                // firstname2;". An empty array gives "".
                foreach (JToken a in author)
                {
                    sauthor += a.ToString() + ";";
                }

                DateTime now = DateTime.Now;
                // Despite the name, this holds the current date as six digits, year-month-day. It
                // fills the first positions of the MARC 008 control field, which hold the date the
                // record was entered.
                string year = now.ToString("yyMMdd");
                string skeyword = "";
                // Keywords are joined the same way as authors, each followed by a semicolon.
                foreach (JToken a in keywords)
                {
                    skeyword += a.ToString() + ";";
                }

                if (ftype == FILE_OUTPUT.tabbed)
                {
                    // Tabbed column order: title, authors, abstract, keywords, publisher, date.
                    // The author and keyword cells keep their trailing semicolons.
                    sout = title + "\t" + sauthor + "\t" + abstr + "\t" + skeyword + "\t" + publisher + "\t" + date;
                }
                else if (ftype == FILE_OUTPUT.marcxml)
                {
                    // The collection element declares the default MARC namespace, so tags are
                    // written unqualified. The leader is a fixed string and is not computed from
                    // the record length.
                    sout =
        @"<?xml version=""1.0"" encoding=""UTF-8"" ?><collection xmlns=""http://www.loc.gov/MARC21/slim"" xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xsi:schemaLocation=""http://www.loc.gov/MARC21/slim http://www.loc.gov/standards/marcxml/schema/MARC21slim.xsd"" ><record><leader>00000cam a2200289   4500</leader><controlfield tag=""008"" >" + year + @" ||||||||||||          |||| || eng u </controlfield>";

                    // Dropping the trailing semicolon stops Split from yielding an empty last
                    // entry. For example, "A;B;" splits into ["A","B"]. An author name that itself
                    // contains a semicolon is split into two entries.
                    sauthor = sauthor.TrimEnd(';');
                    // With no authors, "Unknown" is written so the record always has a 100 main
                    // entry.
                    if (sauthor.Trim().Length == 0)
                        sauthor = "Unknown";
                    string[] sarry = sauthor.Split(";");

                    // The counter makes only the first name a 100 main entry; every later name
                    // becomes a 700 added entry.
                    int i = 0;
                    foreach (string s in sarry)
                    {
                        if (i > 0)
                        {
                            //author/addendum
                            sout += @"<datafield  tag=""700"" ind1=""1"" ind2="" ""><subfield code=""a"">" + System.Security.SecurityElement.Escape(s) + "</subfield></datafield>";
                        }
                        else
                        {
                            //author entry
                            sout += @"<datafield  tag=""100"" ind1=""1"" ind2="" ""><subfield code=""a"">" + System.Security.SecurityElement.Escape(s) + "</subfield></datafield>";
                        }
                        i++;
                    }

                    // Writes the 245 title, the 264 publisher (second indicator 1) and the 264
                    // date (second indicator 4), then opens the 300 field. That field is closed
                    // only after the page count is appended below, so these two concatenations
                    // must stay in this order.
                    sout += @"<datafield tag=""245"" ind1=""1"" ind2=""0""><subfield code=""a"">" + System.Security.SecurityElement.Escape(title) + @"</subfield></datafield>"
                        + @"<datafield tag=""264"" ind1="" "" ind2=""1""><subfield code=""b"">" + System.Security.SecurityElement.Escape(publisher) + @"</subfield></datafield>"
                        + @"<datafield tag=""264"" ind1="" "" ind2=""4""><subfield code=""c"">" + System.Security.SecurityElement.Escape(date) + @"</subfield></datafield>"
                        + @"<datafield tag=""300"" ind1="" "" ind2="" "">";

                    //page count metadata 300___a value as: "123 pages"
                    string s_pagecountvalue = "";
                    string s_mediatype = "Text";
                    // The case-insensitive ".pdf" test reopens the file and counts all of its
                    // pages, not just those ExtractPDFText read. For example, a 120-page PDF gives
                    // "120 pages". If the PDF cannot be opened, the catch returns the raw reply.
                    if (file_path.ToLower().EndsWith(".pdf"))
                    {
                        using (PdfDocument document = PdfDocument.Open(file_path))
                        {
                            s_pagecountvalue = System.Convert.ToString(document.GetPages().Count()) + " pages";
                            s_mediatype = "Text";
                        }
                    }
                    else
                    {
                        // Any file that is not a PDF is recorded as an image, with "image" in
                        // place of a page count.
                        s_pagecountvalue = "image";
                        s_mediatype = "Image";
                    }

                    // Closes the 300 field, adds the abstract as a 500 general note, and adds a
                    // 655 genre term whose source code is "local".
                    sout += @"<subfield code=""a"">" + System.Security.SecurityElement.Escape(s_pagecountvalue) + @"</subfield></datafield>"
                        + @"<datafield tag=""500"" ind1="" "" ind2="" ""><subfield code=""a"">" + System.Security.SecurityElement.Escape(abstr) + @"</subfield></datafield>"
                        + @"<datafield tag=""655"" ind1=""7"" ind2="" ""><subfield code=""a"">" + System.Security.SecurityElement.Escape(s_mediatype) + @"</subfield><subfield code=""2"">local</subfield></datafield>";

                    skeyword = skeyword.TrimEnd(';');
                    // An empty keyword list leaves "", and Split then yields one empty entry, so a
                    // single 690 field with an empty subfield is written.
                    string[] skw = skeyword.Split(";");

                    foreach (string sk in skw)
                    {
                        sout += @"<datafield tag=""690"" ind1="" "" ind2=""0""><subfield code=""a"">" + System.Security.SecurityElement.Escape(sk) + @"</subfield></datafield>";
                    }

                    // A fixed 883 note marks every record as machine-generated.
                    sout += @"<datafield tag=""883"" ind1=""0"" ind2="" ""><subfield code=""a"">AI derived record.</subfield></datafield>";

                    sout += "</record></collection>";
                }
                // For dc, sout is still "" here, and that empty string is returned.
                return sout;
            }catch
            {
                return val;
            }

        }

        //Only extracts the first few pages of text
        public static string ExtractPDFText(string sPath)
        {
            // The loop appends a page before testing the limit, so pages at indexes 0 through 75
            // are read. That makes 76 pages when the file has that many.
            int max_page = 75; // default is first 75 pages
            int i=0;
            // The 1026 is only the starting capacity; the builder grows as pages are appended.
            StringBuilder sb = new StringBuilder(1026);
            try
            {
                using (PdfDocument document = PdfDocument.Open(sPath))
                {
                    foreach (var page in document.GetPages())
                    {
                        sb.Append(page.Text + " ");
                        
                        if (i >= max_page)
                            break;
                        
                        i++;
                    }
                }
                // Carriage returns and line feeds each become a space, so "\r\n" turns into two
                // spaces and the text reaches the prompt as a single line.
                return sb.ToString().Replace("\n", " ").Replace("\r", " ");
            }catch
            {
                // Any failure returns the literal text "error". Callers must test for it, or that
                // word is sent to the model as the document.
                return "error";
            }
            
        }

        /// <summary>
        /// Checks run in order. A blank name or missing file returns false. A fixed 12-byte
        /// signature returns true without decoding. Otherwise the file is decoded with GDI+ and
        /// data validation. If any of that throws, the extension list decides, so a listed
        /// extension such as ".heic" still counts as an image even when GDI+ cannot read it.
        /// </summary>
        public static bool FileIsImage(string filename)
        {
            if (string.IsNullOrWhiteSpace(filename))
                return false;

            if (!System.IO.File.Exists(filename))
                return false;

            string ext = System.IO.Path.GetExtension(filename).ToLowerInvariant();

            // The set ignores case, and ext is already lowercase, so ".JPG" and ".jpg" both match.
            HashSet<string> allowed = new(StringComparer.OrdinalIgnoreCase)
            {
                ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".tif", ".tiff", ".webp", ".heic", ".heif"
            };

            try
            {
                using var fs = System.IO.File.OpenRead(filename);
                const int headerSize = 12;
                byte[] header = new byte[headerSize];
                int bytesRead = fs.Read(header, 0, headerSize);
                // Rewinds after the header read so that FromStream decodes from the first byte.
                fs.Position = 0;

                // Compares bytes 0–3 and 8–11 of the header. A file shorter than 12 bytes never
                // matches.
                bool hasWebpHeader =
                    (bytesRead >= headerSize &&
                     header[0] == 0x52 && header[1] == 0x49 && header[2] == 0x46 && header[3] == 0x46 &&
                     header[8] == 0x57 && header[9] == 0x45 && header[10] == 0x42 && header[11] == 0x50);

                if (hasWebpHeader)
                    return true;

                using var image = System.Drawing.Image.FromStream(fs, useEmbeddedColorManagement: false, validateImageData: true);
                // FromStream either returns an image or throws, so reaching this line means
                // decoding succeeded.
                return image != null; 
            }
            catch
            {
                return allowed.Contains(ext);
            }
        }

        /// <summary>
        /// Converts an image file at sourcePath to a PNG and saves it to destPath.
        /// - Validates that sourcePath exists and is a valid image.
        /// - Optionally resize so neither dimension exceeds maxWidth/maxHeight (if provided).
        /// - Preserves aspect ratio when resizing, uses High-quality interpolation.
        /// - Does not overwrite destPath unless overwrite==true.
        /// - If destPath has a different extension, it will be forced to .png.
        ///
        /// Returns the final destPath actually saved.
        /// </summary>
        public static string ConvertImageToPng(string sourcePath, string destPath = null, int? maxWidth = null, int? maxHeight = null, bool overwrite = false)
        {
            // A null, empty or whitespace source throws ArgumentNullException; a missing file
            // throws FileNotFoundException.
            if (string.IsNullOrWhiteSpace(sourcePath)) 
                throw new ArgumentNullException(nameof(sourcePath));
            if (!File.Exists(sourcePath)) 
                throw new FileNotFoundException("Source image not found", sourcePath);

            // Default output: path + .png
            if (destPath == null)
                destPath = Path.ChangeExtension(sourcePath, ".png");

            // Enforce PNG extension
            if (!destPath.EndsWith(".png", StringComparison.OrdinalIgnoreCase))
                destPath = Path.ChangeExtension(destPath, ".png");

            // This early return happens before any decoding, so an existing destination is
            // returned as-is even if it is not a valid PNG.
            if (File.Exists(destPath) && !overwrite)
                return destPath; // already converted — nothing to do

            // Load image from the source, safely
            using (var msIn = new MemoryStream(File.ReadAllBytes(sourcePath)))
            using (var original = Image.FromStream(msIn, useEmbeddedColorManagement: false, validateImageData: true))
            {
                // Auto-rotate based on EXIF orientation if present
                try
                {
                    // RotateFlip changes original in place, so the resize and save below work on
                    // the upright image. Orientation 1 and any value outside 2–8 leave it
                    // unchanged, and any exception here is swallowed.
                    if (original.PropertyIdList != null && original.PropertyIdList.Contains(0x0112)) // EXIF Orientation
                    {
                        var orientationProp = original.GetPropertyItem(0x0112);
                        byte orientation = orientationProp?.Value?[0] ?? 1; // default 1 (normal)
                        switch (orientation)
                        {
                            case 2: original.RotateFlip(RotateFlipType.RotateNoneFlipX); break;
                            case 3: original.RotateFlip(RotateFlipType.Rotate180FlipNone); break;
                            case 4: original.RotateFlip(RotateFlipType.Rotate180FlipX); break;
                            case 5: original.RotateFlip(RotateFlipType.Rotate90FlipX); break;
                            case 6: original.RotateFlip(RotateFlipType.Rotate90FlipNone); break;
                            case 7: original.RotateFlip(RotateFlipType.Rotate270FlipX); break;
                            case 8: original.RotateFlip(RotateFlipType.Rotate270FlipNone); break;
                        }
                    }
                }
                catch { /* ignore EXIF issues quietly */ }

                Image toSave = original;
                bool createdResized = false;

                // Optional max resize
                if (maxWidth.HasValue || maxHeight.HasValue)
                {
                    // A missing bound falls back to the image's own size, so only the given bound
                    // limits it. For example, a 3000×2000 image with maxWidth 1000 gives ratio
                    // min(0.333, 1.0) and is saved at 1000×666.
                    int targetMaxW = maxWidth ?? original.Width;
                    int targetMaxH = maxHeight ?? original.Height;

                    // Only shrinks. An image already inside both bounds is saved at its original
                    // size, because ResizeImageWithAspectRatio would otherwise enlarge it.
                    if (original.Width > targetMaxW || original.Height > targetMaxH)
                    {
                        toSave = ResizeImageWithAspectRatio(original, targetMaxW, targetMaxH);
                        createdResized = true;
                    }
                }

                // Ensure output directory exists
                string destDir = Path.GetDirectoryName(destPath);
                // A bare file name has no directory part, so nothing is created and the file lands
                // in the working directory.
                if (!string.IsNullOrEmpty(destDir))
                    Directory.CreateDirectory(destDir);

                // Save PNG via temp file, then move into place
                string tempFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");

                // The image is saved to a GUID-named temp file first, so the destination never
                // holds a half-written PNG.
                try
                {
                    // Save to a temp first (avoids locking issues when destPath==sourcePath without overwrite)
                    toSave.Save(tempFile, ImageFormat.Png);

                    // Finalize move: replace or create destination
                    if (File.Exists(destPath))
                    {
                        // If destPath has appeared since the earlier check, the new PNG is
                        // discarded unless overwrite is true.
                        if (!overwrite)
                        {
                            // delete temp if we don't want to overwrite
                            File.Delete(tempFile);
                            return destPath;
                        }
                        // Delete comes first because the two-argument File.Move throws when the
                        // destination already exists.
                        File.Delete(destPath);
                        File.Move(tempFile, destPath);
                    }
                    else
                    {
                        File.Move(tempFile, destPath);
                    }
                }
                finally
                {
                    // Only the resized bitmap is disposed here; original is disposed by its using
                    // block.
                    if (createdResized && !ReferenceEquals(toSave, original))
                        toSave.Dispose();

                    // remove the temp file if it is still there
                    if (File.Exists(tempFile))
                    {
                        // The temp file is normally gone after the move. This cleanup covers
                        // exceptions and runs without letting a delete error hide the original
                        // exception.
                        try { File.Delete(tempFile); } catch { /* ignore cleanup errors */ }
                    }
                }

                return destPath;
            }
        }

        // Helper method to maintain the image's aspect ratio during the resize
        public static Image ResizeImageWithAspectRatio(Image originalImage, int maxWidth, int maxHeight)
        {
            double widthRatio = (double)maxWidth / originalImage.Width;
            double heightRatio = (double)maxHeight / originalImage.Height;
            double ratio = Math.Min(widthRatio, heightRatio);

            int newWidth = (int)(originalImage.Width * ratio);
            int newHeight = (int)(originalImage.Height * ratio);

            Bitmap resizedBitmap = new Bitmap(newWidth, newHeight);

            using (Graphics graphics = Graphics.FromImage(resizedBitmap))
            {
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.DrawImage(originalImage, 0, 0, newWidth, newHeight);
            }
            return resizedBitmap;
        }


        //Another method for resizing to pixels
        public static Bitmap ResizeImage(System.Drawing.Image image, int width, int height)
        {
            // Draws to exactly width×height, so the aspect ratio changes unless the caller passes
            // proportional sizes.
            var destRect = new System.Drawing.Rectangle(0, 0, width, height);
            var destImage = new System.Drawing.Bitmap(width, height);

            // Copies the source DPI so the resized bitmap reports the same physical resolution.
            destImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);

            using (var graphics = System.Drawing.Graphics.FromImage(destImage))
            {
                // SourceCopy writes source pixels, alpha included, over the destination instead of
                // blending them with its blank background.
                graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

                using (var wrapMode = new System.Drawing.Imaging.ImageAttributes())
                {
                    // Mirrored tiling gives bicubic sampling real neighbouring pixels at the
                    // edges, avoiding a faint border around the resized image.
                    wrapMode.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipXY);
                    graphics.DrawImage(image, destRect, 0, 0, image.Width, image.Height, System.Drawing.GraphicsUnit.Pixel, wrapMode);
                }
            }

            return destImage;
        }


        //AWS Bedrock
        internal static async Task<string> TalktoAWS(string prompt, string aws_key, string aws_secret, string aws_region, string smodel)
        {
            // A new Bedrock wrapper is created per call with the given credentials, region and
            // model.
            clsAWSBedRock aws = new clsAWSBedRock(smodel, aws_key, aws_secret, aws_region);

            //insert prompt from user
            string sgr = STRING_GUARDRAILS;
            if (ADDED_CONTEXT.Trim().Length > 0)
                sgr = sgr.Replace("{insert_context}", ADDED_CONTEXT);
            else
                sgr = sgr.Replace("{insert_context}", "");

            // Same template filling as the other text methods; DescribeDocumentAsync receives only
            // the finished prompt.
            sgr = sgr.Replace("{document}", prompt);

            return await aws.DescribeDocumentAsync(sgr);
        }
        internal static async Task<string> TalktoAWSImage(string spath, string aws_key, string aws_secret, string aws_region, string smodel)
        {
            // Differs from the other image methods: the size threshold is 10,000,000 bytes, the
            // bound is 1000×1000, and no MIME type is set here because only the file path is
            // passed on.
            clsAWSBedRock aws = new clsAWSBedRock(smodel, aws_key, aws_secret, aws_region);

            // if over 10mb then resize before continuing
            if (new FileInfo(spath).Length > 10000000)
            {
                Image original = Image.FromFile(spath);
                Image resizedImage = ResizeImageWithAspectRatio(original, 1000, 1000);

                // The temp copy keeps the original file name, even though its content is PNG.
                string tempfile = Path.Combine(Path.GetTempPath(), Path.GetFileName(spath));
                resizedImage.Save(tempfile, ImageFormat.Png);
                
                spath = tempfile;
            }

            //insert prompt from user
            string sgr = STRING_GUARDRAILS;
            if (ADDED_CONTEXT.Trim().Length > 0)
                sgr = sgr.Replace("{insert_context}", ADDED_CONTEXT);
            else
                sgr = sgr.Replace("{insert_context}", "");

            // The image is not embedded in the prompt text; DescribeImageAsync receives the prompt
            // and the file path separately.
            sgr = sgr.Replace("{document}", "attached image");

            // STRING_GUARDRAILS + image_to_use 
            return await aws.DescribeImageAsync(sgr, spath);
        }
    }
}
