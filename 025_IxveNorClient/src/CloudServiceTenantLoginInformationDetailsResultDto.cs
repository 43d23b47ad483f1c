/*
 * Details record with a name, two account fields, a login flag and a nullable timestamp that stays
 * null unless set.
 */
using System;

namespace IxveNor.Client
{
    public class CloudServiceTenantLoginInformationDetailsResultDto
    {
        public string Name { get; set; }

        public DateTimeOffset? LastSynchronization { get; set; }

        public string ManagementAccountEmail { get; set; }

        public string ManagementAccountId { get; set; }

        public bool UserLoginEnabled { get; set; }
    }
}
