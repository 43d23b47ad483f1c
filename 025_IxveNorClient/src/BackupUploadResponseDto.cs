/*
 * Holds one string identifier as a plain settable property, nothing more.
 */
namespace IxveNor.Client
{
    public class BackupUploadResponseDto
    {
        public string Identifier { get; set; }
    }
}
