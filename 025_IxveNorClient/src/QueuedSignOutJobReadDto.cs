/*
 * Reports a queued sign-out. The time and mode fields are nullable, so null means absent.
 */
namespace IxveNor.Client
{
    public class QueuedSignOutJobReadDto
    {
    
        public System.Nullable<System.DateTimeOffset> PlannedSignOutTime { get; set; }
        public bool DoesSignInLockExist { get; set; }
        /// <summary>
        /// Set alongside the plain DoesSignInLockExist flag; nothing here keeps the two consistent.
        /// </summary>
        public System.Nullable<System.DateTimeOffset> SignInLockexistsUntil { get; set; }
        public System.Nullable<SignOutModeDto> SignOutMode { get; set; }
    }
}
