namespace IxveNor.Client
{
    /// <summary>
    /// Write model for a user account. Nullable members such as Status and UseWindowsLogin can be
    /// left null, while UserAccessLevel is a non-nullable enum and always carries a value, so an
    /// unset level is sent as the enum's default member. Array members may be null or empty; the
    /// shown code sets no rule on duplicates or on how an empty array differs from null.
    /// </summary>
    public class UserWriteDto
    {
        /// <summary>Name, der in der Auswahlliste und in der Fußzeile angezeigt wird.(max. 25 Zeichen)</summary>
        public string DisplayName { get; set; }
        /// <summary>Anmeldename der Benutzers für die Anmeldung bei Schnittstellen.</summary>
        public string UserName { get; set; }
        /// <summary>Passwort, dass für die Anmeldung bei Schnittstellen verwendet wird.</summary>
        public string Password { get; set; }
        /// <summary>E-Mail-Adresse des Benutzers.</summary>
        public string MailAddress { get; set; }
        /// <summary>Status des Benutzers. Gültige Werte: Active, Inactive, InLoginProgress</summary>
        public UserStatusDto? Status { get; set; }
        /// <summary>Legt fest, ob sich der Benutzer mit der Windows-Integration anmeldet</summary>
        public bool? UseWindowsLogin { get; set; }
        /// <summary>Zugriffsrecht für Benutzerkennung. Gültige Werte (von links nach rechts, mit aufsteigenden Rechten): Benutzer, Anwender, Innendienst, Manager, Controller, Buchhalter, Administrator, Geschäftsführer</summary>
        public UserAccessLevelDto UserAccessLevel { get; set; }
        /// <summary>Welche Mandant soll der Benutzer zugeordnet werden?</summary>
        public DefaultTenantDto[] DefaultTenants { get; set; }
        /// <summary>Definiert Rechte für den angemeldete Benutzer, dazu können Gruppen von Berechtigungen sowie einzelne Berechtigungen gesetzt oder aufgehoben werden.</summary>
        public UserPermissionDto[] Permissions { get; set; }
        /// <summary>Eindeutige Bezeichner der Rollen, die dem Benutzer zugewiesen werden sollen.</summary>
        public string[] AssignedRoleIdentifiers { get; set; }
        /// <summary>Bestimmt, welche Tags der Benutzer erhält.</summary>
        public UserTagDto[] UserTags { get; set; }
    }
}
