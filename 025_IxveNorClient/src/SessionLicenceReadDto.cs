/*
 * Per-module licence states for a session, plus a CustomProgramming string array.
 */
namespace IxveNor.Client
{
    public class SessionLicenceReadDto
    {
    
        public SessionLicenceStateReadDto[] Licences { get; set; }
        public string[] CustomProgramming { get; set; }
    }
}
