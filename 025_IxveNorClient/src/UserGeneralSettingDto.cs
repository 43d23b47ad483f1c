/*
 * Lock duration and maximum sign-in attempts, both zero by default.
 */
namespace IxveNor.Client
{
    public class UserGeneralSettingDto
    {
    
        public System.TimeSpan LockDuration { get; set; }
        public int MaxSignInAttempts { get; set; }
    }
}
