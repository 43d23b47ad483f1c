/*
 * Summary row for one user. Its eight properties match the first eight of UserReadDto, which adds
 * tenants, permissions, roles, access level and tags.
 */
namespace IxveNor.Client
{
    public class UserOverviewReadDto
    {
    
        public string UserIdentifier { get; set; }
        public string UserName { get; set; }
        public string DisplayName { get; set; }
        public string MailAddress { get; set; }
        public UserStatusDto Status { get; set; }
        public bool UseWindowsLogin { get; set; }
        public bool IsLocked { get; set; }
        public bool IsConnected { get; set; }
    }
}
