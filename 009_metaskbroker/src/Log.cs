/*
 * Declares a delegate for handlers taking a sender and plain EventArgs.
 */
using System;

namespace me_taskbroker
{
    /// <summary>
    /// Any method with EventHandler's parameter shape can be assigned.
    /// </summary>
    public delegate void ProcessedRecord(object sender, EventArgs e);
}
