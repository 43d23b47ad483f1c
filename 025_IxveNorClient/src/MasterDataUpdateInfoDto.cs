/*
 * Wraps an array of update-script entries, null until assigned.
 */
namespace IxveNor.Client
{
    public class MasterDataUpdateInfoDto
    {
    
        public MasterDataUpdateScriptDto[] Scripts { get; set; }
    }
}
