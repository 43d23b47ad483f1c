namespace IxveNor.Client
{
    /// <summary>
    /// Result of creating a fiscal year; YearMonth uses the same yyyy or yyyyMM form as the
    /// request.
    /// </summary>
    public class YearCreatedResponseDto
    {
        /// <summary>Name der neuen Geschäftsjahres-Datenbank</summary>
        public string TenantDatabaseName { get; set; }
        /// <summary>Geschäftsjahr im Format yyyy (2020) bzw. yyyyMM (202007)</summary>
        public string YearMonth { get; set; }
    }
}
