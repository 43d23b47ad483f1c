// Stand-in for the AWS SDK's Bedrock Runtime client (package AWSSDK.BedrockRuntime, not served here): InvokeModel
// as a SigV4-signed POST to https://bedrock-runtime.<region>.amazonaws.com/model/<modelId>/invoke. The region
// comes from AWSSDK.Core's RegionEndpoint.
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Amazon.BedrockRuntime.Model;

namespace Amazon.BedrockRuntime
{
    public class AmazonBedrockRuntimeClient
    {
        private readonly string _key, _secret, _region;
        private readonly HttpClient _http = new HttpClient();

        public AmazonBedrockRuntimeClient(string awsAccessKeyId, string awsSecretAccessKey, RegionEndpoint region)
        {
            _key = awsAccessKeyId; _secret = awsSecretAccessKey; _region = region.SystemName;
        }

        public async Task<InvokeModelResponse> InvokeModelAsync(InvokeModelRequest request)
        {
            byte[] body;
            using (var ms = new MemoryStream()) { request.Body.Position = 0; request.Body.CopyTo(ms); body = ms.ToArray(); }

            string host = "bedrock-runtime." + _region + ".amazonaws.com";
            string path = "/model/" + Uri.EscapeDataString(Uri.EscapeDataString(request.ModelId)) + "/invoke";
            string unsignedPath = "/model/" + Uri.EscapeDataString(request.ModelId) + "/invoke";
            DateTime now = DateTime.UtcNow;
            string amzDate = now.ToString("yyyyMMdd'T'HHmmss'Z'"), day = now.ToString("yyyyMMdd");
            string payloadHash = Hex(SHA256.Create().ComputeHash(body));

            // SigV4: canonical request -> string to sign -> signature with the derived key.
            string signedHeaders = "accept;content-type;host;x-amz-date";
            string canonical = "POST\n" + path + "\n\naccept:" + request.Accept + "\ncontent-type:" + request.ContentType + "\nhost:" + host +
                               "\nx-amz-date:" + amzDate + "\n\n" + signedHeaders + "\n" + payloadHash;
            string scope = day + "/" + _region + "/bedrock/aws4_request";
            string toSign = "AWS4-HMAC-SHA256\n" + amzDate + "\n" + scope + "\n" + Hex(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(canonical)));
            byte[] k = Hmac(Encoding.UTF8.GetBytes("AWS4" + _secret), day);
            k = Hmac(Hmac(Hmac(k, _region), "bedrock"), "aws4_request");
            string signature = Hex(Hmac(k, toSign));

            var msg = new HttpRequestMessage(HttpMethod.Post, "https://" + host + unsignedPath) { Content = new ByteArrayContent(body) };
            msg.Content.Headers.ContentType = MediaTypeHeaderValue.Parse(request.ContentType);
            msg.Headers.Accept.ParseAdd(request.Accept);
            msg.Headers.Add("X-Amz-Date", amzDate);
            msg.Headers.TryAddWithoutValidation("Authorization", "AWS4-HMAC-SHA256 Credential=" + _key + "/" + scope + ", SignedHeaders=" + signedHeaders + ", Signature=" + signature);

            HttpResponseMessage response = await _http.SendAsync(msg).ConfigureAwait(false);
            byte[] reply = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
            // A failed call throws HttpRequestException carrying the status and body here, whereas
            // the AWS SDK throws its own service exceptions (subclasses of
            // AmazonBedrockRuntimeException) instead.
            if (!response.IsSuccessStatusCode)
                throw new HttpRequestException("Bedrock replied " + (int)response.StatusCode + ": " + Encoding.UTF8.GetString(reply));
            return new InvokeModelResponse { Body = new MemoryStream(reply) };
        }

        private static byte[] Hmac(byte[] key, string data) => new HMACSHA256(key).ComputeHash(Encoding.UTF8.GetBytes(data));
        private static string Hex(byte[] b) => string.Concat(b.Select(x => x.ToString("x2")));
    }
}

namespace Amazon.BedrockRuntime.Model
{
    public class InvokeModelRequest
    {
        public string ModelId { get; set; }
        public MemoryStream Body { get; set; }
        public string ContentType { get; set; }
        public string Accept { get; set; }
    }

    public class InvokeModelResponse
    {
        public MemoryStream Body { get; set; }
    }
}
