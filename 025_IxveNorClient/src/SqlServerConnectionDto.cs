/*
 * Four strings for address, user name, password and data path; this type itself performs no
 * encryption or decryption.
 */
namespace IxveNor.Client
{
    public class SqlServerConnectionDto
    {
    
        public string EncryptedSqlServerAddress { get; set; }
        public string EncryptedSqlServerUserName { get; set; }
        public string EncryptedSqlServerPassword { get; set; }
        public string EncryptedDataPath { get; set; }
    }
}
