namespace IxveNor.Client
{
    /// <summary>
    /// Time of day given by Hour and Minute. Only the Daily, Weekly or Monthly part matching the
    /// schedule's IntervalType is used. Hour and Minute are not range-checked here.
    /// </summary>
    public class IntervalInfoDto
    {
        /// <summary>
        /// Gets or sets the value of Daily
        /// </summary>
        public DailyDto Daily { get; set; }

        /// <summary>
        /// Gets or sets the value of Weekly
        /// </summary>
        public WeeklyDto Weekly { get; set; }

        /// <summary>
        /// Gets or sets the value of Monthly
        /// </summary>
        public MonthlyDto Monthly { get; set; }

        /// <summary>
        /// Gets or sets the value of Hour
        /// </summary>
        public int Hour { get; set; }

        /// <summary>
        /// Gets or sets the value of Minute
        /// </summary>
        public int Minute { get; set; }
    }
}
