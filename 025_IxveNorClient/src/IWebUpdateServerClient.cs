/*
 * Declares a single async call that yields a WebUpdateDto and accepts a cancellation token.
 */
using System.Threading.Tasks;
using System.Net.Http;

namespace IxveNor.Client
{
    public interface IWebUpdateServerClient
    {
        System.Threading.Tasks.Task<WebUpdateDto> GetWebUpdateAsync(System.Threading.CancellationToken cancellationToken);
    }
}
