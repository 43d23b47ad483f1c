/*
 * Holds two alternative monthly rules; nothing here enforces that only one of them is set.
 */
namespace IxveNor.Client
{
    public class MonthlyDto
    {
        public ByDayOfMonthDto ByDayOfMonth { get; set; }
        public ByRelativeIntervalDto ByRelativeInterval { get; set; }
    }
}
