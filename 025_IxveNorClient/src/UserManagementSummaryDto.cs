/*
 * Counts of inactive, locked and active users, each an int defaulting to zero.
 */
namespace IxveNor.Client
{
    public class UserManagementSummaryDto
    {
    
        public int InactiveUserCount { get; set; }
        public int LockedUserCount { get; set; }
        public int ActiveUserCount { get; set; }
    }
}
