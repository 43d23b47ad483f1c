/*
 * Three import counters for total, inserted and changed rows; each defaults to zero.
 */
namespace IxveNor.Client
{
    public class ToolboxColumnSettingsImportResponseDto
    {
    
        public int TotalCount { get; set; }
        public int InsertedCount { get; set; }
        public int ChangedCount { get; set; }
    }
}
