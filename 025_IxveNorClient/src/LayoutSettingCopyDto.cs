using System.ComponentModel.DataAnnotations;

namespace IxveNor.Client
{
    /// <summary>
    /// Copies layout settings from a source, given by identifier and type. The two flags choose
    /// whether column settings and document mask settings are copied. Required on these bools is
    /// always satisfied, so an unset flag is sent as false.
    /// </summary>
    public class LayoutSettingCopyDto
    {
        /// <summary>
        /// Gets or sets the value of SourceIdentifier
        /// </summary>
        [Required]
        public string SourceIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the value of SourceType
        /// </summary>
        [Required]
        public SourceTypeDto SourceType { get; set; }

        /// <summary>
        /// Gets or sets the value of WithColumnSettings
        /// </summary>
        [Required]
        public bool WithColumnSettings { get; set; }

        /// <summary>
        /// Gets or sets the value of WithDocumentMaskSettings
        /// </summary>
        [Required]
        public bool WithDocumentMaskSettings { get; set; }
    }
}
