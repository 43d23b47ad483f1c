using System;

namespace marcvalidator
{
    /// <summary>
    /// Raised by Validator after each record it has checked; carries no record data.
    /// </summary>
    public delegate void ProcessedRecord(object sender, EventArgs e);
}
