namespace IxveNor.Client
{
    /// <summary>
    /// FileContent is a string, not bytes, so binary content must arrive as text.
    /// </summary>
    public class CloudServiceSalaryFileInfoDto
    {
        public string DisplayName { get; set; }
        public string FileName { get; set; }
        public string FileContent { get; set; }
    }
}
