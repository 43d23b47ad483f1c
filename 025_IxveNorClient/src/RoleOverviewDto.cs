namespace IxveNor.Client
{
    /// <summary>
    /// RoleReadDto's properties without AccessLevel; all values are plain strings.
    /// </summary>
    public class RoleOverviewDto
    {
        public string RoleIdentifier { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
    }
}
