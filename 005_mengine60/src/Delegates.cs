/*
 * Defines a delegate type for event handlers that take the usual sender and EventArgs pair and
 * return nothing.
 */
using System;

namespace mengine60
{
    public delegate void ProcessedRecord(object sender, EventArgs e);
}
