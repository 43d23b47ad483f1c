/*
 * Wraps an HTTP response so its body can be read as a stream under a given file name, with the
 * length taken from the headers.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace IxveNor.Client
{
    public sealed class FileStreamResult : IDisposable
    {
        public FileStreamResult(HttpResponseMessage responseMessage, string fileName)
        {
            ResponseMessage = responseMessage;
            FileName = fileName;
            // Falls back to 0 when Content-Length is absent, so 0 can also mean unknown length.
            Length = responseMessage.Content.Headers.ContentLength ?? 0;
        }

        private HttpResponseMessage ResponseMessage { get; }

        public string FileName { get; }
        public long Length { get; }

        public Task<Stream> ReadStreamAsync()
            => ResponseMessage.Content.ReadAsStreamAsync();

        /// <summary>
        /// Disposes the response and its content, so read the stream before disposing.
        /// </summary>
        public void Dispose()
        {
            ResponseMessage.Dispose();
        }
    }
}
