namespace IxveNor.Client
{
    /// <summary>
    /// RoleOverviewDto's properties plus AccessLevel, which is held as a string.
    /// </summary>
    public class RoleReadDto
    {
        public string RoleIdentifier { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public string AccessLevel { get; set; }
    }
}
