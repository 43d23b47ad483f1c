/*
 * Groups five string URL fields returned together; any may be null, since none is initialized.
 */
namespace IxveNor.Client
{
    public class CloudServiceOnlinePlatformResultDto
    {
        public string Url { get; set; }

        public string LicenceUrl { get; set; }

        public string SalaryUrl { get; set; }

        public string BveUrl { get; set; }

        public string CustomerUrl { get; set; }
    }
}
