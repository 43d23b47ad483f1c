using IxveNor.Client;

namespace IxveNor.Client
{
    /// <summary>
    /// Tells, for each cloud feature, whether user login is possible.
    /// </summary>
    public class CloudServiceFeatureInfoDto
    {
        /// <summary>
        /// Gets or sets the value of Identifier
        /// </summary>
        public CloudServicesFeatureDto Identifier { get; set; }

        /// <summary>
        /// Gets or sets the value of UserLoginPossible
        /// </summary>
        public bool UserLoginPossible { get; set; }
    }
}
