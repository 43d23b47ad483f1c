/*
 * Carries a single string identifier, with no logic or validation attached.
 */
namespace IxveNor.Client
{
    public class AutoBackupSettingsCreatedDto
    {
        public string Identifier { get; set; }
    }
}
