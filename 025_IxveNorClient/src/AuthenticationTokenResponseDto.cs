namespace IxveNor.Client
{
    /// <summary>
    /// Carries the token returned for an application key request.
    /// </summary>
    public class AuthenticationTokenResponseDto
    {
        /// <summary>
        /// Gets or sets the value of AuthenticationToken
        /// </summary>
        public string AuthenticationToken { get; set; }
    }
}
