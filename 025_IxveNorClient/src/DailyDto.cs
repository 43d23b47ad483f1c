namespace IxveNor.Client
{
    /// <summary>
    /// Daily schedule part; Duration is a plain int.
    /// </summary>
    public class DailyDto
    {
        /// <summary>
        /// Gets or sets the value of Duration
        /// </summary>
        public int Duration { get; set; }
    }
}
