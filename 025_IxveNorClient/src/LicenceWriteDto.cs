/*
 * Key and content pair; only Key is marked Required for DataAnnotations validation, so Content may
 * be null.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace IxveNor.Client
{
    public class LicenceWriteDto
    {
    
        [Required()]
        public string Key { get; set; }
        public string Content { get; set; }
    }
}
