using System;

namespace check_url
{
    /// <summary>
    /// Raised once for each record whose URLs have been checked.
    /// </summary>
    public delegate void ProcessedRecord(object sender, EventArgs e);
}
