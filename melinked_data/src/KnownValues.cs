namespace melinked_data
{
    /// <summary>
    /// Values the linking options refer to by name.
    /// </summary>
    public static class KnownValues
    {
        /// <summary>VIAF index of the Library of Congress name authority file (NACO).</summary>
        public const string VIAF_INDEX_LC_NACO = "lc";
    }
}
