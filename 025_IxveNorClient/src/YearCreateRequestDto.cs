using System.ComponentModel.DataAnnotations;

namespace IxveNor.Client
{
    /// <summary>
    /// Fiscal year creation request. IsTaxer and IsFlatDeduction must not both be true; nothing
    /// here enforces that, so callers must check it before sending. The period counts are nullable
    /// and may be omitted. Required on the non-nullable bool IsYearChange never fails validation,
    /// since false counts as a value.
    /// </summary>
    public class YearCreateRequestDto
    {
        /// <summary>Geschäftsjahr im Format yyyy (2020) bzw. yyyyMM (202007)</summary>
        [Required]
        public string YearMonth { get; set; }
        /// <summary>Anzahl der offenenen Eröffnungsbuchungsperioden</summary>
        public int? BookingPeriods { get; set; }
        /// <summary>Anzahl der offenenen Abschlussbuchungsperioden</summary>
        public int? ClosingPeriods { get; set; }
        /// <summary>Gibt an ob diie Firma umsatzsteuerpflichtig ist (IsTaxer und IsFlatDeduction dürfen nicht gleichzeitig auf true gesetzt werden)</summary>
        public bool? IsTaxer { get; set; }
        /// <summary>Gibt an ob die Firma Pauschalist ist (IsTaxer und IsFlatDeduction dürfen nicht gleichzeitig auf true gesetzt werden)</summary>
        public bool? IsFlatDeduction { get; set; }
        /// <summary>Gibt an ob das Geschäftsjahr während der Inventur angelegt wird</summary>
        [Required]
        public bool IsYearChange { get; set; }
        /// <summary>Liste von Identifiern für die Anwendung mit der sich der Benutzer initial angemeldet hat. Wird vom Client bei jedem Aufruf mitgegeben, um die Session eindeutig zu identifizieren</summary>
        [Required]
        public ApplicationKeyDto ApplicationKey { get; set; }
    }
}
