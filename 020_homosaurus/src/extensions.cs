/*
 * HttpClient helpers: one streams a response body straight into a local file, the other returns
 * the body as a string.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace homosaurus
{
    public static class extensions
    {
        public static async Task DownloadFileTaskAsync(this HttpClient client, Uri uri, string FileName)
        {
            using (Stream s = await client.GetStreamAsync(uri))
            {
                // FileMode.Create replaces any existing file at FileName.
                using (FileStream fs = new FileStream(FileName, FileMode.Create))
                {
                    await s.CopyToAsync(fs);
                }
            }
        }

        public static async Task<string> GetStringAsync(this HttpClient client, Uri uri)
        {
            // C# prefers HttpClient's own instance method over this extension, so the call does
            // not recurse.
            return await client.GetStringAsync(uri);
        }
    }

}
