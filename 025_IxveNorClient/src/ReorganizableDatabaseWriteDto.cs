/*
 * Holds two boolean switches for backup and automatic reorganisation; both default to false.
 */
namespace IxveNor.Client
{
    public class ReorganizableDatabaseWriteDto
    {
    
        public bool IsAutomaticBackupBeforeReorganisationEnabled { get; set; }
        public bool IsAutomaticReorganisationAfterUpdateEnabled { get; set; }
    }
}
