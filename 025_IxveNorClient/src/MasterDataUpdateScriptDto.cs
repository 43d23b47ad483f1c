/*
 * Describes one update script with its identifier, description and database name.
 */
namespace IxveNor.Client
{
    public class MasterDataUpdateScriptDto
    {
    
        public string Identifier { get; set; }
        public string Description { get; set; }
        public string DatabaseName { get; set; }
        /// <summary>
        /// Both dates are non-nullable, so an unset value equals default(DateTimeOffset);
        /// UpdateAvailable is a separate flag and is not computed from them.
        /// </summary>
        public System.DateTimeOffset ScriptDate { get; set; }
        public System.DateTimeOffset DatabaseDate { get; set; }
        public bool UpdateAvailable { get; set; }
    }
}
