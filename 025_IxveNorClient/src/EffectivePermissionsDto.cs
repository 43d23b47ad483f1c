namespace IxveNor.Client
{
    /// <summary>
    /// Effective permissions as strings, plus the single resulting access level.
    /// </summary>
    public class EffectivePermissionsDto
    {
        /// <summary>
        /// Gets or sets the value of EffectivePermissions
        /// </summary>
        public string[] EffectivePermissions { get; set; }

        /// <summary>
        /// Gets or sets the value of EffectiveAccessLevel
        /// </summary>
        public string EffectiveAccessLevel { get; set; }
    }
}
