/*
 * Holds a mail address and display name; for display it falls back from the name to the address,
 * then to "<Unknown>".
 */
namespace cyravik.Tools.GraphHelper.Models
{
    public class AzureMailAddress
    {
        public string Address { get; set; }
        public string DisplayName { get; set; }

        public override string ToString()
        {
            if (!string.IsNullOrEmpty(DisplayName))
                return DisplayName;
            if (!string.IsNullOrEmpty(Address))
                return Address;
            return "<Unknown>";
        }
    }
}
