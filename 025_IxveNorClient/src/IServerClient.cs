/*
 * Declares a disposable client that posts HttpContent to a given URL and returns no response data.
 */
namespace IxveNor.Client
{
    using System = global::System;

    public interface IServerClient : System.IDisposable
	{
		System.Threading.Tasks.Task PostContentAsync(string url, System.Net.Http.HttpContent content, System.Threading.CancellationToken cancellationToken);
    }
}
