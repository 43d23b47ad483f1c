using System.ComponentModel.DataAnnotations;

namespace IxveNor.Client
{
    /// <summary>
    /// Windows sign-in request. Only ApplicationKey is marked Required and checked by
    /// DataAnnotations validation; ComputerName may be null. A null
    /// ForceSignOutMyOtherApplicationSessions leaves the choice about other open sessions unstated
    /// rather than false.
    /// </summary>
    public class WindowsSignInCredentialsDto
    {
        /// <summary>Liste von Identifiern für die Anwendung mit der sich der Benutzer initial angemeldet hat. Wird vom Client bei jedem Aufruf mitgegeben, um die Session eindeutig zu identifizieren</summary>
        [Required]
        public ApplicationKeyDto ApplicationKey { get; set; }
        /// <summary>Computername, von dem sich der Benutzer angemeldet hat</summary>
        public string ComputerName { get; set; }
        /// <summary>Legt fest, ob alle vorher geöffneten Sessions von diesen Benutzer geschlossen werden sollen</summary>
        public bool? ForceSignOutMyOtherApplicationSessions { get; set; }
    }
}
