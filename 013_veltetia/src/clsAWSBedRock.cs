/*
 * Sends prompts, with or without an image, to a Bedrock model and returns the text of its reply.
 * The constructor resolves the region and builds one runtime client, which both methods reuse.
 * Each method serializes a single user message to JSON, invokes the configured model and reads
 * output.message.content[0].text from the parsed response.
 */
using Amazon;
using Amazon.BedrockRuntime;
using Amazon.BedrockRuntime.Model;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace veltetia
{
    internal class clsAWSBedRock
    {
        /// <summary>
        /// Region resolution runs first, so a null region fails on ToLower before modelId is
        /// checked. The credentials go straight to the client.
        /// </summary>
        public clsAWSBedRock(string modelId = "novo-pro", string aws_access_key = "", string aws_secret_key = "", string region = "us-west2") 
        {
            var regionEndpoint = ResolveRegionString(region);
            _modelId = modelId ?? throw new ArgumentNullException(nameof(modelId));
            _aws_access_key = aws_access_key;
            _aws_secret_key = aws_secret_key;
            _client = new AmazonBedrockRuntimeClient(_aws_access_key, _aws_secret_key, regionEndpoint);
        }

        private RegionEndpoint ResolveRegionString(string region)
        {
            // Four short region strings are mapped directly, an unset region stays us-west-2, and
            // anything else is resolved as a standard system name such as "eu-west-1".
            switch (region.ToLower())
            {
                case "us-west1":
                    return RegionEndpoint.USWest1;
                case "us-west2":
                case "":
                    return RegionEndpoint.USWest2;
                case "us-east1":
                    return RegionEndpoint.USEast1;
                case "us-east2":
                    return RegionEndpoint.USEast2;
                default:
                    return RegionEndpoint.GetBySystemName(region.ToLower());
            }
        }

        private AmazonBedrockRuntimeClient _client;
        private string _modelId;
        private string _aws_access_key = "";
        private string _aws_secret_key = "";

        public async Task<string> DescribeDocumentAsync(string prompt, string pdf_file = null)
        {
            // Serializes to {"messages":[{"role":"user","content":[{"text":prompt}]}]}, which is
            // one user turn holding a single text block.
            var request = new
            {
                messages = new[]
                {
                new
                {
                role = "user",
                content = new object[]
                {
                        new { text = prompt }
                    }
                }
            }
            };

            var jsonRequest = JsonSerializer.Serialize(request);
            // The body stream is disposed only when the method returns, after the awaited invoke
            // has consumed it.
            using var bodyStream = new MemoryStream(Encoding.UTF8.GetBytes(jsonRequest));
            var invokeRequest = new InvokeModelRequest
            {
                ModelId = _modelId,
                Body = bodyStream,
                ContentType = "application/json",
                Accept = "application/json"
            };

            var response = await _client.InvokeModelAsync(invokeRequest);

            using var reader = new StreamReader(response.Body, Encoding.UTF8);
            string strResult = await reader.ReadToEndAsync();
            // The request is built with System.Text.Json, but the reply is read with Newtonsoft.
            // If the response lacks the expected output.message.content[0].text path, the indexer
            // chain throws instead of returning an empty string.
            var result = JObject.Parse(strResult);

            return result["output"]["message"]["content"][0]["text"].ToString();
        }

        public async Task<string> DescribeImageAsync(string prompt, string imagePath)
        {
            // Both checks run before any file or network work, so a bad path fails fast without
            // contacting the service.
            if (string.IsNullOrEmpty(imagePath)) throw new ArgumentNullException(nameof(imagePath));
            if (!File.Exists(imagePath)) throw new FileNotFoundException("Image not found", imagePath);

            var imageBytes = await File.ReadAllBytesAsync(imagePath).ConfigureAwait(false);
            var base64 = Convert.ToBase64String(imageBytes);
            var ext = Path.GetExtension(imagePath).TrimStart('.').ToLowerInvariant();
            // For example, photo.JPG gives ext "jpg" and format "jpeg", while banner.webp keeps
            // "webp". A .bmp or extensionless path falls back to "png", even though its bytes are
            // sent unchanged.
            var format = ext == "jpg" || ext == "jpeg" ? "jpeg" : ext == "gif" || ext == "webp" ? ext : "png";

            var request = new
            {
                messages = new[]
                {
                    new
                    {
                        role = "user",
                        content = new object[]
                        {
                            new { image = new { format = format, source = new { bytes = base64 } } },
                            new { text = prompt }
                        }
                    }
                }
            };

            var jsonRequest = JsonSerializer.Serialize(request);
            using var bodyStream = new MemoryStream(Encoding.UTF8.GetBytes(jsonRequest));

            var invokeRequest = new InvokeModelRequest
            {
                ModelId = _modelId,
                Body = bodyStream,
                ContentType = "application/json",
                Accept = "application/json"
            };

            // ConfigureAwait(false) lets the rest of this method continue off the caller's
            // context. DescribeDocumentAsync instead awaits without it.
            var response = await _client.InvokeModelAsync(invokeRequest).ConfigureAwait(false);

            using var reader = new StreamReader(response.Body, Encoding.UTF8);
            string strResult = await reader.ReadToEndAsync().ConfigureAwait(false);
            var result = JObject.Parse(strResult);

            return result["output"]["message"]["content"][0]["text"].ToString();
        }
    }
}
