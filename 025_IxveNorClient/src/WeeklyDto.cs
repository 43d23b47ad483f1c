namespace IxveNor.Client
{
    /// <summary>
    /// One working-time rule: Duration minutes apply to every day listed, e.g. 480 for Monday and
    /// Tuesday means eight hours each.
    /// </summary>
    public class WeeklyDto
    {
        /// <summary>Dauer des Arbeitseinsatzes in Minuten.</summary>
        public int Duration { get; set; }
        /// <summary>Tag, an dem die Dauer auf gesetzt wird - MultiSelekt möglich</summary>
        public WeeklyDaysDto[] DaysOfWeek { get; set; }
    }
}
