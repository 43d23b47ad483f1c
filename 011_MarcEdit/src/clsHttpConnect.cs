/*
 * Wraps HttpClient for form POSTs, string GETs and file downloads. Each method first applies
 * process-wide ServicePointManager settings. It then builds a new handler and client for that
 * call, with redirects allowed, revocation checking off, cglobal.PublicProxy when one is set, the
 * given user agent and any extra headers. The network awaits use ConfigureAwait(false), so code
 * after them in these methods does not resume on the caller's context.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace MarcEdit
{
    class clsHttpConnect
    {
        #region original functionality, adapted to http client:
        /// <summary>
        /// These are static ServicePointManager settings, so each call changes them for the whole
        /// process. Any exception from setting them is swallowed.
        /// </summary>
        private void SetUp()
        {
            /* Initialize the ServicePointManager so that the system default
             * TLS protocols are used for requests
             * */
            try
            {
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.CheckCertificateRevocationList = false;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.SystemDefault;
            }
            catch
            {

            }
        }

        /// <summary>
        /// A null post_vals sends the POST with no body. The response body is returned whatever the
        /// status code, since PostAsync does not throw on a 4xx or 5xx reply.
        /// </summary>
        internal async Task<string> PostData(string sURL, string str_useragent = cglobal.HTTPUSERAGENT, List<KeyValuePair<string, string>> post_vals = null, Dictionary<string, string> customHeaders = null)
        {
            SetUp();
            HttpClientHandler hch = new HttpClientHandler();
            if (cglobal.PublicProxy != null)
            {
                hch.Proxy = cglobal.PublicProxy;
            }
            
            hch.AllowAutoRedirect = true;
            hch.CheckCertificateRevocationList = false;

            HttpClient httpClient = new HttpClient(hch);
            // TryParseAdd drops a user agent it cannot parse instead of throwing.
            httpClient.DefaultRequestHeaders.UserAgent.TryParseAdd(str_useragent);

            if (customHeaders != null)
            {
                foreach (KeyValuePair<string, string> val in customHeaders)
                {
                    // DefaultRequestHeaders.Add throws for names that belong on content, such as
                    // Content-Type, and for invalid values, which ends the call before any request
                    // is sent.
                    httpClient.DefaultRequestHeaders.Add(val.Key, val.Value);
                }                
            }

            FormUrlEncodedContent pc = null;
            if (post_vals != null)
                pc = new FormUrlEncodedContent(post_vals);

            HttpResponseMessage response = await httpClient.PostAsync(sURL, pc).ConfigureAwait(false);
            return response is not null ? await response.Content.ReadAsStringAsync().ConfigureAwait(false) : null;
        }

        /// <summary>
        /// Unlike PostData, GetStringAsync throws HttpRequestException on a non-success status
        /// instead of returning the body.
        /// </summary>
        internal async Task<string> GetUrlString(string sURL, string str_useragent = cglobal.HTTPUSERAGENT, Dictionary<string, string> customHeaders = null)
        {
            SetUp();
            HttpClientHandler hch = new HttpClientHandler();
            if (cglobal.PublicProxy != null)
            {
                hch.Proxy = cglobal.PublicProxy;
            }

            hch.AllowAutoRedirect = true;
            hch.CheckCertificateRevocationList = false;

            HttpClient httpClient = new HttpClient(hch);
            httpClient.DefaultRequestHeaders.UserAgent.TryParseAdd(str_useragent);

            if (customHeaders != null)
            {
                foreach (KeyValuePair<string, string> val in customHeaders)
                {
                    httpClient.DefaultRequestHeaders.Add(val.Key, val.Value);
                }
            }

            return await httpClient.GetStringAsync(sURL).ConfigureAwait(false);
        }


        /// <summary>
        /// A blank sDest gets a temp file path from cglobal.mglobal, which therefore has to be
        /// assigned; a null sDest throws at Trim. FileMode.Create truncates an existing file. The
        /// method returns the path it wrote.
        /// </summary>
        internal async Task<string> DownloadFile(string sURL, string str_useragent = cglobal.HTTPUSERAGENT, string sDest = "", Dictionary<string, string> customHeaders = null)
        {
            SetUp();
            HttpClientHandler hch = new HttpClientHandler();
            if (cglobal.PublicProxy != null)
            {
                hch.Proxy = cglobal.PublicProxy;
            }

            hch.AllowAutoRedirect = true;
            hch.CheckCertificateRevocationList = false;

            if (sDest.Trim().Length == 0)
            {
                sDest = cglobal.mglobal.GenerateTempFile("");
            }

            HttpClient httpClient = new HttpClient(hch);
            httpClient.DefaultRequestHeaders.UserAgent.TryParseAdd(str_useragent);
            if (customHeaders != null)
            {
                foreach (KeyValuePair<string, string> val in customHeaders)
                {
                    httpClient.DefaultRequestHeaders.Add(val.Key, val.Value);
                }
            }

            var stream = await httpClient.GetStreamAsync(sURL).ConfigureAwait(false);
            FileStream writer = new FileStream(sDest, FileMode.Create, FileAccess.ReadWrite, FileShare.None);
            // Copies the whole response stream into the file before the writer is closed; a
            // failure mid-copy propagates to the caller.
            await stream.CopyToAsync(writer);
            writer.Close();
            return sDest;
        }
        #endregion
    }
}
