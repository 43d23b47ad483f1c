/*
 * Carries the user fields that IxveNorApiConnector copies from the server's session information.
 */
namespace IxveNor.AuthenticationModule
{
    internal class IxveNorUser
    {
        public string UserID { get; internal set; }
        public string ShortName { get; internal set; }
        public string DisplayName { get; internal set; }
        public string SessionGuid { get; internal set; }
    }
}
