/*
 * User identity strings with a nullable expiration date, where null means no date is set.
 */
namespace IxveNor.Client
{
    public class ToolboxUnlockCodeInformationDto
    {
    
        public string UserIdentifier { get; set; }
        public string DisplayName { get; set; }
        public string UserName { get; set; }
        public System.Nullable<System.DateTimeOffset> ExpirationDate { get; set; }
    }
}
