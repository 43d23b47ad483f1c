/*
 * Schedules a sign-out for the selected users at PlannedTime with a chosen mode.
 */
namespace IxveNor.Client
{
    public class UserSignOutSettingsDto
    {
    
        public UserWithProgramDto[] SelectedUsers { get; set; }
        public System.DateTimeOffset PlannedTime { get; set; }
        public SignOutModeDto SignOutMode { get; set; }
        /// <summary>
        /// A plain int count of hours, zero by default.
        /// </summary>
        public int HoursToBlockNewSignIns { get; set; }
    }
}
