/*
 * Pairs a host name with the time of its last activity.
 */
using System;

namespace IxveNor.Client
{
    public class KnownClientDto
    {
        public string HostName { get; set; }

        public DateTimeOffset LastActivity { get; set; }
    }
}
