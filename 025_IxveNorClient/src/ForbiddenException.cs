/*
 * Fixes status 403 and the text Forbidden, passing method, route and problem details to the base
 * exception.
 */
using System.Net;
using System.Net.Http;

namespace IxveNor.Client
{
    public class ForbiddenException : ServerRequestException
    {
        public ForbiddenException(HttpMethod method, string route, ProblemDetails problemDetails)
            : base(HttpStatusCode.Forbidden, "Forbidden", method, route, problemDetails)
        {
        }
    }
}
