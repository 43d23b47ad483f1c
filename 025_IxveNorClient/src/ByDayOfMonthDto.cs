namespace IxveNor.Client
{
    /// <summary>
    /// Monthly schedule by a fixed day. Day and Month are plain ints with no range checks here.
    /// </summary>
    public class ByDayOfMonthDto
    {
        /// <summary>
        /// Gets or sets the value of Day
        /// </summary>
        public int Day { get; set; }

        /// <summary>
        /// Gets or sets the value of Month
        /// </summary>
        public int Month { get; set; }
    }
}
