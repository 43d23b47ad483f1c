/*
 * Holds a single IsSupportBackup flag, false unless set.
 */
namespace IxveNor.Client
{
    public class TenantBackupInformationsDto
    {
    
        public bool IsSupportBackup { get; set; }
    }
}
