/*
 * Holds the name of one database as a string.
 */
namespace IxveNor.Client
{
    public class ReorganisationPostedDto
    {
    
        public string DatabaseName { get; set; }
    }
}
