namespace IxveNor.Client
{
    /// <summary>
    /// Update check result. IsLatestVersion and IsVersionValid are plain bools, so a missing field
    /// reads as false rather than unknown; AvailableVersion and DownloadUrl may be null.
    /// </summary>
    public class WebUpdateDto
    {
        /// <summary>Aktuelle verfügbare Version</summary>
        public string AvailableVersion { get; set; }
        /// <summary>Download-URL für die aktuelle Version</summary>
        public string DownloadUrl { get; set; }
        /// <summary>Gibt an, ob die installierte Version die aktuelle ist</summary>
        public bool IsLatestVersion { get; set; }
        /// <summary>Gibt an, ob die installierte Version eine gültige Version ist</summary>
        public bool IsVersionValid { get; set; }
    }
}
