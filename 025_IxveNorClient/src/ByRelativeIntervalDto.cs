namespace IxveNor.Client
{
    /// <summary>
    /// Monthly schedule by a relative weekday, for example a given weekday number combined with a
    /// day name. Month is a plain int with no range check.
    /// </summary>
    public class ByRelativeIntervalDto
    {
        /// <summary>
        /// Gets or sets the value of DayNumber
        /// </summary>
        public MonthlyDayNumberDto DayNumber { get; set; }

        /// <summary>
        /// Gets or sets the value of DayName
        /// </summary>
        public MonthlyDayNameDto DayName { get; set; }

        /// <summary>
        /// Gets or sets the value of Month
        /// </summary>
        public int Month { get; set; }
    }
}
