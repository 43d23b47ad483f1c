/*
 * Wraps a single Details string, null until set.
 */
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace IxveNor.Client
{
    public class SuccessResultDto
    {
    
        public string Details { get; set; }
    }
}
